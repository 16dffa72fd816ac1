using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The survey window's tables and point dialogs, driven through CDRILIEVO in CadHost on a book of two stations;
/// the saved book and the calculation log (.LL6) are read back.</summary>
public class RilievoTabelleTests : CadHostTest
{
    readonly string book;

    public RilievoTabelleTests()
    {
        // Station 100 is oriented on 200 (bearing 100 gon, read at 100: orientation 0) and places station 300 60 m south;
        // 300 is oriented on 100 (bearing 0, read at 0).
        book = Path.Combine(dir, "due.lll");
        File.WriteAllLines(book, new[]
        {
            "PN;100;1000;2000;100", "PN;200;1100;2000;100",
            "ST;100;1.6;;", "LE;200;;1.6;100;100;100;", "LE;300;;1.6;200;100;60;", "LE;1;C1;1.2;150;98;50;spigolo", "LE;2;;1.5;250;101;40;",
            "ST;300;1.5;;", "LE;100;;1.6;0;100;60;", "LE;3;;1.4;100;100;30;",
        });
        File.WriteAllText(Path.Combine(dir, "CD", "RilievoLast.set"), book + "\n");
        File.AppendAllText(Path.Combine(dir, "CD", "startup.lsp"), "\n(setq CDRILLASTPATH \"S\")\n");
    }

    void Run(params string[] script) => RunWith(null, script);

    /// <summary>A point's E, N, Q in the calculation log, after the line of its station.</summary>
    double[] Calcolato(string stazione, string punto)
    {
        string[] righe = File.ReadAllLines(Path.Combine(dir, "due.LL6"));
        string riga = righe.SkipWhile(r => !r.StartsWith("STAZIONE " + stazione + " ")).Skip(1).TakeWhile(r => r.StartsWith("  "))
            .Single(r => r.StartsWith("  PUNTO " + punto + " "));
        string[] v = riga.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        return new[] { v[3], v[5], v[7] }.Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }

    [Fact]
    public void KnownAndNewPointsAdded_AreThereAfterReopeningAndComputing()
    {
        // A new point before the book is computed has no station; then, computed, a known point and a new point seen from 300.
        Run("CDRILIEVO", "b_nuovoPunto", "textBoxNome=L", "textBoxEst=990.5", "textBoxNord=2010.25", "textBoxQuota=98.75", "buttonOk", "b_calcola",
            "b_nuovoPuntoNoto", "textBoxNome=400", "textBoxEst=1050", "textBoxNord=2050", "textBoxQuota=101", "buttonOk",
            "b_nuovoPunto", "treeViewStazAllStazGps=Stazioni\\300", "textBoxNome=N", "textBoxEst=1020", "textBoxNord=1930", "textBoxQuota=99.5",
            "textBoxHA=1.3", "buttonOk", "b_salva", "b_chiudi");
        Run("CDRILIEVO", "b_calcola", "b_salva", "b_chiudi");

        string[] righe = File.ReadAllLines(book);
        Assert.Contains(righe, r => r.StartsWith("PN;400;1050.0000;2050.0000;101.0000;"));
        // The point with no station is kept by the calculation, at its coordinates.
        string l = righe.Single(r => r.StartsWith("PT;") && r.Contains(";25130=0/0/0/L;"));
        Assert.Contains(";25133=990.5/", l);
        Assert.Contains(";25134=2010.25/", l);
        Assert.Contains(";25135=98.75/", l);
        // The new point is a reading of station 300, computed back with that station's orientation.
        double[] n = Calcolato("300", "N");
        Assert.Equal(1020, n[0], 3);
        Assert.Equal(1930, n[1], 3);
        Assert.Equal(99.5, n[2], 3);
    }

    [Fact]
    public void TwoPointsMovedToTheOtherStation_KeepTheirCoordinates()
    {
        // The coordinates' rows: 200, 300, 1, 2, 100, 3; points 1 and 2 (read from 100) go to station 300.
        Run("CDRILIEVO", "b_calcola", "tc_rilievo=Coordinate", "dg_coordinate=0,2", "dg_coordinate=0,3,*ctrl*",
            "b_spostaPunti", "treeViewVistiDa=Stazioni\\300", "textBoxHa=0", "textBoxHp=1.35", "buttonOk", "b_salva", "b_chiudi");
        double[] p1 = Calcolato("100", "1"), p2 = Calcolato("100", "2");
        Run("CDRILIEVO", "b_calcola", "b_chiudi");

        string[] righe = File.ReadAllLines(book);
        Assert.Equal(new[] { "LE;100", "LE;3", "LE;1", "LE;2" }, righe.SkipWhile(r => !r.StartsWith("ST;300;")).Skip(1).TakeWhile(r => r.StartsWith("LE;")).Select(r => string.Join(";", r.Split(';').Take(2))));
        Assert.StartsWith("LE;1;C1;1.3500;", righe.Single(r => r.StartsWith("LE;1;")));
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(p1[i], Calcolato("300", "1")[i], 3);
            Assert.Equal(p2[i], Calcolato("300", "2")[i], 3);
        }
    }

    [Fact]
    public void SymbolAndNoteChangedOnAPoint_AreSaved()
    {
        Run("CDRILIEVO", "b_calcola", "tc_rilievo=Coordinate", "dg_coordinate=0,2",
            "b_variaPunto", "dataGridView1=3,1", "checkSimbolo=true", "textNote=cordolo", "button1", "b_salva", "b_chiudi");
        string l = File.ReadAllLines(book).Single(r => r.StartsWith("LE;1;"));
        Assert.StartsWith("LE;1;C1;1.2000;150.0000;98.0000;50.0000;cordolo;", l);
        Assert.Contains(";25034=0/0/0/C", l);
    }

    [Fact]
    public void AReadingEditedInTheGrid_IsKept()
    {
        // Station 300 chosen: its second reading (3) gets direction 120.
        Run("CDRILIEVO", "dg_stazioni=0,1", "dg_letture=3,1,120", "dg_letture=0,0", "b_salva", "b_chiudi");
        Assert.Contains(File.ReadAllLines(book), r => r.StartsWith("LE;3;;1.4000;120.0000;100.0000;30.0000;"));
    }
}
