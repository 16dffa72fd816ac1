using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.GenericDatoMgd;
using SpreadsheetLight;
using Xunit;

/// <summary>CD3DSA runs as the CAD program runs it: through Start/commands.txt and CadHost's script mode, on a road
/// alignment (0,0 - 100,0 - 200,50) made by CDTRACCIATODAPOLI, with its profile and section blocks drawn here; the saved
/// drawing and files are read back.</summary>
public class CD3DsaTests : CadHostTest
{
    Drawing road;
    string handle;

    /// <summary>The alignment made with CDTRACCIATODAPOLI; its profile: 210 at chainage 0 to 225 at 150 (title block at
    /// 500,-300, scales 1 and 10, reference 200); the section blocks CD-T1 (the carriageway: 4 m each side of the axis,
    /// falling 0.1 m) and CD-TM (an edge: a 0.2 m kerb 1 m wide). Saved naming no variables, as Start/example/punti.txt.</summary>
    void Drawing0()
    {
        Drawing.Current = Run(new Drawing(), "CDTRACCIATODAPOLI", "0,0,0", "100,0,0", "200,50,0", "", "T1", "2", "0");
        handle = Drawing.Current.Entities.Single(e => e.Type == "CDTRACCIATO").Handle;
        Session.Answer = prompt => handle;
        ITracciato t = ITracciatoFactoryMgd.getFactory(0).selezionaTracciato("", 1, 1);
        IGestioneOggettoMgd c = Cartiglio.Crea(t, Cartiglio.PROFILO, "Profilo T1", new Point3DMgd(500, -300, 0), 1, 10, 0, 211.803, 200);
        Profilo.Disegna(c, new[] { new Point3DMgd(0, 210, 0), new Point3DMgd(150, 225, 0) });
        foreach (var (name, points) in new[] { ("CD-T1", new[] { (-4.0, -0.1), (0.0, 0.0), (4.0, -0.1) }), ("CD-TM", new[] { (0.0, 0.0), (0.0, 0.2), (1.0, 0.2) }) })
        {
            var pl = new Entity("LWPOLYLINE");
            foreach (var (x, y) in points) pl.Vertices.Add(new Vertex(new Point3DMgd(x, y, 0)));
            Drawing.Current.Add(pl, Drawing.Current.AddRecord(Drawing.BlockTable, name));
        }
        Drawing.Current.Vars.Clear();
        road = Drawing.Current;
    }

    /// <summary>Runs CD3DSA on the alignment with the dialog's lines.</summary>
    Drawing CD3DSA(params string[] dialog)
    {
        if (handle == null) Drawing0();
        return Run(road, new[] { "CD3DSA", handle }.Concat(dialog).ToArray());
    }

    string Xlsx => Path.Combine(dir, "progetto3d.xlsx");

    [Fact]
    public void ExportWritesTheFiveSectionSheets()
    {
        CD3DSA("b_expExcel", "fileName=" + Xlsx, "", "No", "b_cancel");
        var doc = new SLDocument(Xlsx);
        Assert.Equal(new[] { "Scarpata SX", "El. Marginale SX", "Sezione CENTRALE", "El. Marginale DX", "Scarpata DX" }, doc.GetWorksheetNames().Take(5));
        doc.SelectWorksheet("Sezione CENTRALE");
        Assert.Equal("Sezione tipo (CD-T)", doc.GetCellValueAsString(1, 2));
    }

    [Fact]
    public void ACentralSectionWithoutAnEndChainageIsRefused()
    {
        CD3DSA("b_expExcel", "fileName=" + Xlsx, "", "No", "b_cancel");
        var doc = new SLDocument(Xlsx);
        doc.SelectWorksheet("Sezione CENTRALE");
        doc.SetCellValue(2, 1, 0.0);
        doc.SetCellValue(2, 2, "CD-T1");
        doc.SaveAs(Xlsx);
        Drawing d = CD3DSA("b_impExcel", "fileName=" + Xlsx, "", "", "b_OK", "", "b_cancel");
        Assert.Contains("Sezione centrale: manca la progressiva finale!", log);
        Assert.DoesNotContain(d.Entities, e => e.Layer == "CD-SEZAUT3D");
    }

    /// <summary>CD3DSA's model: the central section CD-T1 from chainage 0 to 150, the edge CD-TM on both sides; more adds
    /// to the workbook before it is imported.</summary>
    Drawing Model(Action<SLDocument> more = null)
    {
        CD3DSA("b_expExcel", "fileName=" + Xlsx, "", "No", "b_cancel");
        var doc = new SLDocument(Xlsx);
        foreach (string sheet in new[] { "Sezione CENTRALE", "El. Marginale SX", "El. Marginale DX" })
        {
            doc.SelectWorksheet(sheet);
            doc.SetCellValue(2, 1, 0.0);
            doc.SetCellValue(2, 2, sheet == "Sezione CENTRALE" ? "1" : "M");
            doc.SetCellValue(3, 1, 150.0);
            doc.SetCellValue(3, 2, sheet == "Sezione CENTRALE" ? "1" : "M");
        }
        more?.Invoke(doc);
        doc.SaveAs(Xlsx);
        return CD3DSA("b_impExcel", "fileName=" + Xlsx, "", "", "b_OK", "b_ok");
    }

    /// <summary>The 3D polylines of the model by the name of their section point.</summary>
    static Dictionary<string, Entity> Lines(Drawing d) =>
        d.Entities.Where(e => e.Layer == "CD-SEZAUT3D").ToDictionary(e => e.XData.Single(x => x.Key.StartsWith("CD-C_SEZAUTPOL3D")).Value.Last().Value as string);

