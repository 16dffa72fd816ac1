// Shared by the tests of jobs that start explorer.exe or notepad.exe (stubs/WindowsPrograms), whose windows stay open as the real ones would.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

public static class WindowsProgramsRun
{
    /// <summary>Reads the log until it holds expected (20 s at the most), then ends the stand-in whose command line holds
    /// cmdline; returns the log's text.</summary>
    public static string LogUntil(string log, string expected, string cmdline)
    {
        string text = "";
        for (int t = 0; t < 100 && !text.Contains(expected); t++) { Thread.Sleep(200); text = File.ReadAllText(log); }
        foreach (string pid in Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(p => p.All(char.IsDigit)))
            if (File.Exists("/proc/" + pid + "/cmdline") && File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' ').Contains(cmdline))
                Process.GetProcessById(int.Parse(pid)).Kill();
        return text;
    }
}
