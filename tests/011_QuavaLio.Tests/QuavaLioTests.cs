/*
 * Tests for the HY-8 culvert commands. Each test builds a drawing with an axis polyline and
 * scripts CadHost: first the alignment command, then the culvert commands that fill in dialog grid
 * cells and buttons. It then checks the saved drawing's culvert blocks, attributes and XData and
 * the .hy8 file. Edit tests run twice: the second script picks the block whose handle was read
 * from the first run's saved drawing.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The HY-8 culvert commands run as the CAD program runs them: through Start/commands.txt and CadHost's script
/// mode, on a drawing built here whose polyline CDTRACCIATODAPOLI makes into the road alignment A1 (0,0)-(100,0);
/// the saved drawing and the .hy8 files are read back.</summary>
public class QuavaLioTests : CadHostTest
{
    /// <summary>
    /// Path of culvert C1's .hy8 file in the HY8 folder of the working directory; every test names
    /// its culvert C1.
    /// </summary>
    string Hy8File => Path.Combine(dir, "HY8", "C1.hy8");

    /// <summary>A drawing with the axis polyline; the alignment made of it takes the next handle.</summary>
    static Drawing NewDrawing(out string[] makeAlignment, out string alignment)
    {
        var d = new Drawing();
        var pl = new Entity("LWPOLYLINE");
        pl.Vertices.Add(new Vertex(new Point3DMgd(0, 0, 0)));
        pl.Vertices.Add(new Vertex(new Point3DMgd(100, 0, 0)));
        d.Add(pl);
        makeAlignment = new[] { "CDTRACCIATODAPOLI", pl.Handle, "A1", "2", "0" };
        // The alignment's handle is the polyline's hex handle plus one, so a polyline "1F" gives
        // alignment "20". Later scripts pass this handle to pick the alignment.
        alignment = (long.Parse(pl.Handle, NumberStyles.HexNumber) + 1).ToString("X");
        return d;
    }

    /// <summary>A new culvert C1 named in its dialog, its chainage picked on the drawing at 30.</summary>
    static string[] NewCulvert(string alignment, params string[] more) =>
        new[] { "CDHY8", alignment, "DGV_Culvert=1,0,*dblclick*", "tb_value=C1", "", "DGV_Site=1,8,*dblclick*", "30,5" }.Concat(more).ToArray();

    /// <summary>Runs CadHost on the drawing (saved next to the HY8 folder) with the script; returns the saved drawing.</summary>
    new Drawing Run(Drawing drawing, params string[] script)
    {
        // A script step that fails writes " failed: " to the log, so the test stops here instead
        // of checking a half-built drawing.
        Drawing saved = RunWith(drawing, script);
        Assert.DoesNotContain(" failed: ", log);
        return saved;
    }

    /// <summary>
    /// Erased inserts are skipped, so a culvert that was redrawn counts only once.
    /// </summary>
    static Entity[] Blocks(Drawing d, string name) => d.Entities.Where(e => e.Type == "INSERT" && !e.Erased && e.BlockName == name).ToArray();

    /// <summary>
    /// Group code 10 is the insertion point. The tests also read code 50 (rotation, in radians) and
    /// code 41 (X scale).
    /// </summary>
    static Point3DMgd At(Entity e) => (Point3DMgd)e.Data.Get(10);

    static string Att(Entity e, string tag) => e.GetAttribute(tag).Data.Get(1) as string;

    /// <summary>
    /// Single makes the test fail if the key is missing or repeated. The key is cut off and the
    /// trimmed remainder holds the values.
    /// </summary>
    static string Hy8Key(string file, string key) => File.ReadAllLines(file).Single(l => l.StartsWith(key + " ")).Substring(key.Length).Trim();

    [Fact]
    public void Cdhy8_NewCulvert_WritesTheHy8FileAndDrawsTheBlockAtThePickedChainage()
    {
        Drawing d = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac, "b_save")).ToArray());

        // US units: 3 m3/s design discharge, 1 m diameter, inverts 11/10 m.
        Assert.Equal("C1", Hy8Key(Hy8File, "PROJTITLE"));
        // Discharges are written in cfs: 3 m3/s × 35.3147 = 105.9441, and the top of the range is
        // twice that.
        Assert.Equal("0.000 105.9441 211.8882", Hy8Key(Hy8File, "DISCHARGERANGE"));
        // Lengths are in feet: 11 m = 36.08924, 50 m = 164.042 and 10 m = 32.8084.
        Assert.Equal("0.000 36.08924 164.042 32.8084", Hy8Key(Hy8File, "INVERTDATA"));
        Entity culvert = Assert.Single(Blocks(d, "quavalio"));
        Assert.Equal("CD-C-CULVERT", culvert.Layer);
        // At chainage 30 the point on the alignment is (30,0). Rotation π/2 turns the block across
        // the alignment, and X scale 50 is the culvert length.
        Assert.Equal(30, At(culvert).x, 6);
        Assert.Equal(0, At(culvert).y, 6);
        Assert.Equal(Math.PI / 2, (double)culvert.Data.Get(50), 6);
        Assert.Equal(50.0, (double)culvert.Data.Get(41));
        var x = culvert.GetXData("CD-C_CULVERTHY8");
        // Entries with code 1070 are left out. The first five values are the alignment's "TR"
        // reference, its name, the culvert name, the chainage and the angle in degrees (90,
        // matching π/2).
        Assert.Equal(new object[] { "TR" + trac, "A1", "C1", 30.0, 90.0 }, x.Where(i => i.Code != 1070).Take(5).Select(i => i.Value).ToArray());
        Assert.Equal("C1", Att(culvert, "NAME"));
        Assert.Equal("30.000", Att(culvert, "PROG"));
        Entity arrow = Assert.Single(Blocks(d, "cdculvert_dir"));
        Assert.Equal("CD-C-CULVERT-F", arrow.Layer);
        // The direction arrow is tied to its culvert by the culvert's handle, stored under code
        // 1000.
        Assert.Equal(culvert.Handle, arrow.GetXData("CD-C_CULVERTHY8_DIR").Get(1000));
    }

    [Fact]
    public void Cdhy8_EditsThePickedCulvert_UpdatingItsHy8FileInPlaceAndRedrawingIt()
    {
        Drawing first = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac, "b_save")).ToArray());
        string culvert = Blocks(first, "quavalio")[0].Handle;

        // "S" selects an existing culvert by handle. The grid then sets the discharge to 5 and the
        // angle to 60.
        Drawing d = Run(first, "CDHY8", trac, "S", culvert, "DGV_Culvert=1,1,5", "DGV_Culvert=1,4", "DGV_Site=1,9,60", "DGV_Site=1,10", "b_save");

        // 5 m3/s × 35.3147 = 176.5735 cfs, and the top of the range is again doubled.
        Assert.Equal("0.000 176.5735 353.147", Hy8Key(Hy8File, "DISCHARGERANGE"));
        Assert.Equal("C1", Hy8Key(Hy8File, "PROJTITLE"));
        Entity redrawn = Assert.Single(Blocks(d, "quavalio"));
        // Editing erases the block and inserts a new one, so the handle changes. The arrow is then
        // relinked to the new handle.
        Assert.NotEqual(culvert, redrawn.Handle);
        Assert.Equal(Math.PI / 3, (double)redrawn.Data.Get(50), 6);
        Assert.Equal(60.0, redrawn.GetXData("CD-C_CULVERTHY8").Get(1040, 1));
        Assert.Equal(redrawn.Handle, Assert.Single(Blocks(d, "cdculvert_dir")).GetXData("CD-C_CULVERTHY8_DIR").Get(1000));
    }

    [Fact]
    public void BrokenBackConfiguration_AsksForTheBreak_AndWritesIt()
    {
        Drawing d = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac,
            "DGV_Culvert=1,8,Broken-Back singolo", "tb_L1=20", "tb_Q1=10.2", "", "DGV_Culvert=1,12", "b_save")).ToArray());

        Assert.Equal("1", Hy8Key(Hy8File, "BROKENCULVERT"));
        // In feet: 20 m = 65.6168 along the culvert and 10.2 m = 33.464568 for the invert at the
        // break.
        Assert.Equal("65.6168 33.464568", Hy8Key(Hy8File, "BREAK"));
        // The break point lies 20 m along the culvert from its inlet (25 m below the alignment), at its invert.
        var xdata = Assert.Single(Blocks(d, "quavalio")).GetXData("CD-C_CULVERTHY8");
        var brk = (Point3DMgd)xdata.Get(1010, 2);
        // The inlet lies at y = -25; moving 20 m along the culvert toward the alignment gives y =
        // -5.
        Assert.Equal(-5, brk.y, 6);
        Assert.Equal(10.2, brk.z, 6);
    }

    [Fact]
    public void BrokenBackConfiguration_ChosenWhenEditingAStraightCulvert_AddsTheBreakToItsHy8File()
    {
        Drawing first = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac, "b_save")).ToArray());

        Run(first, "CDHY8", trac, "S", Blocks(first, "quavalio")[0].Handle,
            "DGV_Culvert=1,8,Broken-Back singolo", "tb_L1=20", "tb_Q1=10.2", "", "DGV_Culvert=1,12", "b_save");

        Assert.Equal("1", Hy8Key(Hy8File, "BROKENCULVERT"));
        Assert.Equal("65.6168 33.464568", Hy8Key(Hy8File, "BREAK"));
        // The line is checked after the configuration is switched on an existing culvert, not only
        // on a new one.
        Assert.Equal("0.012", Hy8Key(Hy8File, "LOWERCULVERTMANNING"));
    }

    [Fact]
    public void Cdhy8_OnAMachineWithCommaDecimals_WritesAndReadsTheHy8FileWithDots()
    {
        // Under an Italian locale the decimal separator is a comma. The second run reads the file
        // back and rewrites it, and the checks show the same dotted values both times.
        var italian = ("LANG", "it_IT.UTF-8");
        Drawing first = RunWith(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac, "b_save")), italian);
        Assert.Equal("0.000 36.08924 164.042 32.8084", Hy8Key(Hy8File, "INVERTDATA"));

        RunWith(first, new[] { "CDHY8", trac, "S", Blocks(first, "quavalio")[0].Handle, "b_save" }, italian);

        Assert.Equal("0.000 105.9441 211.8882", Hy8Key(Hy8File, "DISCHARGERANGE"));
        Assert.Equal("0.000 36.08924 164.042 32.8084", Hy8Key(Hy8File, "INVERTDATA"));
    }

    [Fact]
    public void LaunchHy8_RunsTheProgramOnTheFileAndReadsItBack_WithTheSettingsChosen()
    {
        // Runs the hy8.exe in the repository's bin folder; its path is saved in the settings
        // through the settings dialog.
        string exe = Path.Combine(Repo, "bin", "hy8.exe");
        Drawing d = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac,
            "b_settings", "tb_exe=" + exe, "cb_prog=Km x+yyy.y", "tb_htxt=2.5", "",
            "b_LaunchHY8", "", "b_save")).ToArray());

        // HY-8's summary in the working folder: the design discharge and the overtopping discharge of the road crest.
        string report = File.ReadAllText(Path.Combine(dir, "HY8", "C1.txt"));
        Assert.Contains("Design discharge 105.94 cfs", report);
        Assert.Contains("road crest 65.62 ft", report);
        Entity culvert = Assert.Single(Blocks(d, "quavalio"));
        // With the "Km x+yyy.y" format chosen, chainage 30 is shown as "Km 0+030.0". In the saved
        // settings this format is Tipo_prog 1.
        Assert.Equal("Km 0+030.0", Att(culvert, "PROG"));
        // Group code 40 is the text height, taken from tb_htxt.
        Assert.Equal(2.5, (double)culvert.GetAttribute("NAME").Data.Get(40));
        string settings = File.ReadAllText(Cd + "QuavaLio_Settings.xml");
        Assert.Contains("<Hy8_exe_path>" + exe + "</Hy8_exe_path>", settings);
        Assert.Contains("<Tipo_prog>1</Tipo_prog>", settings);
    }

    [Fact]
    public void Update_MovesTheCulvertsOfTheChangedAlignment()
    {
        Drawing d = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac, "b_save")).ToArray());
        Point3DMgd nameAt = (Point3DMgd)Blocks(d, "quavalio")[0].GetAttribute("NAME").Data.Get(10);
        // Every alignment vertex is shifted 10 up in y. CDHY8UPDATE must then move the culvert,
        // its attribute and its arrow by the same amount.
        foreach (Vertex v in d.GetEntity(trac).Vertices) v.Point.y += 10;

        d = Run(d, "CDHY8UPDATE", trac);

        Entity culvert = Assert.Single(Blocks(d, "quavalio"));
        Assert.Equal(10, At(culvert).y, 6);
        Assert.Equal(30, At(culvert).x, 6);
        Assert.Equal(nameAt.y + 10, ((Point3DMgd)culvert.GetAttribute("NAME").Data.Get(10)).y, 6);
        Assert.Equal(10, At(Assert.Single(Blocks(d, "cdculvert_dir"))).y, 6);
    }

    [Fact]
    public void Save_RefusesAChainageBeyondTheAlignment_AndASecondCulvertWithAUsedName()
    {
        Drawing first = Run(NewDrawing(out string[] make, out string trac), make.Concat(NewCulvert(trac, "b_save")).ToArray());

        // "N" starts a new culvert. The name "c1" is refused even though C1 differs only in case,
        // so C2 is typed instead; chainage 150 lies past the 100-long alignment, so saving is
        // refused.
        Drawing d = Run(first, "CDHY8", trac, "N",
            "DGV_Culvert=1,0,*dblclick*", "tb_value=c1", "", "",
            "DGV_Culvert=1,0,*dblclick*", "tb_value=C2", "",
            "DGV_Site=1,8,150", "DGV_Site=1,9", "b_save", "");

        Assert.Contains("Esiste già un tombino con questo nome", log);
        Assert.Contains("Definire una progressiva valida per il tombino!", log);
        // Both refusals leave the drawing with only C1 and write no C2 file.
        Assert.Equal("C1", Att(Assert.Single(Blocks(d, "quavalio")), "NAME"));
        Assert.False(File.Exists(Path.Combine(dir, "HY8", "C2.hy8")));
    }
}
