/*
 * Fills a CDGridControl with Ui's two-record table, calls its export handler directly and reads
 * the workbook it writes back twice: with SpreadsheetLight for the values and with the Open XML
 * SDK for the cell styles. The export shows a message box after writing the file, so a timer
 * closes it and keeps its text for the check.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Quatania.GenericForms;
using SpreadsheetLight;
using Xunit;
using X = DocumentFormat.OpenXml.Spreadsheet;

public class ExportTests
{
    [Fact]
    public void ExportWritesTheGridToAWorkbook()
    {
        string file = Path.Combine(Path.GetTempPath(), "CdGenericExport.xlsx");
        // Deleting first means the later reads can only pass on a file written by this run.
        File.Delete(file);
        var dialogs = new System.Collections.Generic.List<string>();
        Ui.Run(() =>
        {
            var grid = new CDGridControl();
            using (Form f = Ui.Finestra(grid))
            {
                grid.setDatiTable(Ui.Tabella(), 0);
                // The workbook is then opened through the shell; Mono 6.8's shell execute runs the
                // document itself and fails, and the grid shows the error's message in a message box, closed here.
                var t = new Timer { Interval = 200 };
                // The export call blocks while its message box is open; the box's own message loop
                // keeps this 200 ms timer firing, and it closes every form except the test's
                // window.
                t.Tick += (s, e) =>
                {
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(d => d != f).ToList())
                    {
                        // msgbox_text is a private field of the message box form; ?. and as give
                        // null for a form without it.
                        dialogs.Add(d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(d) as string);
                        d.Close();
                    }
                };
                t.Start();
                grid.DataGridView1EsportaInExcel(null, EventArgs.Empty);
                t.Stop();
            }
        });
        Assert.Equal("Access denied", Assert.Single(dialogs));

        var sl = new SLDocument(file);
        Assert.Equal(new[] { "Nome", "Lunghezza", "Pezzi" }, Enumerable.Range(1, 3).Select(c => sl.GetCellValueAsString(1, c)));
        // A header row plus one row per record: the end row is 3.
        Assert.Equal(3, sl.GetWorksheetStatistics().EndRowIndex);
        Assert.Equal("B", sl.GetCellValueAsString(3, 1));
        Assert.Equal(20, sl.GetCellValueAsDouble(3, 2));
        Assert.Equal(2, sl.GetCellValueAsDouble(3, 3));

        // Headers bold on yellow, lengths with three decimals, counts whole, thin borders.
        using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file, false))
        {
            var ss = doc.WorkbookPart.WorkbookStylesPart.Stylesheet;
            var cells = doc.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<X.Cell>().ToDictionary(c => c.CellReference.Value);
            // A cell's StyleIndex picks its entry in CellFormats, which holds the ids of its font,
            // fill, border and number format.
            X.CellFormat Xf(string r) => ss.CellFormats.Elements<X.CellFormat>().ElementAt((int)cells[r].StyleIndex.Value);
            // Single finds the custom format listed under the cell's id and fails if it is missing
            // or listed twice.
            string Fmt(string r) => ss.NumberingFormats.Elements<X.NumberingFormat>().Single(n => n.NumberFormatId.Value == Xf(r).NumberFormatId.Value).FormatCode;
            Assert.NotNull(ss.Fonts.Elements<X.Font>().ElementAt((int)Xf("A1").FontId.Value).GetFirstChild<X.Bold>());
            // ARGB FFFFFF00: opaque yellow.
            Assert.Equal("FFFFFF00", ss.Fills.Elements<X.Fill>().ElementAt((int)Xf("A1").FillId.Value).PatternFill.ForegroundColor.Rgb.Value);
            Assert.Equal("0.000", Fmt("B2"));
            Assert.Equal("0", Fmt("C2"));
            Assert.Equal(X.BorderStyleValues.Thin, ss.Borders.Elements<X.Border>().ElementAt((int)Xf("B2").BorderId.Value).TopBorder.Style.Value);
        }
    }
}
