using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The terrain commands run as the CAD program runs them: through Start/commands.txt (WBT.Run with the
/// row's WBT_CALC value) and CadHost's script mode, on DEM files and drawings written here; the outputs are read back.</summary>
public class WBTTests : CadHostTest
{
    public WBTTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "Desktop"));
        // A help script stands for cdhelp.exe in the install folder and records its arguments.
        string help = Path.Combine(dir, "CD", "cdhelp.exe");
        File.WriteAllText(help, "#!/bin/sh\necho \"$@\" >> \"" + dir + "/help.txt\"\n");
        Process.Start("chmod", "+x " + help).WaitForExit();
    }

    public override void Dispose()
    {
        Launched(dir, 1);                // a viewer left by a failed test
        base.Dispose();
    }

    /// <summary>Runs CadHost (from the given folder) on the drawing with the script and returns the saved drawing.</summary>
    Drawing Run(Drawing drawing, string bin, params string[] script)
    {
        string input = Path.Combine(dir, "in.txt"), output = Path.Combine(dir, "out.txt");
        (drawing ?? new Drawing()).Save(input);
        // The host's output goes to a file: the viewer it starts keeps its inherited handles open after it ends.
        log = CadHostRun.RunIn(dir, bin, input, output, script, ("HOME", dir), ("QUATANIA_CDPATH", Cd));
        return Drawing.Load(output);
    }

    /// <summary>A valley draining south: z rises 1 per cell away from column 10 and 0.5 per row northwards.</summary>
    string WriteDem(string name)
    {
        var sb = new StringBuilder("ncols 21\nnrows 20\nxllcorner 1000\nyllcorner 5000\ncellsize 10\nNODATA_value -9999\n");
        for (int r = 0; r < 20; r++)
            sb.AppendLine(string.Join(" ", Enumerable.Range(0, 21).Select(c => (100 + Math.Abs(c - 10) + 0.5 * (19 - r)).ToString(CultureInfo.InvariantCulture))));
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, sb.ToString());
        return path;
    }

    /// <summary>Whether a process was started with the given text in its command line (it is ended here).</summary>
    static bool Launched(string text, int tries = 30)
    {
        for (int t = 0; t < tries; t++)
        {
            foreach (string p in Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(s => s.All(char.IsDigit)))
            {
                string cmd;
                try { cmd = File.ReadAllText("/proc/" + p + "/cmdline").Replace('\0', ' '); } catch { continue; }
                if (cmd.Contains(text)) { try { Process.GetProcessById(int.Parse(p)).Kill(); } catch { } return true; }
            }
            System.Threading.Thread.Sleep(200);
        }
        return false;
    }

    string Help()
    {
        string f = Path.Combine(dir, "help.txt");
        for (int t = 0; t < 20 && !File.Exists(f); t++) System.Threading.Thread.Sleep(100);
        return File.ReadAllText(f).Trim();
    }

    /// <summary>A shapefile's bounding box (xmin, ymin, xmax, ymax) from its header.</summary>
    static double[] Box(string shp)
    {
        byte[] b = File.ReadAllBytes(shp);
        return Enumerable.Range(0, 4).Select(i => BitConverter.ToDouble(b, 36 + 8 * i)).ToArray();
    }

    static string Dbf(string shp) => Encoding.ASCII.GetString(File.ReadAllBytes(Path.ChangeExtension(shp, ".dbf")));

    /// <summary>The dialog's last action was the given button and nothing had to cancel it.</summary>
    void EndedBy(string button) => Assert.EndsWith("  " + button, log.Replace("\r", "").TrimEnd('\n'));

    [Fact]
    public void Cdpntdem_GridsTheSelectedPointsIntoADem()
    {
        var d = new Drawing();
        var handles = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
                handles.Add(d.Add(new Entity("POINT") { Data = { new Item(10, new Point3DMgd(i * 10, j * 10, 50 + i)) } }).Handle);
        string tif = Path.Combine(dir, "dem.tif");

        Run(d, null, "CDPNTDEM", string.Join(" ", handles),
            "b_dem", "fileName=" + tif, "", "tb_resolution=5", "b_creadem", "b_view", "*help*", "b_cancel");

        byte[] b = File.ReadAllBytes(tif);
        Assert.Equal(10, BitConverter.ToInt32(b, 8 + 10 * 10 * 4 + 2 + 8));          // 50 m at 5 m: 10 columns
        Assert.Equal(50.25, BitConverter.ToSingle(b, 8), 3);                          // first cell centre x 2.5: z = 50 + x/10
        Assert.True(Launched("galriDor.exe -WBT " + tif), log);
        Assert.Equal(dir + "/CD/|Comando_Punti_gt_DEM_Pntdem_.htm", Help());
    }

    [Fact]
    public void Cdcontours_TracesTheDemContoursForDrawing()
    {
        string dem = WriteDem("terrain.asc");

        Run(null, null, "CDCONTOURS", "b_dem", "fileName=" + dem, "", "tb_eq=2", "b_crea", "b_view", "b_draw");

        string shp = Path.Combine(dir, "terrain_contours.shp");
        string dbf = Dbf(shp);
        Assert.Contains("HEIGHT", dbf);
        Assert.Contains("1.02000000000e+002", dbf);
        Assert.True(Launched("galriDor.exe -WBT " + dem + " " + shp), log);
        EndedBy("b_draw");
    }

    [Fact]
    public void Cdcontours_RunsAgainWithTheSameSettings()
    {
        string dem = WriteDem("first.asc"), again = WriteDem("again.asc");

        Run(null, null, "CDCONTOURS", "b_dem", "fileName=" + dem, "", "tb_eq=2", "b_crea", "b_draw",
            "CDCONTOURS", "b_dem", "fileName=" + again, "", "b_crea", "b_draw");

        Assert.Contains("1.02000000000e+002", Dbf(Path.Combine(dir, "again_contours.shp")));
        EndedBy("b_draw");
    }

    [Fact]
    public void Cdstrahlerwgat_ComputesStreamsWatershedAndStrahlerBasins()
    {
        string dem = WriteDem("valley.asc");

        Run(null, null, "CDSTRAHLERWGAT", "b_dem", "fileName=" + dem, "",
            "tb_x=1105", "tb_y=5005", "tb_threshold=5", "cb_streams=1", "b_calc", "b_view", "*help*", "b_draw");

        string wbt = Path.Combine(dir, "WBT");
        Assert.Contains("STRM_VAL", Dbf(Path.Combine(wbt, "streams.shp")));
        Assert.Contains("VALUE", Dbf(Path.Combine(wbt, "watershed.shp")));
        // The valley floor column collects the side streams: order 2 below their junctions.
        Assert.Contains("2.00000000000e+000", Dbf(Path.Combine(wbt, "strahler_basins.shp")));
        Assert.True(Launched("galriDor.exe -WBT " + dem + " " + Path.Combine(wbt, "strahler_basins.shp")), log);
        Assert.Equal(dir + "/CD/|Comando_Bacini_idrografici_.htm", Help());
        EndedBy("b_draw");
    }

    [Fact]
    public void Cdbacwgat_WritesTheStreamsAndTheBasinAboveItsOutlet()
    {
        string dem = WriteDem("slope.asc");

        // The outlet on the valley floor halfway down, snapped to the most flow within three cells (three cells down): its basin
        // is the upper thirteen rows.
        Run(null, null, "CDBACWGAT", "b_dem", "fileName=" + dem, "", "tb_x=1105", "tb_y=5105", "tb_threshold=5", "b_calc", "b_draw");

        string wbt = Path.Combine(dir, "WBT");
        Assert.Contains("STRM_VAL", Dbf(Path.Combine(wbt, "streams.shp")));
        Assert.Equal(new[] { 1000.0, 5070, 1210, 5200 }, Box(Path.Combine(wbt, "watershed.shp")));
        Assert.False(File.Exists(Path.Combine(wbt, "strahler_basins.shp")));
        EndedBy("b_draw");
    }

    [Fact]
    public void Cdbasin_AnalysesTheBasinAtItsOutlet()
    {
        string dem = WriteDem("basin.asc");

        Run(null, null, "CDBASIN", "b_dem", "fileName=" + dem, "",
            "b_calc", "",                                                   // no outlet: refused
            "tb_x=1105", "tb_y=5005", "b_calc", "b_view", "*help*", "b_cancel");

        Assert.Contains("Parametri non corretti!", log);
        string wbt = Path.Combine(dir, "WBT");
        Assert.Contains("Min elevation: 100", File.ReadAllText(Path.Combine(wbt, "hypsometry.html")));
        Assert.True(Launched("galriDor.exe -WBT " + dem + " " + Path.Combine(wbt, "watershed.shp") + " " + Path.Combine(wbt, "main_stem.shp")), log);
        Assert.Equal(dir + "/CD/|Comando_Analisi_bacino_.htm", Help());
    }

    [Fact]
    public void Cdbacwgat_ReportsMissingWhiteboxTools()
    {
        // The host's folder without wbt.exe (a copy of the built files).
        string bin = Path.Combine(dir, "bin");
        Directory.CreateDirectory(bin);
        Process.Start("find", "\"" + Repo + "/bin\" -maxdepth 1 -type f ! -name wbt.exe -exec cp -t \"" + bin + "\" {} +").WaitForExit();

        Run(null, bin, "CDBACWGAT", "");

        Assert.Contains("Whitebox Tools non trovato!", log);
        Assert.DoesNotContain("WatershedForm", log);
    }
}
