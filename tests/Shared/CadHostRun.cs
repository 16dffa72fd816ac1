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

    /// <summary>Copies a folder with everything below it, its links kept (a test's own copy of the install folder Start/CD).</summary>
    public static void Copy(string from, string to)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(to));
        using (Process cp = Process.Start("cp", $"-a \"{from}\" \"{to}\"")) cp.WaitForExit();
    }

    /// <summary>Writes the script as run.scr next to the input, runs CadHost --open input --script (--save output unless
    /// null) with MONO_IOMAP=all, a home of its own and the given environment variables, asserts it ended with exit code 0; returns its output.</summary>
    public static string Run(string input, string output, IEnumerable<string> script, params (string Name, string Value)[] env)
        => RunIn(null, null, input, output, script, env);

    /// <summary>As Run, in the folder dir unless null: run.scr is written there, CadHost (from the folder bin unless null, with no
    /// --open when input is null) runs there, and its output, stderr too, goes to log.txt there, not to a pipe that a program
    /// it starts would keep open after it ends.</summary>
    public static string RunIn(string dir, string bin, string input, string output, IEnumerable<string> script, params (string Name, string Value)[] env)
    {
        string scr = Path.Combine(dir ?? Path.GetDirectoryName(input), "run.scr"), log = dir != null ? Path.Combine(dir, "log.txt") : null;
        File.WriteAllLines(scr, script);
        string args = $"\"{Path.Combine(bin ?? Path.Combine(Repo, "bin"), "CadHost.exe")}\"" + (input != null ? $" --open \"{input}\"" : "")
            + $" --script \"{scr}\"" + (output != null ? $" --save \"{output}\"" : "");
        var psi = log == null ? new ProcessStartInfo("mono", args) { RedirectStandardOutput = true, RedirectStandardError = true }
            : new ProcessStartInfo("sh", $"-c 'exec mono {args} > \"{log}\" 2>&1'") { WorkingDirectory = dir };
        psi.UseShellExecute = false;
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        // A home of its own (unless the caller gives one): Mono's file dialog opens in $HOME/Desktop and keeps its last
        // folder in $HOME/.mono, which other runs would share.
        string home = Path.Combine(dir ?? Path.GetDirectoryName(input), "home");
        Directory.CreateDirectory(Path.Combine(home, "Desktop"));
        psi.EnvironmentVariables["HOME"] = home;
        foreach (var (name, value) in env) psi.EnvironmentVariables[name] = value;
        using (Process p = Process.Start(psi))
        {
            var err = log == null ? p.StandardError.ReadToEndAsync() : null;
            string text = log == null ? p.StandardOutput.ReadToEnd() : null;
            Assert.True(p.WaitForExit(120000), "CadHost did not end");
            text = text ?? File.ReadAllText(log);
            Assert.True(p.ExitCode == 0, text + err?.Result);
            return text;
        }
    }
}
