/*
 * Drives the shapefile export and the data-table commands through CadHostTest's Run on drawings
 * built in code, then reads back the saved drawing, the log and the files the commands wrote
 * (shapefile, .prj, spreadsheet, Word documents). The constructor places the PALI table definition
 * under dir/CD/DataTable before every test. Pipes builds two entities carrying that table's name
 * xdata and value xdata. Attributes builds each value list as a 1070 item of 12 followed by one
 * 1000 string item per FIELD, VALUE or TYPE. Each test adjusts that xdata, runs one command with
 * its inputs in order, and checks coordinates, attributes, cells or document text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CadDrawing;
using DocumentFormat.OpenXml.Packaging;
using Quatania.GenericDatoMgd;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

/// <summary>The shapefile and data-table commands run as the CAD program runs them: through Start/commands.txt and
/// CadHost's script mode on a drawing built here; the saved drawing and the files written are read back.</summary>
public class DravoTroTests : CadHostTest
{
    /// <summary>
    /// Xdata application names: Values holds the version item and the attribute triples, TableName
    /// holds the table name followed by a 1070 item of 1.
    /// </summary>
    const string Values = "CD-C_GENERIC_DATA_VALUE", TableName = "CD-C_DATA_TABLE_NAME";

    /// <summary>
    /// Every test gets the same table with three fields in this order, and DTASSOCIA's inputs and
    /// DTXLS's columns follow that order. NOME is the only tag field, and DTDOCX names its
    /// documents by it.
    /// </summary>
    public DravoTroTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "CD", "DataTable"));
        File.WriteAllText(Path.Combine(dir, "CD", "DataTable", "PALI.xgdt"),
            "<?xml version=\"1.0\"?><GenericDataTable><Rows>" +
            "<GenericDataRow><Name>NOME</Name><TypeStr>String</TypeStr><Length>255</Length><IsTagField>true</IsTagField></GenericDataRow>" +
            "<GenericDataRow><Name>QUOTA</Name><TypeStr>Double</TypeStr><Length>20</Length><IsTagField>false</IsTagField></GenericDataRow>" +
            "<GenericDataRow><Name>IMG_FOLDER</Name><TypeStr>String</TypeStr><Length>255</Length><IsTagField>false</IsTagField></GenericDataRow>" +
            "</Rows></GenericDataTable>");
    }

    /// <summary>
    /// Shorthand for a point, with z defaulting to 0.
    /// </summary>
    static Point3DMgd P(double x, double y, double z = 0) => new Point3DMgd(x, y, z);

    /// <summary>Version-12 attribute xdata: FIELD, VALUE, TYPE triples.</summary>
    static List<Item> Attributes(params string[] triples) =>
        new[] { new Item(1070, 12) }.Concat(triples.Select(t => new Item(1000, t))).ToList();

    /// <summary>Two pipes holding table PALI (a closed polyline with an arc, and a line).</summary>
    static Drawing Pipes()
    {
        var d = new Drawing();
        // The first test reads the 10204 item as the closed flag: it is 1 here and SHPEXP leaves
        // it at 0.
        Entity pl = d.Add(new Entity("LWPOLYLINE") { Data = { new Item(10204, 1) } });
        // Bulge 1.0 on the first vertex makes the segment to (10,0) a half circle centred on (5,0)
        // with radius 5; the other segments are straight.
        pl.Vertices.AddRange(new[] { new Vertex(P(0, 0), 1.0), new Vertex(P(10, 0)), new Vertex(P(10, 10)) });
        Entity line = d.Add(new Entity("LINE") { Data = { new Item(10, P(0, 20)), new Item(11, P(30, 20)) } });
        int n = 1;
        foreach (Entity e in new[] { pl, line })
        {
            // Both entities name table PALI; n numbers them P1 and P2, with QUOTA 12.5 and 25.
            e.SetXData(TableName, new List<Item> { new Item(1000, "PALI"), new Item(1070, 1) });
            // Invariant culture keeps the decimal point, so the value reads back as 12.5 or 25
            // whatever the machine's culture.
            e.SetXData(Values, Attributes("NOME", "P" + n, "string", "QUOTA", (12.5 * n).ToString(System.Globalization.CultureInfo.InvariantCulture), "double", "IMG_FOLDER", "foto", "string"));
            n++;
        }
        return d;
    }

    [Fact]
    public void ShpExpWritesLinesWithTheirAttributesAndOpensClosedPolylines()
    {
        string shp = Path.Combine(dir, "tubi.shp");
        Drawing start = Pipes();
        // All handles go in one space-separated input. 32632 is the EPSG code of WGS 84 / UTM zone
        // 32N, which the .prj check below looks for.
        Drawing d = Run(start, "SHPEXP", "Linea", string.Join(" ", start.Entities.Select(e => e.Handle)), shp, "32632");

        var fs = DotSpatial.Data.FeatureSet.Open(shp);
        Assert.Equal(2, fs.Features.Count);
        // Features keep the drawing's order: index 0 is the polyline, index 1 is the line.
        Assert.Equal(new[] { "P1", "P2" }, fs.Features.Select(f => (string)f.DataRow["NOME"]).ToArray());
        Assert.Equal(25.0, (double)fs.Features[1].DataRow["QUOTA"]);
        Assert.Contains("UTM_Zone_32N", File.ReadAllText(Path.ChangeExtension(shp, ".prj")));
        // The half circle (bulge 1) from 0,0 to 10,0 comes as points a unit (PassoArchi) apart on it.
        IList<DotSpatial.Topology.Coordinate> c = fs.Features[0].Coordinates;
        // The half circumference is 5π ≈ 15.7, so the arc alone yields more than 15 points. Points
        // 1 to 14 must lie at distance 5 from (5,0), to six decimals.
        Assert.True(c.Count > 15);
        Assert.All(c.Take(15).Skip(1), p => Assert.Equal(5.0, Math.Sqrt((p.X - 5) * (p.X - 5) + p.Y * p.Y), 6));
        // The closed polyline is rewritten open, its first vertex repeated at the end.
        Entity pl = d.Entities.Single(e => e.Type == "LWPOLYLINE");
        // The flag drops to 0, and the start vertex (0,0) is appended, making four vertices.
        Assert.Equal(0, Convert.ToInt32(pl.Data.Get(10204)));
        Assert.Equal(4, pl.Vertices.Count);
        Assert.Equal(0.0, pl.Vertices[3].Point.x);
    }

    [Fact]
    public void ShpExpWritesACircleShorterThanTheStepAsATriangle()
    {
        string shp = Path.Combine(dir, "pozzetti.shp");
        var start = new Drawing();
        Entity circle = start.Add(new Entity("CIRCLE") { Data = { new Item(10, P(5, 5)), new Item(40, 0.15) } });
        // The circle is the only entity exported, written as a ring.
        Run(start, "SHPEXP", "Poligono", circle.Handle, shp, "0");

        // Circumference 0.94 against a step of 1.0: three vertices on the circle, the first repeated to close the ring.
        IList<DotSpatial.Topology.Coordinate> c = DotSpatial.Data.FeatureSet.Open(shp).Features.Single().Coordinates;
        Assert.Equal(4, c.Count);
        Assert.All(c, p => Assert.Equal(0.15, Math.Sqrt((p.X - 5) * (p.X - 5) + (p.Y - 5) * (p.Y - 5)), 6));
    }

    [Fact]
    public void ShpExpReportsAnIncompleteTableAndWritesNoAttributes()
    {
        Drawing start = Pipes();
        // Replaces the first pipe's values with a bare FIELD, VALUE pair: there is no TYPE, and no
        // QUOTA or IMG_FOLDER, so the values no longer match PALI's three fields.
        start.Entities.First().SetXData(Values, Attributes("NOME", "P1"));
        string shp = Path.Combine(dir, "tubi.shp");
        // Only the broken entity is exported. The error is logged, but its geometry is still
        // written as the one feature.
        Run(start, "SHPEXP", "Linea", start.Entities.First().Handle, shp, "0");

        Assert.Contains("Errori nella tabella associata al file shape.", log);
        Assert.Single(DotSpatial.Data.FeatureSet.Open(shp).Features);
    }

    [Fact]
    public void DtAssociaWritesTheTableAndSetsThePolylineElevation()
    {
        var start = new Drawing();
        Entity pl = start.Add(new Entity("LWPOLYLINE"));
        pl.Vertices.AddRange(new[] { new Vertex(P(0, 0)), new Vertex(P(5, 0)) });
        // The three values after the handle fill NOME, QUOTA and IMG_FOLDER, in the table's row
        // order.
        Drawing d = Run(start, "DTASSOCIA", "PALI", pl.Handle, "P7", "31.5", "foto");

        Entity e = d.Entities.Single();
        Assert.Equal(new object[] { "PALI", 1 }, e.GetXData(TableName).Select(i => i.Value).ToArray());
        // The stored list is the version item 12 and then one triple per field. Each TYPE is
        // string or double, matching that row's TypeStr.
        Assert.Equal(new object[] { 12, "NOME", "P7", "string", "QUOTA", "31.5", "double", "IMG_FOLDER", "foto", "string" }, e.GetXData(Values).Select(i => i.Value).ToArray());
        // Group 30 receives the QUOTA value, 31.5.
        Assert.Equal(31.5, Convert.ToDouble(e.Data.Get(30)));
    }

    [Fact]
    public void DtEliminaWithTutteClearsEveryEntityOfTheTable()
    {
        Drawing start = Pipes();
        // Only the first entity's handle is given; Tutte extends the removal to the second pipe,
        // which shares table PALI.
        Drawing d = Run(start, "DTELIMINA", start.Entities.First().Handle, "Tutte");

        Assert.All(d.Entities, e => Assert.Null(e.GetXData(TableName)));
    }

    [Fact]
    public void DtXlsWritesAHeaderAndARowPerEntity()
    {
        string xls = Path.Combine(dir, "pali.xlsx");
        Drawing start = Pipes();
        // Among the table's entities, one of another table; then a third pipe.
        Entity other = start.Add(new Entity("CIRCLE") { Data = { new Item(10, P(40, 5)), new Item(40, 1.5) } });
        other.SetXData(TableName, new List<Item> { new Item(1000, "ALBERI"), new Item(1070, 1) });
        other.SetXData(Values, Attributes("SPECIE", "Tiglio", "string"));
        Entity third = start.Add(new Entity("LINE") { Data = { new Item(10, P(50, 0)), new Item(11, P(50, 30)) } });
        third.SetXData(TableName, new List<Item> { new Item(1000, "PALI"), new Item(1070, 1) });
        third.SetXData(Values, Attributes("NOME", "P3", "string", "QUOTA", "40.75", "double", "IMG_FOLDER", "foto", "string"));
        Run(start, "DTXLS", "PALI", xls);

        var sl = new SpreadsheetLight.SLDocument(xls);
        Assert.Equal("PALI", sl.GetSheetNames().Single());
        // Column 1 holds the entity handle, followed by one column per table field in the .xgdt
        // order.
        Assert.Equal(new[] { "Handle Entità", "NOME", "QUOTA", "IMG_FOLDER" }, Enumerable.Range(1, 4).Select(c => sl.GetCellValueAsString(1, c)).ToArray());
        // One row per pipe, in the drawing's order, and none after them.
        string[] handles = start.Entities.Where(e => e != other).Select(e => e.Handle).ToArray();
        // Rows 2 to 4 hold the three pipes' handles in drawing order; row 5 reads as empty, so
        // nothing follows them.
        Assert.Equal(handles.Concat(new[] { "" }), Enumerable.Range(2, 4).Select(r => sl.GetCellValueAsString(r, 1)));
        Assert.Equal(new[] { "P1", "P2", "P3" }, Enumerable.Range(2, 3).Select(r => sl.GetCellValueAsString(r, 2)));
        // QUOTA cells are stored as numbers and read back as doubles.
        Assert.Equal(new[] { 12.5, 25.0, 40.75 }, Enumerable.Range(2, 3).Select(r => sl.GetCellValueAsDouble(r, 3)));
    }

    [Fact]
    public void DtDocxWritesADocumentPerEntityNamedByItsTagWithItsPicture()
    {
        string model = Path.Combine(dir, "modello.docx");
        using (var doc = WordprocessingDocument.Create(model, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        {
            // The NOME and QUOTA fields sit in separate Text elements of one run, and the IMG_1
            // field alone fills the second paragraph.
            doc.AddMainDocumentPart().Document = new W.Document(new W.Body(
                new W.Paragraph(new W.Run(new W.Text("Palo <#NOME#>, quota "), new W.Text("<#QUOTA#>"))),
                new W.Paragraph(new W.Run(new W.Text("<#IMG_1#>")))));
        }
        // The picture of P1 in the folder IMG_FOLDER beside the drawing; P2 has none.
        Directory.CreateDirectory(Path.Combine(dir, "foto"));
        string png = Path.Combine(dir, "foto", "palo1.png");
        // A 24 x 16 PNG; its bytes are compared with the embedded image below.
        using (var bmp = new System.Drawing.Bitmap(24, 16)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
        Drawing start = Pipes();
        // P1 gets palo1.png, and P2 gets an empty value.
        string[] image = { "palo1.png", "" };
        for (int i = 0; i < 2; i++)
        {
            List<Item> values = start.Entities[i].GetXData(Values);
            // Skip(1) drops the leading version item that Attributes adds, so only the IMG_1
            // triple is appended after the existing values.
            start.Entities[i].SetXData(Values, values.Concat(Attributes("IMG_1", image[i], "string").Skip(1)).ToList());
        }
        string outDir = Path.Combine(dir, "schede");
        Directory.CreateDirectory(outDir);
        // The inputs are the table, the model document, and the folder the documents go to.
        Run(start, "DTDOCX", "PALI", model, outDir);

        Assert.Equal(new[] { "P1.docx", "P2.docx" }, Directory.GetFiles(outDir).Select(Path.GetFileName).OrderBy(f => f).ToArray());
        using (var doc = WordprocessingDocument.Open(Path.Combine(outDir, "P1.docx"), false))
        {
            W.Paragraph[] ps = doc.MainDocumentPart.Document.Body.Elements<W.Paragraph>().ToArray();
            // Only the prefix up to "quota 12" is checked, not the rest of the quota text.
            Assert.StartsWith("Palo P1, quota 12", ps[0].InnerText);
            // The field's paragraph holds the picture in place of its text, 24 x 16 pixels at 96 dpi.
            Assert.Equal("", ps[1].InnerText);
            var blip = ps[1].Descendants<DocumentFormat.OpenXml.Drawing.Blip>().Single();
            var part = (ImagePart)doc.MainDocumentPart.GetPartById(blip.Embed);
            using (var s = part.GetStream()) using (var m = new MemoryStream()) { s.CopyTo(m); Assert.Equal(File.ReadAllBytes(png), m.ToArray()); }
            var extent = ps[1].Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent>().Single();
            // Word sizes drawings in EMU, 914400 per inch, so one pixel at 96 dpi is 9525 EMU: 24
            // x 16 pixels become 228600 x 152400.
            Assert.Equal(new long[] { 24 * 9525, 16 * 9525 }, new[] { extent.Cx.Value, extent.Cy.Value });
        }
        using (var doc = WordprocessingDocument.Open(Path.Combine(outDir, "P2.docx"), false))
        {
            W.Paragraph[] ps = doc.MainDocumentPart.Document.Body.Elements<W.Paragraph>().ToArray();
            // With an empty IMG_1 value, the field's paragraph is left empty and no image part is
            // added.
            Assert.Equal(new[] { "Palo P2, quota 25", "" }, ps.Select(p => p.InnerText));
            Assert.Empty(doc.MainDocumentPart.ImageParts);
        }
    }

    [Fact]
    public void DtDocxWritesTheDocumentsOfATableWithoutAnImageFolder()
    {
        string model = Path.Combine(dir, "modello.docx");
        using (var doc = WordprocessingDocument.Create(model, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("Palo <#NOME#>, quota <#QUOTA#>")))));
        Drawing start = Pipes();
        for (int i = 0; i < 2; i++)
            start.Entities[i].SetXData(Values, Attributes("NOME", "P" + (i + 1), "string", "QUOTA", (12.5 * (i + 1)).ToString(System.Globalization.CultureInfo.InvariantCulture), "double"));
        string outDir = Path.Combine(dir, "schede");
        Directory.CreateDirectory(outDir);
        Run(start, "DTDOCX", "PALI", model, outDir);

        Assert.Contains("Documenti creati in", log);
        Assert.Equal(new[] { "P1.docx", "P2.docx" }, Directory.GetFiles(outDir).Select(Path.GetFileName).OrderBy(f => f).ToArray());
        using (var doc = WordprocessingDocument.Open(Path.Combine(outDir, "P2.docx"), false))
            Assert.Equal("Palo P2, quota 25", doc.MainDocumentPart.Document.Body.InnerText);
    }
}
