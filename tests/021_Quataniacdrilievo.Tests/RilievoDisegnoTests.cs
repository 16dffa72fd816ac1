using System.IO;
using System.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The field-book jobs of the survey window's second row of buttons, through CDRILIEVO in CadHost: the book's
/// points drawn as and read back from 020's CD-PX-PUNTO blocks, codes to symbols and notes, the book sorted.</summary>
public class RilievoDisegnoTests : CadHostTest
{
    readonly string book;

    public RilievoDisegnoTests()
    {
        // Station 10 on a known point, oriented on known point 20 (bearing 0 gon, read at 0 gon); 205 and 101 read
        // at 100 and 300 gon, 30 m away on the level.
        book = Path.Combine(dir, "lib.lll");
        File.WriteAllLines(book, new[]
        {
            "PN;20;500;640;50", "PN;10;500;600;50",
            "ST;10;1.5;;", "LE;20;;1.5;0;100;40;", "LE;205;C2;1.5;100;100;30;", "LE;101;C1;1.5;300;100;30;",
        });
        File.WriteAllText(Path.Combine(dir, "CD", "RilievoLast.set"), book + "\n");
        File.AppendAllText(Path.Combine(dir, "CD", "startup.lsp"), "\n(setq CDRILLASTPATH \"S\")\n");
    }

    /// <summary>A drawing with 020's survey point block and one such point.</summary>
    static Drawing Disegno(out Entity punto, string nome, double x, double y, string quota)
    {
        Drawing d = Drawing.Load(Path.Combine(Repo, "Start", "example", "punti.txt"));
        punto = d.Add(new Entity("INSERT") { Data = { new Item(2, "CD-PX-PUNTO"), new Item(8, "CD-PX-P1-PUNTO"), new Item(10, new Point3DMgd(x, y, 0)) } });
        d.AddAttributesFromDefinition(punto);
        punto.GetAttribute("PUNTO1").Data.Set(1, nome);
        punto.GetAttribute("PUNTO4").Data.Set(1, quota);
        return d;
    }

    static string Att(Entity e, string tag) => e.GetAttribute(tag).Data.Get(1) as string;

    [Fact]
    public void PointsReadBack_AMovedBlockMovesItsPoint_APickedOneBecomesAKnownPoint()
    {
        // Point 205 is computed at 530,600 and elevation 50; its block was moved to 531.5,598 and given elevation 51.25.
        Drawing start = Disegno(out Entity spostato, "205", 531.5, 598, "51.25");
        Drawing d = RunWith(start, new[] { "CDRILIEVO", "b_calcola", "b_aggiornaDaDisegno", "b_calcola", "b_disegna", "b_pnotiDisegno", spostato.Handle, "b_salva", "b_chiudi" });

        // Computed again and drawn from the book: the point where its block was moved.
        Entity disegnato = d.Entities.Single(e => e.BlockName == "CD-PX-PUNTO" && e.Layer == "CD-RIL-PUNTI" && Att(e, "PUNTO1") == "205");
        Point3DMgd pos = (Point3DMgd)disegnato.Data.Get(10);
        Assert.Equal(531.5, pos.x, 6);
        Assert.Equal(598, pos.y, 6);
        Assert.Equal("51.250", Att(disegnato, "PUNTO4"));
        // The other computed point stays where the calculation put it (West of the station).
        Assert.Equal(470, ((Point3DMgd)d.Entities.Single(e => e.Layer == "CD-RIL-PUNTI" && Att(e, "PUNTO1") == "101").Data.Get(10)).x, 6);
        // The picked block is a known point: its position with the elevation of PUNTO4.
        Assert.Contains(File.ReadAllLines(book), l => l.StartsWith("PN;205;531.5000;598.0000;51.2500;"));
    }

    [Fact]
    public void CodesGiveSymbolsAndNotes_TheSortedBookIsSavedInNameOrder()
    {
        string codici = Path.Combine(dir, "codici.cod");
        File.WriteAllLines(codici, new[] { "C1;A;spigolo casa", "C2;P;pozzetto" });
        Drawing d = RunWith(Drawing.Load(Path.Combine(Repo, "Start", "example", "punti.txt")), new[] { "CDRILIEVO",
            "b_codici", "buttonApri", "fileName=" + codici, "", "",
            "b_calcola", "b_associaCNS", "b_ordina", "b_disegna", "b_salva", "b_chiudi" });

        Entity p101 = d.Entities.Single(e => e.BlockName == "CD-PX-PUNTO" && Att(e, "PUNTO1") == "101");
        Assert.Equal("A", Att(p101, "PUNTO0"));
        Assert.Equal("spigolo casa", Att(p101, "PUNTO6"));
        Assert.Equal("P", Att(d.Entities.Single(e => e.BlockName == "CD-PX-PUNTO" && Att(e, "PUNTO1") == "205"), "PUNTO0"));
        // Known points, readings and points in name order (numbers by their value); a reading keeps its symbol (LT_SIMBOLO).
        string[] righe = File.ReadAllLines(book);
        Assert.Equal(new[] { "PN;10", "PN;20", "ST;10", "LE;20", "LE;101", "LE;205", "PT;20", "PT;101", "PT;205" },
            righe.Where(l => new[] { "PN;", "ST;", "LE;", "PT;" }.Any(l.StartsWith)).Select(l => l.Split(';')[0] + ";" + l.Split(';')[1].Split('/').Last()).ToArray());
        Assert.Contains(";25034=0/0/0/A", righe.Single(l => l.StartsWith("LE;101;")));
    }
}