    [Fact]
    public void OkGeneratesTheModelAlongTheCentralSections()
    {
        Dictionary<string, Entity> lines = Lines(Model());
        Assert.DoesNotContain("Nomi degli spazi duplicati", log);
        // The axis from chainage 0 to 150 at the profile's elevation: its end lies 50 m along the second leg.
        Point3DMgd end = lines["ASSE"].Vertices.Last().Point;
        Assert.Equal(new[] { 100 + 50 * 2 / Math.Sqrt(5), 50 / Math.Sqrt(5), 225 }.Select(v => Math.Round(v, 6)), new[] { end.x, end.y, end.z }.Select(v => Math.Round(v, 6)));
        // At chainage 50 (elevation 215): the carriageway's left edge 4 m to the left, 0.1 m down; the right kerb's top
        // 1 m further out, 0.2 m up.
        Point3DMgd left = lines["SC1"].Vertices.Single(v => Math.Abs(v.Point.x - 50) < 1e-6).Point;
        Point3DMgd kerb = lines["EMDX3"].Vertices.Single(v => Math.Abs(v.Point.x - 50) < 1e-6).Point;
        Assert.Equal(new[] { 4, 214.9 }, new[] { left.y, left.z }.Select(v => Math.Round(v, 6)));
        Assert.Equal(new[] { -5, 215.1 }, new[] { kerb.y, kerb.z }.Select(v => Math.Round(v, 6)));
    }

    [Fact]
    public void AnEdgeOfOneRowStillLetsOkGenerateTheModel()
    {
        CD3DSA("b_expExcel", "fileName=" + Xlsx, "", "No", "b_cancel");
        var doc = new SLDocument(Xlsx);
        doc.SelectWorksheet("Sezione CENTRALE");
        doc.SetCellValue(2, 1, 0.0);
        doc.SetCellValue(2, 2, "1");
        doc.SetCellValue(3, 1, 150.0);
        doc.SetCellValue(3, 2, "1");
        doc.SelectWorksheet("El. Marginale SX");
        doc.SetCellValue(2, 1, 0.0);
        doc.SetCellValue(2, 2, "M");
        doc.SaveAs(Xlsx);
        Dictionary<string, Entity> lines = Lines(CD3DSA("b_impExcel", "fileName=" + Xlsx, "", "", "b_OK", "b_ok"));
        Assert.Contains("ASSE", lines.Keys);
    }

    [Fact]
    public void UpdateRebuildsTheModelAfterTheProfileChanges()
    {
        Drawing d = Model();
        // The dynamic update on; the profile raised by 2 m.
        d.Dictionaries["CD-SEZAUT3D"] = new List<Item> { new Item(70, 1) };
        foreach (Vertex v in d.Entities.Single(e => e.GetXData(Cartiglio.APP_PROFILO) != null).Vertices) v.Point.y += 20;
        Drawing u = Run(d, "CD3DSAUPDATE", handle);
        Dictionary<string, Entity> lines = Lines(u);
        Assert.Equal(212, lines["ASSE"].Vertices[0].Point.z, 6);
        Assert.Equal(211.9, lines["SC3"].Vertices[0].Point.z, 6);
    }

    /// <summary>Two 3D objects on the alignment (no point name): the block PALO (a 3 m pole) at chainage 20 and CARTELLO
    /// (a 1 m sign) at chainage 60, both drawn by the first OK; then PALO is left as it is (2) and OK draws again: the pole
    /// stays and the sign is there once.</summary>
    [Fact]
    public void AnObjectLeftAsItIsKeepsItsGeometryWhenAnotherIsDrawnAgain()
    {
        Drawing0();
        foreach (var (name, height) in new[] { ("PALO", 3.0), ("CARTELLO", 1.0) })
        {
            var line = new Entity("LINE");
            line.Data.Set(10, new Point3DMgd(0, 0, 0));
            line.Data.Set(11, new Point3DMgd(0, 0, height));
            road.Add(line, road.AddRecord(Drawing.BlockTable, name));
        }
        Drawing d = Model(doc =>
        {
            foreach (var (name, chainage) in new[] { ("PALO", 20.0), ("CARTELLO", 60.0) })
            {
                doc.AddWorksheet("3DOBJ_" + name);
                doc.SetCellValue(1, 2, name);
                doc.SetCellValue(2, 2, name);
                doc.SetCellValue(3, 2, "Tracciato");
                doc.SetCellValue(7, 1, chainage);
                doc.SetCellValue(7, 3, 0.0);
                doc.SetCellValue(7, 4, 0.0);
            }
        });
        // The placed entities by the chainage (x) they stand at.
        Func<Drawing, int[]> placed = dr => new[] { 20, 60 }.Select(x => dr.Entities.Count(e => e.GetXData("CD-C_CD3DSA_POINTOBJ") != null
            && Math.Abs(((Point3DMgd)e.Data.Get(10)).x - x) < 1e-6)).ToArray();
        Assert.Equal(new[] { 1, 1 }, placed(d));
        List<Item> objects = d.Entities.Single(e => e.Dictionaries.ContainsKey("CD-C_DIZ_CD3DSA")).Dictionaries["CD-C_DIZ_CD3DSA"];
        Assert.Equal("PALO", objects.Get(0));
        objects.Set(4, 2);
        Assert.Equal(new[] { 1, 1 }, placed(Run(d, "CD3DSA", handle, "b_OK", "b_ok")));
    }
}
