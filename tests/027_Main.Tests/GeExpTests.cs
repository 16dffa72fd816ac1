/*
 * Builds a small drawing in UTM zone 32 with one entity of each exported kind, runs GEEXP on it
 * through the CadHostTest harness with a coordinate-system name and an output path, then checks
 * the command's log and reads the KML back with LINQ to XML. Each kind is looked up in its own
 * named folder, so the test ties entity types to folder names, KML colours and coordinate order. A
 * second run with a system name the command does not accept checks that it reports that name and
 * writes no file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CadDrawing;
using Quatania.GenericDatoMgd;
using Xunit;

/// <summary>GEEXP (drawing to KML) run as the CAD program runs it: through Start/commands.txt and CadHost's script
/// mode on a drawing built here; the KML file written is read back.</summary>
public class GeExpTests : CadHostTest
{
    /// <summary>
    /// Every element is looked up in the KML 2.2 namespace; a bare name would match none of the
    /// file's elements.
    /// </summary>
    static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";

    /// <summary>
    /// Points default to zero height, so only entities given a z carry a height into the export.
    /// </summary>
    static Point3DMgd P(double x, double y, double z = 0) => new Point3DMgd(x, y, z);

    /// <summary>Entities near 9.1 E 45.4 N in UTM zone 32 (507826, 5027392).</summary>
    static Drawing NewDrawing()
    {
        // Six entities go to model space (point, line, lightweight polyline, text, block insert
        // and hatch); the two ATTDEF entities live in the block record, which is why the log
        // counts 6.
        var d = new Drawing();
        d.Add(new Entity("POINT") { Data = { new Item(10, P(507826.5, 5027391.8, 120)) } });
        d.Add(new Entity("LINE") { Layer = "STRADE", Color = 1, Data = { new Item(10, P(507826.5, 5027391.8)), new Item(11, P(508826.5, 5027391.8)) } });
        var pl = d.Add(new Entity("LWPOLYLINE") { Layer = "LOTTI" });
        pl.Vertices.AddRange(new[] { new Vertex(P(507800, 5027400)), new Vertex(P(507900, 5027400)), new Vertex(P(507900, 5027500)) });
        d.Add(new Entity("TEXT") { Data = { new Item(10, P(507850, 5027450)), new Item(1, "Pozzo 3") } });
        TableRecord blk = d.AddRecord(Drawing.BlockTable, "PUNTO");
        blk.Data.Set(10, P(0, 0));
        foreach (string tag in new[] { "NOME", "CODICE" })
            d.Add(new Entity("ATTDEF") { Data = { new Item(2, tag), new Item(1, ""), new Item(10, P(0, 0)) } }, blk);
        Entity ins = d.Add(new Entity("INSERT") { Data = { new Item(2, "PUNTO"), new Item(10, P(507826.5, 5027391.8, 80)) } });
        // The insert gets its attribute copies from the block's ATTDEF tags, each with empty text;
        // only after this can NOME and CODICE be set on the insert itself.
        d.AddAttributesFromDefinition(ins);
        ins.GetAttribute("NOME").Data.Set(1, "P12");
        ins.GetAttribute("CODICE").Data.Set(1, "C7");
        var ring = new List<Item> { new Item(10, P(507800, 5027300)), new Item(10, P(507900, 5027300)), new Item(10, P(507900, 5027350)) };
        // Item 38 gives the hatch the value 55, which must come out as the third number of every
        // vertex of the exported ring.
        d.Add(new Entity("HATCH") { Color = 3, Data = { new Item(38, 55.0), new Item(10210, new List<Item> { new Item(70, 1) }), new Item(10, new List<Item> { new Item(10, ring) }) } });
        return d;
    }

    /// <summary>
    /// Single fails the test if a folder is missing or appears twice under the same name.
    /// </summary>
    static XElement Folder(XDocument k, string name) => k.Descendants(Kml + "Folder").Single(f => (string)f.Element(Kml + "name") == name);

    [Fact]
    public void ExportsEveryKindToItsFolderInWgs84()
    {
        string file = Path.Combine(dir, "rilievo.kml");
        Run(NewDrawing(), "GEEXP", "WGS84-UTM32", file);

        Assert.Contains("6 entità esportate", log);
        XDocument k = XDocument.Load(file);
        Assert.Equal("rilievo", (string)k.Descendants(Kml + "Document").Single().Element(Kml + "name"));
        // The point: lon,lat,height, back to 9.1 E 45.4 N.
        string[] c = ((string)Folder(k, "Punti").Descendants(Kml + "coordinates").Single()).Split(',');
        Assert.Equal(9.1, double.Parse(c[0], System.Globalization.CultureInfo.InvariantCulture), 5);
        Assert.Equal(45.4, double.Parse(c[1], System.Globalization.CultureInfo.InvariantCulture), 5);
        // The height is written as given, with no decimals for the whole value 120.
        Assert.Equal("120", c[2]);
        // The red line: its own style, colour aabbggrr.
        XElement line = Folder(k, "Linee").Descendants(Kml + "Placemark").Single();
        Assert.Contains("Layer = STRADE", (string)line.Element(Kml + "description"));
        // KML colours run aabbggrr, so colour 1, red, becomes ff alpha, 00 blue, 00 green, ff red.
        Assert.Equal("ff0000ff", (string)k.Descendants(Kml + "Style").Single(s => (string)s.Attribute("id") == "S_Line_1").Descendants(Kml + "color").Single());
        // Three vertices give three coordinate tuples, split on spaces or line breaks.
        Assert.Equal(3, ((string)Folder(k, "Polilinee LW").Descendants(Kml + "coordinates").Single()).Trim().Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.Equal("Pozzo 3", (string)Folder(k, "Testi").Descendants(Kml + "Placemark").Single().Element(Kml + "name"));
        XElement block = Folder(k, "Blocchi").Descendants(Kml + "Placemark").Single();
        // A block placemark is named after its NOME attribute; the other attribute shows up in the
        // description.
        Assert.Equal("P12", (string)block.Element(Kml + "name"));
        Assert.Contains("Codice = C7", (string)block.Element(Kml + "description"));
        // The hatch: a polygon at its elevation.
        string ringText = (string)Folder(k, "Retini").Descendants(Kml + "outerBoundaryIs").Descendants(Kml + "coordinates").Single();
        Assert.All(ringText.Trim().Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries), v => Assert.EndsWith(",55", v));
    }

    [Fact]
    public void UnknownCoordinateSystemWritesNoFile()
    {
        string file = Path.Combine(dir, "x.kml");
        // GAUSS is not among the system names GEEXP accepts, so the run stops after reporting it.
        Run(NewDrawing(), "GEEXP", "GAUSS", file);

        Assert.Contains("Sistema di coordinate non valido: GAUSS", log);
        Assert.False(File.Exists(file));
    }
}
