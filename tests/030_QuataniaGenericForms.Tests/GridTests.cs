/*
 * Drives a grid control bound to a small table from Ui.Tabella and checks what reaches the
 * records. Each test hosts a CDGridControl in a form from Ui.Finestra, binds the table with
 * setDatiTable, then works through the control's DataGridView1. The tests cover editing a cell,
 * filtering rows and pasting from the clipboard. Records are read back only after Ui.Pump, or
 * after EndEdit and CancelEdit return.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DgvFilterPopup;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Xunit;

public class GridTests
{
    /// <summary>
    /// Fills a fresh DatoMgd through getDato for the LUNGHEZZA field and returns its real part.
    /// </summary>
    static double Lunghezza(IDatiRecord r)
    {
        var d = new DatoMgd();
        r.getDato(Ui.LUNGHEZZA, d);
        return d.reale;
    }

    [Fact]
    public void GridShowsTheTableAndWritesAnEditedCellToItsRecord()
    {
        Ui.Run(() =>
        {
            CDGroup g = Ui.Tabella();
            var changed = new List<DatiTableEventArgs>();
            g.RecordChanged += (s, e) => changed.Add(e);
            var grid = new CDGridControl();
            using (Form f = Ui.Finestra(grid))
            {
                grid.setDatiTable(g, 0);
                DataGridView dgv = grid.DataGridView1;
                Assert.Equal(new[] { "Nome", "Lunghezza", "Pezzi", "record" }, new[] { dgv.Columns[0].HeaderText, dgv.Columns[1].HeaderText, dgv.Columns[2].HeaderText, dgv.Columns[3].Name });
                Assert.False(dgv.Columns["record"].Visible);
                Assert.Equal("B", dgv[0, 1].Value);
                // Numbers are shown with three decimals in the current culture, so the expected
                // text is built with ToString("F3") rather than written out.
                Assert.Equal(20.0.ToString("F3"), dgv[1, 1].Value);
                var rows = new List<IDatiRecord>();
                grid.CDGridControlCurrentRowChanged += (s, e) => rows.Add(e.Record);

                dgv.CurrentCell = dgv[1, 1];
                Assert.True(dgv.BeginEdit(true));
                // Typed with the current culture's decimal separator so the column's parse accepts
                // it.
                dgv.EditingControl.Text = 12.5.ToString();
                Assert.True(dgv.EndEdit());
                Ui.Pump();

                // Grid row 1 shows record B, the one whose value was 20.
                IDatiRecord b = (IDatiRecord)grid.ArrayRows[1];
                Assert.Equal(12.5, Lunghezza(b));
                // Exactly one change event: the accepted edit writes the field once.
                Assert.Single(changed);
                Assert.Same(b, changed[0].Record);
                Assert.Equal(Ui.LUNGHEZZA, changed[0].Dato.tipo);
                Assert.Equal(12.5, changed[0].Dato.reale);
                Assert.Equal(12.5.ToString("F3"), dgv[1, 1].Value);
                Assert.Contains(b, rows);

                // A value the column's type cannot take is refused and the record keeps its value.
                dgv.CurrentCell = dgv[2, 0];
                dgv.BeginEdit(true);
                dgv.EditingControl.Text = "tre";
                // EndEdit returns false because "tre" cannot become the integer PEZZI column
                // needs, and CancelEdit leaves edit mode without keeping the text.
                Assert.False(dgv.EndEdit());
                dgv.CancelEdit();
                var d = new DatoMgd();
                ((IDatiRecord)grid.ArrayRows[0]).getDato(Ui.PEZZI, d);
                Assert.Equal(1, d.intero);
                // A refused value raises no RecordChanged, so the count stays at one.
                Assert.Single(changed);
            }
        });
    }

    [Fact]
    public void ColumnFiltersHideTheRowsTheirValuesReject()
    {
        Ui.Run(() =>
        {
            CDGroup g = Ui.Tabella();
            g.addRiferimento(Ui.Oggetto("C", 30, 3), null);
            var grid = new CDGridControl();
            using (Form f = Ui.Finestra(grid))
            {
                grid.setDatiTable(g, 0);
                // A range filter on Lunghezza from 15 to 30. C, at 30, still shows, so the upper
                // bound is included.
                grid.FilterExpressionList = new List<CFilterExpression> { new CFilterExpression("Lunghezza", "[...]", "15", "30") };
                grid.aggiornaRighe(false, -1);
                DataGridView dgv = grid.DataGridView1;
                Assert.Equal(new object[] { "B", "C" }, new[] { dgv[0, 0].Value, dgv[0, 1].Value });
                // "b" in lower case still hides B, so this comparison ignores case.
                grid.FilterExpressionList.Add(new CFilterExpression("Nome", "<>", "b", ""));
                grid.aggiornaRighe(false, -1);
                Assert.Equal("C", dgv[0, 0].Value);
                // ArrayRows still holds all three records, because filters only hide rows.
                Assert.Equal(3, grid.ArrayRows.Count);
            }
        });
    }

    [Fact]
    public void PasteWritesALineWithFewerValuesThanTheFirst()
    {
        Ui.Run(() =>
        {
            CDGroup g = Ui.Tabella();
            var grid = new CDGridControl();
            using (Form f = Ui.Finestra(grid))
            {
                grid.setDatiTable(g, 0);
                DataGridView dgv = grid.DataGridView1;
                dgv.CurrentCell = dgv[0, 0];
                // The first line has three tab-separated values and the second only one, so row 1
                // gets just its Nome.
                Clipboard.SetText("X\t" + 5.5.ToString() + "\t3\r\nY");
                grid.DataGridView1Incolla(null, null);
                Ui.Pump();

                Assert.Equal(5.5, Lunghezza((IDatiRecord)grid.ArrayRows[0]));
                var d = new DatoMgd();
                ((IDatiRecord)grid.ArrayRows[1]).getDato(Ui.NOME, d);
                Assert.Equal("Y", d.stringa);
                // The Lunghezza of row 1 keeps its earlier 20 because the short line wrote nothing
                // there.
                Assert.Equal(20, Lunghezza((IDatiRecord)grid.ArrayRows[1]));
            }
        });
    }
}
