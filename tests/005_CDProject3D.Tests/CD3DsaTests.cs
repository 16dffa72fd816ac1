using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using SpreadsheetLight;
using Xunit;

/// <summary>CD3DSA runs as the CAD program runs it: through Start/commands.txt and CadHost's script mode, on a road
/// alignment (0,0 - 100,0 - 200,50) made by CDTRACCIATODAPOLI in the same script; the saved drawing and files are read back.</summary>
public class CD3DsaTests : IDisposable
{
    static readonly string Repo = CadHostRun.Repo;
    readonly string dir = Path.Combine(Path.GetTempPath(), "cd3dsa-" + Guid.NewGuid().ToString("N"));
    string CD => Path.Combine(dir, "CD");
    string log;

    public CD3DsaTests()
    {
        Directory.CreateDirectory(CD);
        foreach (string f in Directory.GetFiles(Path.Combine(Repo, "Start", "CD")))
            File.Copy(f, Path.Combine(CD, Path.GetFileName(f)));
    }

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>Runs CadHost on the drawing file with the script; returns the saved drawing.</summary>
    Drawing Run(string input, params string[] script)
    {
        string output = Path.Combine(dir, "out.txt");
        // Mono's file dialogs open on the user's desktop folder.
        Directory.CreateDirectory(Path.Combine(dir, "Desktop"));
        log = CadHostRun.Run(input, output, script, ("QUATANIA_CDPATH", CD + Path.DirectorySeparatorChar), ("HOME", dir));
        return Drawing.Load(output);
    }

    /// <summary>Makes the alignment with CDTRACCIATODAPOLI, then runs CD3DSA on it with the dialog's lines.</summary>
    Drawing CD3DSA(params string[] dialog)
    {
        string input = Path.Combine(dir, "in.txt");
        new Drawing().Save(input);
        Drawing d = Run(input, "CDTRACCIATODAPOLI", "0,0,0", "100,0,0", "200,50,0", "", "T1", "2", "0");
        d.Save(input);
        string handle = d.Entities.Single(e => e.Type == "CDTRACCIATO").Handle;
        return Run(input, new[] { "CD3DSA", handle }.Concat(dialog).ToArray());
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

    [Fact]
    public void OkGeneratesTheModelAlongTheCentralSections()
    {
        CD3DSA("b_expExcel", "fileName=" + Xlsx, "", "No", "b_cancel");
        var doc = new SLDocument(Xlsx);
        doc.SelectWorksheet("Sezione CENTRALE");
        doc.SetCellValue(2, 1, 0.0);
        doc.SetCellValue(2, 2, "CD-T1");
        doc.SetCellValue(3, 1, 150.0);
        doc.SetCellValue(3, 2, "CD-T1");
        foreach (string edge in new[] { "El. Marginale SX", "El. Marginale DX" })
        {
            doc.SelectWorksheet(edge);
            doc.SetCellValue(2, 1, 0.0);
            doc.SetCellValue(3, 1, 150.0);
        }
        doc.SaveAs(Xlsx);
        Drawing d = CD3DSA("b_impExcel", "fileName=" + Xlsx, "", "", "b_OK", "");
        Assert.DoesNotContain("Nomi degli spazi duplicati", log);
        Entity model = Assert.Single(d.Entities, e => e.Layer == "CD-SEZAUT3D");
        // The axis from chainage 0 to 150: its end lies 50 m along the second leg.
        Assert.Equal(0, model.Vertices.First().Point.x, 6);
        Assert.Equal(100 + 50 * 2 / Math.Sqrt(5), model.Vertices.Last().Point.x, 6);
        Assert.Equal(50 / Math.Sqrt(5), model.Vertices.Last().Point.y, 6);
    }
}
