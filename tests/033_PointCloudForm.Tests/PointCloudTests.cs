using System;
using System.Diagnostics;
using System.IO;
using PointCloudForm;
using Xunit;

/// <summary>The point-cloud commands run through Start/commands.txt and CadHost's script mode; the forms' file rules directly.</summary>
public class PointCloudTests : IDisposable
{
    static readonly string Repo = FindRepo();
    readonly string dir = Path.Combine(Path.GetTempPath(), "pcl-" + Guid.NewGuid().ToString("N"));

    public PointCloudTests() => Directory.CreateDirectory(dir);
    public void Dispose() => Directory.Delete(dir, true);

    static string FindRepo()
    {
        string d = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(d, "Quatania.sln"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
        return d;
    }

    string Run(params string[] script)
    {
        string scr = Path.Combine(dir, "run.scr");
        File.WriteAllLines(scr, script);
        var psi = new ProcessStartInfo("mono", $"\"{Path.Combine(Repo, "bin", "CadHost.exe")}\" --script \"{scr}\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process p = Process.Start(psi))
        {
            var err = p.StandardError.ReadToEndAsync();
            string log = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000), "CadHost did not end");
            Assert.True(p.ExitCode == 0, log + err.Result);
            return log;
        }
    }

    [Fact]
    public void CdPcl_OpensTheModelManager()
    {
        string log = Run("CD_PCL", "button_Ok");
        Assert.Contains("dialog CLoaderForm", log);
    }

    [Fact]
    public void ReadPointsFile_TakesLaser1Laser2TargetAfterTheHeader()
    {
        string file = Path.Combine(dir, "pts.txt");
        File.WriteAllLines(file, new[] { "name;X;Y;Z", "L1;10.5;20;3", "L2\t11|21|4", "T*12,22,5" });
        string[] l1 = null, l2 = null, t = null;
        Assert.True(Util.ReadPointsFile(file, ref l1, ref l2, ref t));
        Assert.Equal(new[] { "10.5", "20", "3" }, l1);
        Assert.Equal(new[] { "11", "21", "4" }, l2);
        Assert.Equal(new[] { "12", "22", "5" }, t);
        File.WriteAllLines(file, new[] { "name;X;Y;Z", "L1;1;2;3" });
        Assert.False(Util.ReadPointsFile(file, ref l1, ref l2, ref t));
    }

    [Fact]
    public void SelectFormat2_KnowsTheImportFormatsByExtension()
    {
        string ext = null;
        FormatType type = FormatType.none;
        Assert.True(Util.SelectFormat2(@"C:\scans\site.LAS", ref ext, ref type));
        Assert.Equal(FormatType.las, type);
        Assert.Equal(".zfs", Util.GetFormatTypeStr(FormatType.zfs));
        Assert.False(Util.SelectFormat2("notes.txt", ref ext, ref type));
        Assert.Equal(FormatType.none, type);
    }
}
