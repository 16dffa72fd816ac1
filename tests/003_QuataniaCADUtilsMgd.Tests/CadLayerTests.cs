/*
 * Tests entity access through the CAD interface on a fresh drawing. A helper draws entities from
 * key/value pairs, and the tests read the data back through request arrays, filter selections and
 * answer scripted prompts. Each test starts from the new Drawing.Current set by the constructor.
 * The shared "drawing" collection keeps xUnit from running these tests in parallel with others
 * that use that static drawing.
 */
using System.Collections.Generic;
using System.Linq;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Xunit;

namespace CadLayer.Tests
{
    [Collection("drawing")]
    public class CadLayerTests
    {
        private static readonly IEntityUtilsMgd Eu = CADFactory.GetEntityUtils();

        public CadLayerTests()
        {
            // xUnit builds a new instance for each test, so a test sees only the entities it draws
            // itself, and the selection counts below depend on that.
            Drawing.Current = new Drawing();
        }

        private static IEntityIDMgd Draw(int type, params (int, object)[] data)
        {
            var a = new CADDatoArrayMgd();
            foreach (var (k, v) in data)
            {
                // Each value is dispatched on its runtime type; anything other than a string,
                // point or int is unboxed as double, so a boxed float or long would throw
                // InvalidCastException here.
                if (v is string s) a.Add(k, s);
                else if (v is Point3DMgd p) a.Add(k, p);
                else if (v is int i) a.Add(k, i);
                else a.Add(k, (double)v);
            }
            Assert.Equal(1, Eu.DrawEntity(out IEntityIDMgd id, type, a));
            return id;
        }

        private static string Handle(IEntityIDMgd id)
        {
            // GetAsciiHandle fills the string through ref; tests compare entities by these handle
            // strings rather than by ID objects.
            string h = "";
            id.GetAsciiHandle(ref h);
            return h;
        }

        [Fact]
        public void RequestByKeyFillsInPlaceInOrder()
        {
            IEntityIDMgd line = Draw(10020, (8, "L1"), (10, new Point3DMgd(1, 2, 0)), (11, new Point3DMgd(4, 6, 0)));
            var req = new CADDatoArrayMgd();
            // A request holds keys only, in any order, including 44, which was not given when
            // drawing; GetDato replaces each entry with its value at the same position, so the
            // count stays 4.
            req.Add(11);
            req.Add(8);
            req.Add(44);
            req.Add(10);
            Assert.Equal(1, line.GetDato(req));
            Assert.Equal(4, req.GetCount());
            Assert.Equal(4.0, req[0].GetPunto().x);
            Assert.Equal("L1", req[1].GetStringa());
            // The 5.0 for key 44 equals the distance from (1,2) to (4,6): sqrt(3*3 + 4*4) = 5.
            Assert.Equal(5.0, req[2].GetDouble(), 9);
            Assert.Equal(2.0, req[3].GetPunto().y);

            // xdata: the application's name first, then its items; a request on a missing application fails
            var x = new CADDatoArrayMgd(1001, "APP");
            x.Add(1000, "a");
            x.Add(1040, 2.5);
            Assert.Equal(1, line.SetXData(x));
            var got = new CADDatoArrayMgd();
            Assert.Equal(1, line.GetXData("APP", got));
            Assert.Equal(new[] { 1001, 1000, 1040 }, Enumerable.Range(0, got.GetCount()).Select(i => got[i].Tipo));
            Assert.Equal(0, line.GetXData("NONE", new CADDatoArrayMgd()));

            // system variables: the first entry is filled in place, an empty array gets one appended
            var v = new CADDatoArrayMgd(1, "X");
            Assert.Equal(1, CADFactory.GetGeneralUtils().GetVar("CLAYER", v));
            Assert.Equal("0", v[0].GetStringa());
            var e = new CADDatoArrayMgd();
            CADFactory.GetGeneralUtils().GetVar("OSMODE", e);
            Assert.Equal(0, e[0].GetIntero());
        }

