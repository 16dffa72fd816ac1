// Shared by the test projects that run CadHost on a copy of the install folder (with CadHostRun.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CadDrawing;

/// <summary>A test's own folder in the temp folder, holding a copy of the install folder Start/CD as CD; deleted after the test.</summary>
public abstract class CadHostTest : IDisposable
{
    protected static readonly string Repo = CadHostRun.Repo;
    protected readonly string dir;
    /// <summary>The copy of the install folder, with a separator at its end (as QUATANIA_CDPATH takes it).</summary>
    protected string Cd => Path.Combine(dir, "CD") + Path.DirectorySeparatorChar;
    protected string log;

    protected CadHostTest()
    {
        dir = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid().ToString("N"));
        CadHostRun.Copy(Path.Combine(Repo, "Start", "CD"), Path.Combine(dir, "CD"));
    }

    public virtual void Dispose() => Directory.Delete(dir, true);

    /// <summary>Runs CadHost on the drawing with the script and returns the saved drawing.</summary>
    protected Drawing Run(Drawing drawing, params string[] script) => RunWith(drawing, script);

    /// <summary>Runs CadHost on the drawing (saved as in.txt; a new one when null) with the script, QUATANIA_CDPATH set to the
    /// copy and the variables given; keeps its output in log and returns the drawing it saved as out.txt.</summary>
    protected Drawing RunWith(Drawing drawing, IEnumerable<string> script, params (string Name, string Value)[] env)
    {
        string input = Path.Combine(dir, "in.txt"), output = Path.Combine(dir, "out.txt");
        (drawing ?? new Drawing()).Save(input);
        log = CadHostRun.Run(input, output, script, env.Append(("QUATANIA_CDPATH", Cd)).ToArray());
        return Drawing.Load(output);
    }
}
