using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CadDrawing;
using Quatania.GenericDatoMgd;
using WBTManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>WBT.Run called as the CAD program calls it (the public static method, with the WBT_CALC value), its
/// dialogs driven by a timer as the user would, on DEM and point files written here; the outputs are read back.</summary>
public class WBTTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "wbt_" + Guid.NewGuid().ToString("N").Substring(0, 8));
    static readonly string Bin = Path.GetDirectoryName(typeof(WBT).Assembly.Location);
    readonly List<string> shown = new List<string>();

    public WBTTests()
    {
        Directory.CreateDirectory(dir);
        Session.CDPath = dir + "/";
        Drawing.Current = new Drawing();
    }

    public void Dispose() => Directory.Delete(dir, true);

    static T C<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
    static void Click(Form f, string name) => C<Button>(f, name).PerformClick();

    /// <summary>Runs the command; each step acts once on the modal dialog then on top (a message box's text is recorded and it is closed).</summary>
    void Run(WBT_CALC calc, params Action<Form>[] steps)
    {
        var queue = new Queue<Action<Form>>(steps);
        var acting = new HashSet<Form>();
        var timers = new List<Timer>();
        EventHandler tick = null;
        // A timer does not tick while its own tick runs: each step gets a timer of its own for the dialogs it opens.
        Func<Timer> newTimer = () => { var t = new Timer { Interval = 100 }; t.Tick += tick; t.Start(); timers.Add(t); return t; };
        tick = (s, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (top == null || acting.Contains(top)) return;
            string msg = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(top) as string;
            if (msg != null) { shown.Add(msg); top.Close(); return; }
            acting.Add(top);
            Timer nested = newTimer();
            try { if (queue.Count > 0) queue.Dequeue()(top); else top.Close(); }
            finally { nested.Stop(); acting.Remove(top); }
        };
        newTimer();
        WBT.Run(calc);
        timers.ForEach(t => t.Dispose());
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

    /// <summary>The processes started with the given text in their command line (they are ended here).</summary>
    static int Launched(string text)
    {
        for (int t = 0; t < 30; t++)
        {
            foreach (string p in Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(s => s.All(char.IsDigit)))
            {
                string cmd;
                try { cmd = File.ReadAllText("/proc/" + p + "/cmdline").Replace('\0', ' '); } catch { continue; }
                if (cmd.Contains(text)) { try { System.Diagnostics.Process.GetProcessById(int.Parse(p)).Kill(); } catch { } return int.Parse(p); }
            }
            System.Threading.Thread.Sleep(200);
        }
        return 0;
    }

    static string Dbf(string shp) => Encoding.ASCII.GetString(File.ReadAllBytes(Path.ChangeExtension(shp, ".dbf")));

    [Fact]
    public void TinGriddingMakesTheDemFromTheSelectedPoints()
    {
        var handles = new List<string>();
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
                handles.Add(Drawing.Current.Add(new Entity("POINT") { Data = { new Item(10, new Point3DMgd(i * 10, j * 10, 50 + i)) } }).Handle);
        Session.Answer = prompt => string.Join(" ", handles);
        string tif = Path.Combine(dir, "dem.tif");
        // A help script stands for cdhelp.exe in the install folder and records its arguments.
        File.WriteAllText(Path.Combine(dir, "cdhelp.exe"), "#!/bin/sh\necho \"$@\" > \"" + dir + "/help.txt\"\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "cdhelp.exe")).WaitForExit();
        string result = null;
        Run(WBT_CALC.TINGRIDDING, f =>
        {
            C<TextBox>(f, "tb_dem").Text = tif;
            C<TextBox>(f, "tb_resolution").Text = "5";
            Click(f, "b_creadem");
            result = C<Label>(f, "l_result").Text;
            Click(f, "b_view");
            typeof(Form).GetMethod("OnHelpButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new CancelEventArgs() });
            f.Close();
        });
        Assert.Equal("File esportato correttamente!", result);
        byte[] b = File.ReadAllBytes(tif);
        Assert.Equal(10, BitConverter.ToInt32(b, 8 + 10 * 10 * 4 + 2 + 8));          // 50 m at 5 m: 10 columns
        Assert.Equal(50.25, BitConverter.ToSingle(b, 8), 3);                          // first cell centre x 2.5: z = 50 + x/10
        Assert.NotEqual(0, Launched("galriDor.exe -WBT " + tif));
        for (int t = 0; t < 20 && !File.Exists(Path.Combine(dir, "help.txt")); t++) System.Threading.Thread.Sleep(100);
        Assert.Equal(dir + "/|Comando_Punti_gt_DEM_Pntdem_.htm", File.ReadAllText(Path.Combine(dir, "help.txt")).Trim());
    }

    [Fact]
    public void ContoursAreComputedViewedAndHandedToTheCaller()
    {
        string dem = WriteDem("terrain.asc");
        string stats = null;
        WBT.Wm.ISO_interval = "2";
        Run(WBT_CALC.CONTOURS, f =>
        {
            C<TextBox>(f, "tb_dem").Text = dem;
            stats = WBT.Wm.GetRasterStats(dem, null);
            Click(f, "b_crea");
            Click(f, "b_view");
            Click(f, "b_draw");
        });
        Assert.Contains("Image minimum: 100", stats);
        Assert.Equal(1, WBT.Result);
        Assert.Equal(Path.Combine(dir, "terrain_contours.shp"), WBT.Wm.ISO_out);
        string dbf = Dbf(WBT.Wm.ISO_out);
        Assert.Contains("HEIGHT", dbf);
        Assert.Contains("1.02000000000e+002", dbf);
        Assert.NotEqual(0, Launched("galriDor.exe -WBT " + dem + " " + WBT.Wm.ISO_out));
    }

    [Fact]
    public void StrahlerWatershedImportsTheChosenLayers()
    {
        string dem = WriteDem("valley.asc");
        string result = null;
        Run(WBT_CALC.STRAHLER, f =>
        {
            C<ListBox>(f, "lb_dem").Items.Add(dem);
            C<TextBox>(f, "tb_x").Text = "1105";
            C<TextBox>(f, "tb_y").Text = "5005";
            C<TextBox>(f, "tb_threshold").Text = "5";
            C<CheckBox>(f, "cb_streams").Checked = true;
            Click(f, "b_calc");
            result = C<Label>(f, "l_result").Text;
            Click(f, "b_view");
            Click(f, "b_draw");
        });
        Assert.Equal("Calcolo completato", result);
        Assert.Equal(1, WBT.Result);
        Assert.True(WBT.ImportStreams && WBT.ImportBasins);
        Assert.Contains("STRM_VAL", Dbf(WBT.Wm.Streams));
        Assert.Contains("VALUE", Dbf(WBT.Wm.Watersheds));
        // The valley floor column collects the side streams: order 2 below their junctions.
        Assert.Contains("2.00000000000e+000", Dbf(WBT.Wm.StrahlerBasins));
        Assert.NotEqual(0, Launched("galriDor.exe -WBT " + dem + " " + WBT.Wm.StrahlerBasins));
    }

    [Fact]
    public void BasinAnalysisReportsTheBasinAtItsOutlet()
    {
        string dem = WriteDem("basin.asc");
        string log = null;
        Run(WBT_CALC.ONLY_WATERSHED, f =>
        {
            C<ListBox>(f, "lb_dem").Items.Add(dem);
            Click(f, "b_calc");                                   // no outlet: refused
        }, f =>
        {
            C<TextBox>(f, "tb_x").Text = "1105";
            C<TextBox>(f, "tb_y").Text = "5005";
            Click(f, "b_calc");
            log = C<RichTextBox>(f, "rtb").Text;
            Click(f, "b_view");
            f.Close();
        });
        Assert.Equal(new[] { "Parametri non corretti!" }, shown);
        Assert.Contains("HypsometricAnalysis", log);
        Assert.Contains("Image maximum", log);
        string html = File.ReadAllText(WBT.Wm.Report);
        Assert.Contains("Min elevation: 100", html);
        Assert.True(File.Exists(WBT.Wm.MainStream));
        Assert.NotEqual(0, Launched("galriDor.exe -WBT " + dem + " " + WBT.Wm.Watersheds + " " + WBT.Wm.MainStream));
    }

    [Fact]
    public void MissingWhiteboxToolsIsReported()
    {
        string wbt = Path.Combine(Bin, "wbt.exe");
        File.Move(wbt, wbt + ".off");
        try { Run(WBT_CALC.WATERSHED); }
        finally { File.Move(wbt + ".off", wbt); }
        Assert.Equal(new[] { "Whitebox Tools non trovato!" }, shown);
    }
}
