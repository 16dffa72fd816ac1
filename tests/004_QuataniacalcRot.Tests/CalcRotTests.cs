using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using Xunit;

/// <summary>A drawing with a road alignment (0,0 - 100,0 - 200,50) and a railway one, made by CDTRACCIATODAPOLI through
/// CadHost, shared by the tests.</summary>
public class Tracciati : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "calcrot-" + Guid.NewGuid().ToString("N"));
    public readonly string Base;
    public readonly string Strada, Ferrovia;

    public Tracciati()
    {
        Directory.CreateDirectory(Dir);
        Base = Path.Combine(Dir, "base.txt");
        new Drawing().Save(Base);
        Drawing d = CalcRotTests.Run(this, Base, out _, "CDTRACCIATODAPOLI", "0,0,0", "100,0,0", "200,50,0", "", "T1", "2", "0",
            "CDTRACCIATODAPOLI", "0,100,0", "100,100,0", "", "R1", "0", "0");
        d.Save(Base);
        Strada = Handle(d, "T1");
        Ferrovia = Handle(d, "R1");
    }

    static string Handle(Drawing d, string name) =>
        d.Entities.Single(e => e.Type == "CDTRACCIATO" && (e.GetXData("CD-CIVIL_DESIGN-CD-PD").Get(1000) as string) == name).Handle;

    public void Dispose() => Directory.Delete(Dir, true);
}

/// <summary>CALCROT runs as the CAD program runs it: through Start/commands.txt and CadHost's script mode; the saved
/// drawing is read back.</summary>
public class CalcRotTests : IClassFixture<Tracciati>
{
    readonly Tracciati t;
    string log;

    public CalcRotTests(Tracciati t) => this.t = t;

    public static Drawing Run(Tracciati t, string input, out string log, params string[] script)
    {
        string output = Path.Combine(t.Dir, Guid.NewGuid().ToString("N") + ".txt");
        log = CadHostRun.Run(input, output, script);
        return Drawing.Load(output);
    }

    Drawing CalcRot(string alignment, params string[] dialog) => Run(t, t.Base, out log, new[] { "CALCROT", alignment }.Concat(dialog).ToArray());

    static Entity Alignment(Drawing d) => d.Entities.Single(e => e.Type == "CDTRACCIATO" && (e.GetXData("CD-CIVIL_DESIGN-CD-PD").Get(1000) as string) == "T1");

    /// <summary>The chainages (22150) of the members of a group the alignment keeps in its dictionary.</summary>
    static List<double> Chainages(Drawing d, int group) =>
        Alignment(d).Dictionaries["CD-GRUPPO-" + group].Where(i => i.Code == group).Select(i => i.Value as List<Item>)
            .Select(m => m.FirstOrDefault(x => x.Code == 22150)?.Value as List<Item>)
            .Select(v => v == null ? 0 : Convert.ToDouble(v.Get(40) ?? 0.0)).ToList();

    [Fact]
    public void StandardCategorySetsThePlatformAndOkRedrawsTheEdges()
    {
        Drawing d = CalcRot(t.Strada, "norma=DM 2001 C1", "Ok");
        List<Entity> edges = d.Entities.Where(e => e.Layer == "CD-PX-CIGLI").ToList();
        Assert.Equal(2, edges.Count);
        // C1: lane 3.75 + shoulder 1.50 on each side of the axis.
        Assert.Equal(new[] { -5.25, 5.25 }, edges.Select(e => Math.Round(e.Vertices[0].Point.y, 6)).OrderBy(y => y));
        Assert.Contains(d.Entities, e => e.Type == "TEXT" && (e.Data.Get(1) as string) == "T1 0.000");
    }

    [Fact]
    public void RecalculatingRotationsPutsARowAtEveryAxisElement()
    {
        Drawing d = CalcRot(t.Strada, "tabControl1=CALCROT_CONFIGURAZIONI", "RicalcolaRotazioni", "Ok");
        Assert.Equal(new[] { 0, 100, 211.803 }, Chainages(d, 1500).Select(p => Math.Round(p, 3)));
        Assert.Contains(d.Entities, e => e.Type == "TEXT" && (e.Data.Get(1) as string) == "CALCROT_CONFIGURAZIONI 100.000");
    }

    [Fact]
    public void PlatformChangeAtAPointPickedInTheDrawing()
    {
        Drawing d = CalcRot(t.Strada, "tabControl1=NORMATIVA", "prog", "150,10,0", "Ok");
        // (150,10) projects on the second element 49.193 m after its start at chainage 100.
        Assert.Contains(149.193, Chainages(d, 1508).Select(p => Math.Round(p, 3)));
    }

    [Fact]
    public void HatchesWithoutShouldersWarnButTheDrawingIsStillUpdated()
    {
        Drawing d = CalcRot(t.Strada, "checkBoxRetini=1", "Ok", "");
        Assert.Contains("Per disegnare i retini selezionare anche le banchine", log);
        var uscita = Alignment(d).Dictionaries["CD-TRACCIATO"].Single(i => i.Code == 22401).Value as List<Item>;
        Assert.Equal(2, Convert.ToInt32(uscita.Get(70)));
        Assert.Contains(d.Entities, e => e.Type == "TEXT" && (e.Data.Get(1) as string) == "T1 0.000");
    }

    [Fact]
    public void ARailwayAlignmentIsRefused()
    {
        Drawing d = CalcRot(t.Ferrovia, "");
        Assert.Contains("Comando abilitato solo per tracciati stradali", log);
        Assert.DoesNotContain("CalcRotForm", log);
        Assert.Equal(Drawing.Load(t.Base).Entities.Count(), d.Entities.Count());
    }
}
