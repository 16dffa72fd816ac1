using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CadDrawing;
using Quatania.cdrilievo;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>The survey command runs as the CAD program runs it: through Start/commands.txt and CadHost's script mode,
/// on a field book and an install folder built here; the saved drawing and the files written are read back.</summary>
public class RilievoTests : CadHostTest
{
    readonly string book;

    public RilievoTests()
    {
        // Two known points; station 100 sees 200 at direction 100 gon (so it is oriented by 100 gon less)
        // and point 1 at direction 200 gon, 50 m away on the level.
        book = Path.Combine(dir, "lib.lll");
        File.WriteAllLines(book, new[]
        {
            "PN;100;1000;2000;100", "PN;200;1100;2000;100",
            "ST;100;1.6;;", "LE;200;;1.6;100;100;100;", "LE;1;C1;1.2;200;100;50;spigolo",
        });
        File.WriteAllText(Path.Combine(dir, "CD", "RilievoLast.set"), book + "\n");
    }

    void Setq(string line) => File.AppendAllText(Path.Combine(dir, "CD", "startup.lsp"), "\n" + line + "\n");

    Drawing Run(params string[] script) => RunWith(null, script);

    [Fact]
    public void Cdrilievo_ReopensTheLastBook_ComputesDrawsAndSavesIt()
    {
        Setq("(setq CDRILLASTPATH \"S\")");
        // A drawing with 020's survey point block, which the points are drawn as.
        Drawing d = RunWith(Drawing.Load(Path.Combine(Repo, "Start", "example", "punti.txt")), new[] { "CDRILIEVO", "b_calcola", "b_disegna", "b_salva", "b_chiudi" });

        Entity p1 = d.Entities.Single(e => e.BlockName == "CD-PX-PUNTO" && (string)e.GetAttribute("PUNTO1").Data.Get(1) == "1");
        Assert.Equal("CD-RIL-PUNTI", p1.Layer);
        // Oriented on 200 (bearing 100 gon), direction 200 gon: 50 m south of the station; 1.6 - 1.2 higher.
        Point3DMgd pos = (Point3DMgd)p1.Data.Get(10);
        Assert.Equal(1000, pos.x, 6);
        Assert.Equal(1950, pos.y, 6);
        Assert.Equal(100.4, pos.z, 6);
        Assert.Contains("PUNTO 1  E 1000.0000  N 1950.0000  Q 100.4000", File.ReadAllText(Path.Combine(dir, "lib.LL6")));
        // Saved: the previous book kept as .bak, the new one rewritten in full.
        Assert.True(File.Exists(Path.Combine(dir, "lib.bak")));
        Assert.Contains(File.ReadAllLines(book), l => l.StartsWith("LE;1;C1;1.2000;200.0000;100.0000;50.0000;spigolo;"));
    }

    [Fact]
    public void Cdrilievo_ReportWritesTheRtfBesideTheBook()
    {
        Setq("(setq CDRILLASTPATH \"S\")");
        Run("CDRILIEVO", "b_calcola", "b_report", "b_OK", "", "b_chiudi");

        string rtf = File.ReadAllText(Path.Combine(dir, "lib.rtf"));
        Assert.StartsWith("{\\rtf1", rtf);
        Assert.Contains("REPORT RILIEVO: \"lib\"", rtf);
        Assert.Contains("Stazione: 100", rtf);
        Assert.Contains("\\paperw11906\\paperh16838\\margl1134", rtf);
        // The calculation log is copied into the report.
        Assert.Contains("PUNTO 1  E 1000.0000", rtf);
    }

    [Fact]
    public void Cdrilievo_ReportKeepsAFractionalMargin()
    {
        Setq("(setq CDRILLASTPATH \"S\")");
        Run("CDRILIEVO", "b_calcola", "b_report", "tb_marginL=12.5", "b_OK", "", "b_chiudi");
        // 12.5 mm is 709 twips.
        Assert.Contains("\\margl709\\", File.ReadAllText(Path.Combine(dir, "lib.rtf")));
    }

    [Fact]
    public void Cdrilievo_WithoutLastPathStartsWithNoBook()
    {
        Run("CDRILIEVO", "b_calcola", "", "b_chiudi");
        Assert.Contains("Nessun libretto aperto!", log);
        Assert.False(File.Exists(Path.Combine(dir, "lib.LL6")));
    }

