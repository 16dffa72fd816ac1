using System;
using System.IO;
using System.Linq;
using CadDrawing;
using Xunit;

/// <summary>The survey window's traverse editor, calculation parameters and GPS to stations and readings, driven through
/// CDRILIEVO in CadHost on a book written here; the saved book is read back.</summary>
public class RilievoCalcoloTests : CadHostTest
{
    readonly string book;

    public RilievoCalcoloTests()
    {
        book = Path.Combine(dir, "calc.lll");
        File.WriteAllText(Path.Combine(dir, "CD", "startup.lsp"), File.ReadAllText(Path.Combine(dir, "CD", "startup.lsp")) + "\n(setq CDRILLASTPATH \"S\")\n");
        File.WriteAllText(Path.Combine(dir, "CD", "RilievoLast.set"), book + "\n");
    }

    void Libro(params string[] righe) => File.WriteAllLines(book, righe);

    Drawing Run(params string[] script) => RunWith(null, script);

    [Fact]
    public void ChosenReductionIsKept_TheReopenedPageComputesTheMeanElevation()
    {
        // Station A on 500,500,50 oriented on B (bearing 0): B and P1 computed at 50, P2 at 50.5.
        Libro("PN;A;500;500;50", "PN;B;500;600;50", "ST;A;1.5;;", "LE;B;;1.5;0;100;100;", "LE;P1;;1.5;100;100;20;", "LE;P2;;1.0;200;100;30;");
        Run("CDRILIEVO", "b_calcola", "b_parametri", "tabParametri=1", "radioButtonRiduzione2", "", "b_salva", "b_chiudi");
        Assert.Contains("25505=0/0/0/Al mare con rifrazione", File.ReadAllLines(book).Single(r => r.StartsWith("PC;")));

        // Reopened: the page shows the kept reduction, whose mean elevation button computes (50 + 50 + 50.5) / 3.
        Run("CDRILIEVO", "b_calcola", "b_parametri", "tabParametri=1", "buttonCalcolaQuotaMedia", "", "b_salva", "b_chiudi");
        string dp = File.ReadAllLines(book).Single(r => r.StartsWith("DP;"));
        Assert.Equal(150.5 / 3, double.Parse(dp.Split('=')[1].Split('/')[0], System.Globalization.CultureInfo.InvariantCulture), 9);
    }

    [Fact]
    public void TraverseOfThreeStationsIsKept_ThenPickedAgain()
    {
        Libro("PN;S1;0;0;0", "ST;S1;1.5;;", "ST;S2;1.5;;", "ST;S3;1.5;;");
        Run("CDRILIEVO", "b_poligonale", "textBoxDato=T1", "", "dataGridView1=0,2", "buttonInserisci", "dataGridView1=0,0", "buttonInserisci",
            "dataGridView1=0,1", "buttonInserisci", "", "b_salva", "b_chiudi");
        string[] righe = File.ReadAllLines(book).SkipWhile(r => !r.StartsWith("PL;")).Take(4).ToArray();
        Assert.Equal(new[] { "PL;25090=0/0/0/T1", "VX;25091=0/0/0/S3", "VX;25091=0/0/0/S1", "VX;25091=0/0/0/S2" }, righe);

        // The same name picks the traverse read back: its last vertex dropped.
        Run("CDRILIEVO", "b_poligonale", "textBoxDato=T1", "", "buttonCancella", "", "b_salva", "b_chiudi");
        Assert.Equal(new[] { "PL;25090=0/0/0/T1", "VX;25091=0/0/0/S3", "VX;25091=0/0/0/S1" }, File.ReadAllLines(book).SkipWhile(r => !r.StartsWith("PL;")).Take(3));
        Assert.Single(File.ReadAllLines(book), r => r.StartsWith("PL;"));
    }

    [Fact]
    public void GpsStationWithTwoBaselinesBecomesAStationWithTwoReadings()
    {
        // On the equator at longitude 0 east is geocentric Y, north Z, up X: baselines due east on the level and north-west rising.
        Libro("PN;G;100;200;10", "SG;25201=0/0/0/G;25202=1.6/0/0/;25223=0/0/0/;25224=0/0/0/",
            "LG;25240=0/0/0/Q1;25242=1.6/0/0/;25250=0/0/0/;25251=40/0/0/;25252=0/0/0/",
            "LG;25240=0/0/0/Q2;25242=2.1/0/0/;25250=3/0/0/;25251=-30/0/0/;25252=30/0/0/");
        Run("CDRILIEVO", "b_gpsStazLett", "b_OK", "b_calcola", "b_salva", "b_chiudi");

        string[] righe = File.ReadAllLines(book);
        Assert.DoesNotContain(righe, r => r.StartsWith("SG;") || r.StartsWith("LG;"));
        Assert.Contains(righe, r => r.StartsWith("ST;G;1.6000;;;"));
        double d2 = Math.Sqrt(30 * 30 * 2 + 9), z2 = Math.Atan2(Math.Sqrt(1800), 3) * 200 / Math.PI;
        Assert.Contains(righe, r => r.StartsWith("LE;Q1;;1.6000;100.0000;100.0000;40.0000;"));
        Assert.Contains(righe, r => r.StartsWith("LE;Q2;;2.1000;350.0000;" + z2.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + ";"
            + d2.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + ";"));
        // Computed from the station's known point: 3 m up less the 0.5 m taller antenna.
        Assert.Contains("PUNTO Q2  E 70.0000  N 230.0000  Q 12.5000", File.ReadAllText(Path.Combine(dir, "calc.LL6")));
    }
}