        [Fact]
        public void SsgetFilterGroupsWildcardsAndXdataApp()
        {
            var pt = new Point3DMgd(0, 0, 0);
            var block = Draw(10032, (2, "B"), (8, "CD-PX-A-PUNTO"), (10, pt));
            Draw(10032, (2, "B"), (8, "CD-PX-B-Q"), (10, pt));
            var marked = Draw(10029, (8, "OTHER"), (10, pt));
            var xd = new CADDatoArrayMgd(1001, "CDAPP");
            xd.Add(1070, 1);
            marked.SetXData(xd);
            Draw(10029, (8, "CD-PX-C-PUNTO"), (10, pt));

            // The filter ORs two branches: an INSERT on a layer matching CD-PX-*-PUNTO, or xdata
            // of an application matching CD*. The first block passes, the CD-PX-B-Q block fails
            // the layer pattern, marked passes through CDAPP, and the last entity fails the INSERT
            // condition despite its layer, leaving 2.
            var f = new CADDatoArrayMgd();
            f.Add(-4, "<or");
            f.Add(-4, "<and");
            f.Add(5020, "INSERT");
            f.Add(8, "CD-PX-*-PUNTO");
            f.Add(-4, "and>");
            f.Add(1001, "CD*");
            f.Add(-4, "or>");
            var sel = new CADDatoArrayMgd();
            Assert.Equal(1, Eu.SSGetEntity(sel, "_X", null, null, f));
            Assert.Equal(2, sel.GetCount());
            // Results come in drawing order, block before marked.
            Assert.Equal(new[] { Handle(block), Handle(marked) }, new[] { Handle(sel[0].GetEntityID()), Handle(sel[1].GetEntityID()) });
            Assert.IsAssignableFrom<IBlockRefIDMgd>(sel[0].GetEntityID());

            // negated pattern, and only block references for kind 10002
            var g = new CADDatoArrayMgd(8, "~CD-PX-*");
            var byLayer = new CADDatoArrayMgd();
            // ~ negates the pattern: of the four entities, only the one on layer OTHER lies
            // outside CD-PX-*.
            Assert.Equal(1, Eu.SSGetEntity(byLayer, "X", null, null, g, 10000));
            Assert.Equal(1, byLayer.GetCount());
            var blocks = new CADDatoArrayMgd();
            Assert.Equal(1, Eu.SSGetEntity(blocks, "X", null, null, new CADDatoArrayMgd(), 10002));
            Assert.Equal(2, blocks.GetCount());
        }

        [Fact]
        public void PromptsAnswerCancelAndEnter()
        {
            // The first GetPoint consumes two answers: "oops" is not taken as a point, and "1,2,3"
            // then gives z = 3; the empty answer gives 5000 and null gives -1.
            var answers = new Queue<string>(new[] { "oops", "1,2,3", "", null });
            Session.Answer = p => answers.Dequeue();
            var gu = CADFactory.GetGeneralUtils();
            Assert.Equal(5100, gu.GetPoint(null, "pt", out Point3DMgd p));
            Assert.Equal(3.0, p.z);
            Assert.Equal(5000, gu.GetPoint(null, "pt", out p));
            Assert.Equal(-1, gu.GetPoint(null, "pt", out p));

            var line = Draw(10020, (10, new Point3DMgd()), (11, new Point3DMgd(1, 0, 0)));
            var ins = Draw(10032, (2, "B"), (10, new Point3DMgd(5, 5, 0)));
            // The lambda captured the variable answers, not its queue, so assigning a new queue
            // here redirects the same Session.Answer.
            answers = new Queue<string>(new[] { Handle(line), Handle(ins), null });
            // The line's handle, answered first, is not accepted as a block reference, so the next
            // answer, the insert at (5,5,0), is returned along with its point.
            Assert.Equal(1, Eu.SelBlockRef("blk", out IBlockRefIDMgd br, out Point3DMgd at));
            Assert.Equal(Handle(ins), Handle(br));
            Assert.Equal(5.0, at.x);
            Assert.Equal(-1, Eu.SelBlockRef("blk", out br, out at));
            Assert.Null(br);
        }
    }
}
