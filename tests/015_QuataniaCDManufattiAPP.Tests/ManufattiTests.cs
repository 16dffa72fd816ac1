using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The structures command CDMANUFATTI runs as the CAD program runs it: through Start/commands.txt and CadHost's
/// script mode, on a drawing built here (an alignment made with CDTRACCIATODAPOLI, its profile title block with the
/// design and terrain profiles); the saved drawing and files are read back.</summary>
public class ManufattiTests : CadHostTest
{
    // The title block: origin (1000, 500), chainage 0-200, scale X 1, scale Y 10, reference elevation 100.
    string cartiglio, progetto, terreno, linea;

    /// <summary>The alignment (0,0)-(200,0) from CDTRACCIATODAPOLI; its profile: design 110 to 130, terrain 105, 90, 110.</summary>
    Drawing Profile()
    {
        Drawing.Current = Run(new Drawing(), "CDTRACCIATODAPOLI", "0,0,0", "200,0,0", "", "T1", "2", "0");
        Entity asse = Drawing.Current.Entities.Single(e => e.Type == "CDTRACCIATO");
        Session.Answer = prompt => asse.Handle;
        ITracciato t = ITracciatoFactoryMgd.getFactory(0).selezionaTracciato("", 1, 1);
        IGestioneOggettoMgd c = Cartiglio.Crea(t, Cartiglio.PROFILO, "Profilo T1", new Point3DMgd(1000, 500, 0), 1, 10, 0, 200, 100);
        Profilo.Disegna(c, new[] { new Point3DMgd(0, 110, 0), new Point3DMgd(200, 130, 0) });
        Profilo.Disegna(c, new[] { new Point3DMgd(0, 105, 0), new Point3DMgd(100, 90, 0), new Point3DMgd(200, 110, 0) });
        Entity[] pl = Drawing.Current.Entities.Where(e => e.GetXData(Cartiglio.APP_PROFILO) != null).ToArray();
        (pl[0].Layer, pl[1].Layer) = ("CD-RR-PROGETTO", "CD-RR-TERRENO");
        cartiglio = Drawing.Current.Entities.Single(e => e.BlockName == Cartiglio.BLOCCO).Handle;
        (progetto, terreno) = (pl[0].Handle, pl[1].Handle);
        linea = Drawing.Current.Add(new Entity("LWPOLYLINE") { Vertices = { new Vertex(new Point3DMgd(1000, 0, 0)), new Vertex(new Point3DMgd(1200, 0, 0)) } }).Handle;
        return Drawing.Current;
    }

    /// <summary>The script lines that add a structure of the list and pick its design and terrain profiles
    /// (dictionary rows 4 and 5).</summary>
    string[] Nuovo(string categoria, string tipo) => new[]
    {
        // Under Mono the structures of a category follow only a change of category.
        "buttonNew", "categoriaComboBox=Blocchi", "categoriaComboBox=" + categoria, "manufattoComboBox=" + tipo, "buttonOK",
        "_grid=1,4,", "...", progetto,
        "_grid=1,5,", "...", terreno,
    };

    static Entity[] Drawn(Drawing d) => d.Entities.Where(e => !e.Erased && e.GetXData("CD-MANUFATTO") != null).ToArray();

    static double[] Ys(Entity e) => e.Vertices.Select(v => Math.Round(v.Point.y, 6)).ToArray();

    [Fact]
    public void Cdmanufatti_DrawsABridgeDeckBetweenATypedAndAPickedChainage()
    {
        // The start chainage typed in the structure's data (row 1), ended by moving to its name; the end picked in the
        // profile with the "..." of the list's end chainage (column 2): x 1150 is chainage 150.
        Drawing d = Run(Profile(), new[] { "CDATTIVACARTIGLIO", cartiglio, "CDMANUFATTI" }
            .Concat(Nuovo("Ponti", "Ponte"))
            .Concat(new[] { "_grid=1,1,40", "_grid=1,0", "dataGridView1=2,0,", "...", "1150,620,0", "buttonOK" }).ToArray());

        Entity[] drawn = Drawn(d);
        Assert.True(drawn.Length == 1, log);
        // The deck: the design profile from chainage 40 to 150 (y 640 to 750) and 1.5 m below it (x 10: 15 units).
        Entity deck = drawn[0];
        Assert.Equal(new[] { 640.0, 750.0, 735.0, 625.0 }, Ys(deck));
        Assert.Equal(new[] { 1040.0, 1150.0, 1150.0, 1040.0 }, deck.Vertices.Select(v => Math.Round(v.Point.x, 6)));
        string saved = deck.GetXData("CD-MANUFATTO").Last().Value as string;
        Assert.Contains("<Manufatto tipo=\"28000\"", saved);
        Assert.Contains("<Dato codice=\"404\" reale=\"40\"", saved);
        Assert.Contains("<Dato codice=\"405\" reale=\"150\"", saved);
        Assert.All(drawn, e => Assert.Equal("CD-RR-MANUFATTI", e.Layer));
    }

    [Fact]
    public void Cdmanufatti_AddsAPierFromTheComponentsDialogAndDrawsIt()
    {
        // Pile (dictionary row 7) opens the components dialog; Nuovo adds a pier halfway along the bridge (chainage 100).
        Drawing d = Run(Profile(), new[] { "CDATTIVACARTIGLIO", cartiglio, "CDMANUFATTI" }
            .Concat(Nuovo("Ponti", "Ponte"))
            .Concat(new[] { "_grid=1,7,", "...", "buttonNuovo", "buttonOK", "buttonOK" }).ToArray());

        Entity[] drawn = Drawn(d);
        Assert.True(drawn.Length == 4, log);
        // At chainage 100 (x 1100): deck underside 685, terrain 400; shaft 2 m, pier cap 1 x 4 m, plinth 1.5 x 5 m.
        Assert.Equal(new[] { 400.0, 400.0, 675.0, 675.0 }, Ys(drawn[1]));
        Assert.Equal(new[] { 1099.0, 1101.0 }, drawn[1].Vertices.Select(v => Math.Round(v.Point.x, 6)).Distinct().OrderBy(x => x));
        Assert.Equal(new[] { 675.0, 675.0, 685.0, 685.0 }, Ys(drawn[2]));
        Assert.Equal(new[] { 385.0, 385.0, 400.0, 400.0 }, Ys(drawn[3]));
    }

    [Fact]
    public void Cdmanufatti_NeedsAnActiveProfile()
    {
        Drawing d = Run(Profile(), "CDMANUFATTI", "");
        Assert.Contains("e' necessario attivare un profilo", log);
        Assert.DoesNotContain("CDManufattiApp_Form", log);
        Assert.Empty(Drawn(d));
    }

    [Fact]
    public void Cdmanufatti_RefusesAPolylineThatIsNotAProfileOfTheTitleBlock()
    {
        Drawing d = Run(Profile(), "CDATTIVACARTIGLIO", cartiglio, "CDMANUFATTI",
            "buttonNew", "categoriaComboBox=Ponti", "categoriaComboBox=Gallerie", "manufattoComboBox=Galleria", "buttonOK",
            "_grid=1,4,", "...", linea, progetto, "_grid=1,5,", "...", terreno, "buttonOK");

        Assert.Contains("Entita' selezionata non valida.", log);
        // The tunnel: the ground between the design profile (600 to 800) and the terrain (550, 400, 600).
        Entity tunnel = Assert.Single(Drawn(d));
        Assert.Equal(new[] { 600.0, 800.0, 600.0, 400.0, 550.0 }, Ys(tunnel));
    }
}