    [Fact]
    public void Cdrilievo_SavingOnTheDrawingNeedsADwg()
    {
        Setq("(setq CDRILSAVEONDIS \"S\")");
        Run("CDRILIEVO", "", "");
        Assert.DoesNotContain("dialog cdrilievoForm", log);
    }

    [Fact]
    public void Cdrilievo_FirstInstrumentTypedIsKeptAndEditedAtTheNextStart()
    {
        // A fresh install folder: no instruments. The first one is typed into the grid's empty line (name, error terms, K).
        string strumenti = Path.Combine(dir, "CD", "Strumenti.set");
        Run("CDRILIEVO", "b_strumenti", "dataGridView1=0,0,TS-9", "dataGridView1=5,0,0.003", "dataGridView1=8,0,0.02", "dataGridView1=0,1", "", "b_chiudi");
        Assert.Equal(new[] { "TS-9;0;0;0;0;0.003;0;0;0.02" }, File.ReadAllLines(strumenti));

        // The next start reads it back: another change keeps the rest.
        Run("CDRILIEVO", "b_strumenti", "dataGridView1=1,0,0.0004", "dataGridView1=0,0", "", "b_chiudi");
        Assert.Equal(new[] { "TS-9;0.0004;0;0;0;0.003;0;0;0.02" }, File.ReadAllLines(strumenti));
    }

    [Fact]
    public void Cdrilievo_GpsImportNeedsLongitude_TheArchiveIsListedAtTheNextStart()
    {
        Setq("(setq CDRILLASTPATH \"S\")");
        string csv = Path.Combine(dir, "gps.txt");
        File.WriteAllLines(csv, new[] { "P;E;N;H;A", "R1;9.1875;45.4642;122.4;1.5", "R2;9.19;45.465;125.1;1.5" });
        string[] import = { "b_archivioGPS", "ck_intestazione=true", "b_file", "fileName=" + csv, "", "cb_nome=P", "cb_lat=N", "cb_elev=H", "cb_ha=A" };
        // First without the longitude column (the message, nothing imported), then with it.
        Run(new[] { "CDRILIEVO" }.Concat(import).Concat(new[] { "b_importa", "" }).Concat(import).Concat(new[] { "cb_long=E", "b_importa", "b_chiudi" }).ToArray());
        Assert.Contains("Impostare tutti i campi obbligatori!", log);

        Run("CDRILIEVO", "b_googleEarth", "b_chiudi");
        XNamespace k = "http://www.opengis.net/kml/2.2";
        var punti = XDocument.Load(Path.Combine(dir, "lib.kml")).Descendants(k + "Placemark")
            .Select(m => (string)m.Element(k + "name") + " " + m.Descendants(k + "coordinates").Single().Value).ToArray();
        Assert.Equal(new[] { "R1 9.1875,45.4642,122.4", "R2 9.19,45.465,125.1" }, punti);
    }

    [Fact]
    public void Cdrilievo_GpsImportMissingAField_KeepsTheDialogToCompleteTheMapping()
    {
        string csv = Path.Combine(dir, "gps.txt");
        File.WriteAllLines(csv, new[] { "P;E;N;H;A", "G1;7.6869;45.0703;239.5;2" });
        // Without the antenna height: the message, then the same dialog, its file and fields kept, takes the missing one.
        Run("CDRILIEVO", "b_archivioGPS", "ck_intestazione=true", "b_file", "fileName=" + csv, "",
            "cb_nome=P", "cb_long=E", "cb_lat=N", "cb_elev=H", "b_importa", "", "cb_ha=A", "b_importa", "b_chiudi");
        Assert.Contains("Impostare tutti i campi obbligatori!", log);
        Assert.Equal(new[] { "G1;7.6869;45.0703;239.5;2;;;;" }, File.ReadAllLines(Path.Combine(dir, "CD", "ArchivioGPS.set")));
    }

