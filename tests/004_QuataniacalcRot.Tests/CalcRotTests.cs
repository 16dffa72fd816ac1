using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>A drawing with a road alignment (0,0 - 100,0 - 200,50), a railway one, and a road T2 along a polyline with a
/// 60 m arc turning right (0,200 - 80,200, arc to 140,140 - 140,60), made by CDTRACCIATODAPOLI through CadHost, shared by
/// the tests.</summary>
public class Tracciati : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "calcrot-" + Guid.NewGuid().ToString("N"));
    public readonly string Base;
    public readonly string Strada, Ferrovia, Curva;

    public Tracciati()
    {
        Directory.CreateDirectory(Dir);
        Base = Path.Combine(Dir, "base.txt");
        var d0 = new Drawing();
        string polyline = d0.Add(new Entity("LWPOLYLINE") { Vertices = { new Vertex(new Point3DMgd(0, 200, 0)), new Vertex(new Point3DMgd(80, 200, 0), -Math.Tan(Math.PI / 8)),
            new Vertex(new Point3DMgd(140, 140, 0)), new Vertex(new Point3DMgd(140, 60, 0)) } }).Handle;
        d0.Save(Base);
        Drawing d = CalcRotTests.Run(this, Base, out _, "CDTRACCIATODAPOLI", "0,0,0", "100,0,0", "200,50,0", "", "T1", "2", "0",
            "CDTRACCIATODAPOLI", "0,100,0", "100,100,0", "", "R1", "0", "0", "CDTRACCIATODAPOLI", polyline, "T2", "2", "0");
        d.Save(Base);
        Strada = Handle(d, "T1");
        Ferrovia = Handle(d, "R1");
        Curva = Handle(d, "T2");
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

    static Entity Alignment(Drawing d, string name = "T1") => d.Entities.Single(e => e.Type == "CDTRACCIATO" && (e.GetXData("CD-CIVIL_DESIGN-CD-PD").Get(1000) as string) == name);

    /// <summary>The real values by code of the members of a group the alignment keeps in its dictionary (none: 0).</summary>
    static List<Dictionary<int, double>> Members(Drawing d, int group, string name = "T1") =>
        (Alignment(d, name).Dictionaries.TryGetValue("CD-GRUPPO-" + group, out List<Item> g) ? g : new List<Item>()).Where(i => i.Code == group)
            .Select(i => (i.Value as List<Item>).ToDictionary(x => x.Code, x => Convert.ToDouble((x.Value as List<Item>).Get(40) ?? 0.0))).ToList();

    /// <summary>The chainages (22150) of the members of a group.</summary>
    static List<double> Chainages(Drawing d, int group) =>
        Members(d, group).Select(m => m.TryGetValue(22150, out double p) ? p : 0).ToList();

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
    public void RecalculatingGivesTheArcItsSuperelevationAndWideningsAndTheEdgesWidenThere()
    {
        Drawing d = CalcRot(t.Curva, "norma=DM 2001 F1", "tabControl1=CALCROT_CONFIGURAZIONI", "RicalcolaRotazioni",
            "tabControl1=CALCROT_ADEGUAMENTI", "RicalcolaAllargamenti", "Ok");
        // F1: least radius 45 m, greatest crossfall 7 %: the 60 m arc (from chainage 80) takes 7 * 45 / 60 = 5.25 %, falling
        // to the right (the inside), reached 7.75 * 40 / 18 m before it (the left side turns by 7.75 % at 40 km/h).
        List<Dictionary<int, double>> rotations = Members(d, 1500, "T2");
        Dictionary<int, double> arc = rotations.Single(m => m[22150] == 80);
        Assert.Equal(new[] { -5.25, 5.25, 60 }, new[] { arc[22004], arc[22005], arc[22152] }.Select(v => Math.Round(v, 6)));
        Dictionary<int, double> run = rotations.Single(m => Math.Abs(m[22150] - (80 - 7.75 * 40 / 18)) < 1e-6);
        Assert.Equal(new[] { 2.5, 2.5 }, new[] { run[22004], run[22005] });
        // The widening 45 / 60 on each side.
        Dictionary<int, double> widening = Members(d, 1502, "T2").Single(m => m[22150] == 80);
        Assert.Equal(new[] { 0.75, 0.75 }, new[] { widening[22043], widening[22040] }.Select(v => Math.Round(v, 6)));
        // Along the arc (centre 80,140) the edges lie 4.5 + 0.75 m outside it on the left, inside it on the right.
        foreach (var (side, radius) in new[] { (-1, 65.25), (1, 54.75) })
        {
            Entity edge = d.Entities.Single(e => e.Layer == "CD-PX-CIGLI" && (e.GetXData("CD-C_TRACCIATO_DIS").Get(1000) as string) == "TR" + t.Curva
                && Convert.ToInt32(e.GetXData("CD-C_TRACCIATO_DIS").Get(1070)) == side);
            List<Point3DMgd> onArc = edge.Vertices.Select(v => v.Point).Where(p => p.x > 90 && p.y > 150).ToList();
            Assert.NotEmpty(onArc);
            Assert.All(onArc, p => Assert.Equal(radius, Math.Sqrt((p.x - 80) * (p.x - 80) + (p.y - 140) * (p.y - 140)), 6));
        }
    }

    [Fact]
    public void SwitchingPagesAddsNoRecords()
    {
        Drawing d = CalcRot(t.Strada, "tabControl1=CALCROT_BANCHINE", "tabControl1=CALCROT_ATTRAVORSAMENTI", "tabControl1=CALCROT_CONTRAPENDENZE",
            "tabControl1=CALCROT_BANCHINE", "Ok");
        Assert.All(new[] { 1506, 1541, 1542 }, g => Assert.Empty(Members(d, g)));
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
