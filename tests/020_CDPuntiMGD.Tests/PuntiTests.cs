/*
 * Tests that run the survey-point commands INSPNT2, MODPNT and PNTSOST2 by script on a drawing
 * built here, then check the drawing they return. Each script step is one of these: a command
 * name, a dialog control setting such as "tb_nome=P1", a button name, typed coordinates, entity
 * handles to pick, an empty answer or "*cancel*". NewDrawing provides the CD-PX-PUNTO block with
 * its attribute definitions, and AddPoint copies those attributes onto points placed before a run.
 * Points and Att read the resulting points and their attribute text back. Between the tests and
 * the commands, the settings file CD/CDPuntiMGD.xml under dir carries values in both directions,
 * and the warning text of a run is looked for in log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The survey-point commands run as the CAD program runs them: through Start/commands.txt and CadHost's
/// script mode, on a drawing built here; the saved drawing is read back.</summary>
public class PuntiTests : CadHostTest
{
    /// <summary>A drawing with the survey-point block CD-PX-PUNTO and its attribute definitions.</summary>
    static Drawing NewDrawing()
    {
        // The block's base point (code 10) is the origin, and a circle of radius 0.5 draws the
        // symbol; the five ATTDEF tags with empty text are the only tags the tests read or set.
        var d = new Drawing();
        TableRecord blk = d.AddRecord(Drawing.BlockTable, "CD-PX-PUNTO");
        blk.Data.Set(10, new Point3DMgd());
        d.Add(new Entity("CIRCLE") { Data = { new Item(10, new Point3DMgd()), new Item(40, 0.5) } }, blk);
        foreach (string tag in new[] { "PUNTO0", "PUNTO1", "PUNTO4", "PUNTO5", "PUNTO6" })
            d.Add(new Entity("ATTDEF") { Data = { new Item(2, tag), new Item(1, ""), new Item(10, new Point3DMgd(1, 0, 0)) } }, blk);
        return d;
    }

    static Entity AddPoint(Drawing d, string plane, string name, double x, double y, double z)
    {
        // The layer is built as CD-PX-<plane>-PUNTO, so plane "P1" gives CD-PX-P1-PUNTO, the same
        // layer the commands use for points.
        Entity e = d.Add(new Entity("INSERT") { Data = { new Item(2, "CD-PX-PUNTO"), new Item(8, "CD-PX-" + plane + "-PUNTO"), new Item(10, new Point3DMgd(x, y, z)) } });
        // The attributes have to be copied from the block definition before PUNTO1 can be found
        // and given the point's name.
        d.AddAttributesFromDefinition(e);
        e.GetAttribute("PUNTO1").Data.Set(1, name);
        return e;
    }

    /// <summary>
    /// Filtering on both type and block name leaves out the POINT entities and the ALBERO and
    /// POZZETTO inserts that PNTSOST2 replaces.
    /// </summary>
    static Entity[] Points(Drawing d) => d.Entities.Where(e => e.Type == "INSERT" && e.BlockName == "CD-PX-PUNTO").ToArray();

    static string Att(Entity point, string tag) => point.GetAttribute(tag).Data.Get(1) as string;

    [Fact]
    public void Inspnt2_InsertsOnePointOnANewPlane()
    {
        Drawing d = Run(NewDrawing(),
            "INSPNT2",
            "b_nuovo", "tb_nome=P1", "b_OK",
            "tb_codice=C12", "tb_descrizione=spigolo",
            "b_OKsingolo",
            "10,20,5");

        Entity p = Assert.Single(Points(d));
        Assert.Equal("CD-PX-P1-PUNTO", p.Layer);
        Assert.Equal(10.0, ((Point3DMgd)p.Data.Get(10)).x);
        // Block scale: "Scala X" 1000 x CDCARHTES 1.8 / 1000; elevation with CDCARDECQ 3 decimals (Start/CD/startup.lsp).
        Assert.Equal(1.8, (double)p.Data.Get(41), 6);
        // The first point on a new plane is numbered "1", and the typed elevation 5 is written
        // with three decimals as "5.000".
        Assert.Equal("1", Att(p, "PUNTO1"));
        Assert.Equal("5.000", Att(p, "PUNTO4"));
        Assert.Equal("C12", Att(p, "PUNTO5"));
        Assert.Equal("spigolo", Att(p, "PUNTO6"));
        // The name attribute goes on layer N and the description on layer D, each under the
        // plane's prefix.
        Assert.Equal("CD-PX-P1-N", p.GetAttribute("PUNTO1").Layer);
        Assert.Equal("CD-PX-P1-D", p.GetAttribute("PUNTO6").Layer);
        foreach (string suffix in new[] { "PUNTO", "S", "N", "Q", "C", "D" })
            Assert.NotNull(d.GetRecord(Drawing.LayerTable, "CD-PX-P1-" + suffix));
        // The dialog's values are kept for the next run in the install folder.
        Assert.Contains("<NomePianoQuotato>P1</NomePianoQuotato>", File.ReadAllText(Path.Combine(dir, "CD", "CDPuntiMGD.xml")));
    }

    [Fact]
    public void Inspnt2_ContinuesNumberingFromTheDrawingAndSavedSettings()
    {
        Drawing start = NewDrawing();
        AddPoint(start, "P1", "7", 0, 0, 0);
        // The saved settings give the last name 7, symbol B and code XC; the drawing also holds
        // point 7, so the next number is 8 from either source.
        File.WriteAllText(Path.Combine(dir, "CD", "CDPuntiMGD.xml"),
            "<?xml version=\"1.0\"?><CDPunto><NomePianoQuotato>P1</NomePianoQuotato><Nome>7</Nome><Prefisso /><Suffiso /><Simbolo>B</Simbolo><Codice>XC</Codice><Descrizione /></CDPunto>");

        // With b_OKcontinuo the command keeps asking for points; the empty answer after the second
        // point ends it.
        Drawing d = Run(start, "INSPNT2", "b_OKcontinuo", "1,1,0", "2,2,0", "");

        Entity[] added = Points(d).Where(p => Att(p, "PUNTO1") != "7").ToArray();
        Assert.Equal(new[] { "8", "9" }, added.Select(p => Att(p, "PUNTO1")).ToArray());
        Assert.All(added, p => Assert.Equal("XC", Att(p, "PUNTO5")));
        Assert.All(added, p => Assert.Equal("B", Att(p, "PUNTO0")));
    }

    [Fact]
    public void Modpnt_RewritesTheAttributesOfThePickedPoint()
    {
        Drawing start = NewDrawing();
        Entity old = AddPoint(start, "P1", "4", 3, 4, 1);

        // The point is picked by its handle, and the new elevation 7.5 changes both the PUNTO4
        // text and the insertion z.
        Drawing d = Run(start, "MODPNT", old.Handle, "tb_codice=NEW", "tb_quota=7.5", "b_OKsingolo");

        Entity p = Assert.Single(Points(d));
        Assert.Equal("4", Att(p, "PUNTO1"));
        Assert.Equal("NEW", Att(p, "PUNTO5"));
        Assert.Equal("7.500", Att(p, "PUNTO4"));
        Assert.Equal(7.5, ((Point3DMgd)p.Data.Get(10)).z);
    }

    [Fact]
    public void Pntsost2_ReplacesPointsAndPlainBlocksWithNumberedPoints()
    {
        Drawing start = NewDrawing();
        // A plain POINT and an insert of the attribute-less block ALBERO are the two objects that
        // get replaced.
        Entity point = start.Add(new Entity("POINT") { Data = { new Item(10, new Point3DMgd(5, 5, 2)) } });
        TableRecord tree = start.AddRecord(Drawing.BlockTable, "ALBERO");
        start.Add(new Entity("CIRCLE") { Data = { new Item(10, new Point3DMgd()), new Item(40, 1.0) } }, tree);
        Entity insert = start.Add(new Entity("INSERT") { Data = { new Item(2, "ALBERO"), new Item(10, new Point3DMgd(8, 1, 3)) } });

        // Numbering starts at 100, and the last step picks both objects at once, with their
        // handles separated by a space.
        Drawing d = Run(start, "PNTSOST2", "rb_pnt=1", "tb_nomepiano=Q2", "tbp_numini=100", "tbp_codice=PT", "b_OK", point.Handle + " " + insert.Handle);

        Entity[] points = Points(d);
        Assert.Equal(2, points.Length);
        // As strings "100" and "101" sort in the same order as their numbers.
        Assert.Equal(new[] { "100", "101" }, points.Select(p => Att(p, "PUNTO1")).OrderBy(s => s).ToArray());
        Assert.All(points, p => Assert.Equal("CD-PX-Q2-PUNTO", p.Layer));
        Assert.All(points, p => Assert.Equal("PT", Att(p, "PUNTO5")));
        // The replaced objects stay.
        Assert.Equal(2, d.Entities.Count(e => e.Type == "POINT" || e.BlockName == "ALBERO"));
    }

    [Fact]
    public void Pntsost2_TakesNumberAndElevationFromTheBlocksAttributes()
    {
        Drawing start = NewDrawing();
        TableRecord well = start.AddRecord(Drawing.BlockTable, "POZZETTO");
        foreach (string tag in new[] { "NUM", "QUOTA" })
            start.Add(new Entity("ATTDEF") { Data = { new Item(2, tag), new Item(1, "") } }, well);
        Entity sample = null;
        var all = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 2; i++)
        {
            Entity b = start.Add(new Entity("INSERT") { Data = { new Item(2, "POZZETTO"), new Item(10, new Point3DMgd(i * 10, 0, 0)) } });
            start.AddAttributesFromDefinition(b);
            b.GetAttribute("NUM").Data.Set(1, "W" + i);
            b.GetAttribute("QUOTA").Data.Set(1, (12 + i).ToString());
            // The first insert is picked after b_blkselect, and then cbb_nome and cbb_quota name
            // the tags that give each point's number and elevation.
            sample = sample ?? b;
            all.Add(b.Handle);
        }

        Drawing d = Run(start, "PNTSOST2", "tb_nomepiano=R", "b_blkselect", sample.Handle, "cbb_nome=NUM", "cbb_quota=QUOTA", "b_OK", string.Join(" ", all));

        Entity[] points = Points(d).OrderBy(p => Att(p, "PUNTO1")).ToArray();
        Assert.Equal(new[] { "W0", "W1" }, points.Select(p => Att(p, "PUNTO1")).ToArray());
        // The QUOTA text, 12 or 13, becomes the point's z in place of the insert's z of 0.
        Assert.Equal(new[] { 12.0, 13.0 }, points.Select(p => ((Point3DMgd)p.Data.Get(10)).z).ToArray());
    }

    [Fact]
    public void Inspnt2_EmptyNameKeepsTheDialogAndACancelledPointDrawsNothing()
    {
        // The first run clears the name before b_OKsingolo, which brings up the warning, and it is
        // then cancelled; the second run is cancelled at the point prompt.
        Drawing d = Run(NewDrawing(),
            "INSPNT2", "b_nuovo", "tb_nome=P1", "b_OK", "tb_nome=", "b_OKsingolo", "", "*cancel*",
            "INSPNT2", "b_nuovo", "tb_nome=P1", "b_OK", "b_OKsingolo", "*cancel*");

        Assert.Contains("Inserire un nome per il punto", log);
        Assert.Empty(Points(d));
        // The plane's layers are not created when no point is drawn.
        Assert.Null(d.GetRecord(Drawing.LayerTable, "CD-PX-P1-PUNTO"));
        // Settings are written even when nothing is drawn.
        Assert.True(File.Exists(Path.Combine(dir, "CD", "CDPuntiMGD.xml")));
    }
}