    [Fact]
    public void Cdrilievo_GpsImportOnAMachineWithCommaDecimals_ReadsTheDotDecimals()
    {
        string csv = Path.Combine(dir, "gps.txt");
        File.WriteAllLines(csv, new[] { "P\tE\tN\tH\tA", "G2\t14.2681\t40.8518\t17.25\t1.75" });
        RunWith(null, new[] { "CDRILIEVO", "b_archivioGPS", "ck_intestazione=true", "b_file", "fileName=" + csv, "",
            "cb_nome=P", "cb_long=E", "cb_lat=N", "cb_elev=H", "cb_ha=A", "b_importa", "b_chiudi" }, ("LANG", "it_IT.UTF-8"));
        Assert.Equal(new[] { "G2;14.2681;40.8518;17.25;1.75;;;;" }, File.ReadAllLines(Path.Combine(dir, "CD", "ArchivioGPS.set")));
    }

    [Fact]
    public void Cdrilievo_GpsFormatDeleteOnAFreshInstall_IgnoresNoChoiceAndDeletesTheChosenFormat()
    {
        string csv = Path.Combine(dir, "gps.txt");
        File.WriteAllLines(csv, new[] { "P;E;N;H;A", "G5;8.9463;44.4056;19;1.5" });
        // No formats file yet: delete with no format chosen does nothing; the first format saved, then chosen, is deleted.
        Run("CDRILIEVO", "b_archivioGPS", "b_elimina", "ck_intestazione=true", "b_file", "fileName=" + csv, "", "cb_nome=P", "cb_long=E",
            "cb_lat=N", "cb_elev=H", "cb_ha=A", "b_save", "textBoxDato=Rover", "", "cb_formati=Rover", "b_elimina", "", "b_cancel", "b_chiudi");
        Assert.DoesNotContain("dialog action failed", log);
        Assert.Empty(File.ReadAllLines(Path.Combine(dir, "CD", "gps_txt_formats.set")));
    }

    [Fact]
    public void Cdrilievo_GpsFormatSavedWithAHeader_SkipsTheHeaderRowWhenChosenAgain()
    {
        string csv = Path.Combine(dir, "gps.txt");
        File.WriteAllLines(csv, new[] { "P;E;N;H;A", "G3;12.4964;41.9028;21;1.6", "G4;12.4971;41.9033;22.5;1.6" });
        // Saved in one dialog, chosen in the next: the format checks the header box again.
        Run("CDRILIEVO", "b_archivioGPS", "ck_intestazione=true", "b_file", "fileName=" + csv, "", "cb_nome=P", "cb_long=E", "cb_lat=N",
            "cb_elev=H", "cb_ha=A", "b_save", "textBoxDato=Rover", "", "b_cancel",
            "b_archivioGPS", "cb_formati=Rover", "b_file", "fileName=" + csv, "", "b_importa", "b_chiudi");
        Assert.Equal(new[] { "G3;12.4964;41.9028;21;1.6;;;;", "G4;12.4971;41.9033;22.5;1.6;;;;" }, File.ReadAllLines(Path.Combine(dir, "CD", "ArchivioGPS.set")));
    }

    [Fact]
    public void KmlExport_WritesPlacemarksInLongitudeLatitudeOrder()
    {
        string path = Path.Combine(dir, "gps.kml");
        var kml = new KMLUtility(path, Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll"));
        kml.Punti.Add(new KMLPunto(new Point3DMgd(12.5, 41.9, 20), "PF01", "C", "", false, "S1", false));
        kml.Punti.Add(new KMLPunto(new Point3DMgd(12.6, 41.8, 30), "S1", "", "", true, "", false));
        kml.ExportKML();

        XNamespace k = "http://www.opengis.net/kml/2.2";
        XDocument x = XDocument.Load(path);
        var marks = x.Descendants(k + "Placemark").ToList();
        Assert.Equal("12.5,41.9,20", marks.First(m => (string)m.Element(k + "name") == "PF01").Descendants(k + "coordinates").Single().Value);
        Assert.Equal("#stazId", (string)marks.First(m => (string)m.Element(k + "name") == "S1").Element(k + "styleUrl"));
        // The reference point is joined to the station that measured it.
        Assert.Contains(marks, m => (string)m.Element(k + "name") == "S1 -> PF01" && (string)m.Element(k + "styleUrl") == "#obsId");
        Assert.Equal("ff0000ff", x.Descendants(k + "Style").First(s => (string)s.Attribute("id") == "stazId").Descendants(k + "color").Single().Value);
    }
}
