// Shared by the test projects: runs bin/CadHost.exe in script mode on a drawing file, as the plug-in commands are driven.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

public static class CadHostRun
{
    /// <summary>The repository folder (the one holding Quatania.sln).</summary>
    public static readonly string Repo = FindRepo();

    static string FindRepo()
    {
        string d = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(d, "Quatania.sln"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
        return d;
    }

    /// <summary>Copies a folder with everything below it (a test's own copy of the install folder Start/CD).</summary>
    public static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
    }

    /// <summary>Writes the script as run.scr next to the input, runs CadHost --open input --script (--save output unless
    /// null) with MONO_IOMAP=all and the given environment variables, asserts it ended with exit code 0; returns its output.</summary>
    public static string Run(string input, string output, IEnumerable<string> script, params (string Name, string Value)[] env)
    {
        string scr = Path.Combine(Path.GetDirectoryName(input), "run.scr"), log;
        File.WriteAllLines(scr, script);
        var psi = new ProcessStartInfo("mono", $"\"{Path.Combine(Repo, "bin", "CadHost.exe")}\" --open \"{input}\" --script \"{scr}\"" + (output != null ? $" --save \"{output}\"" : ""))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        foreach (var (name, value) in env) psi.EnvironmentVariables[name] = value;
        using (Process p = Process.Start(psi))
        {
            var err = p.StandardError.ReadToEndAsync();
            log = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000), "CadHost did not end");
            Assert.True(p.ExitCode == 0, log + err.Result);
        }
        return log;
    }
}
