/*
 * Shows design objects in a CDDictionaryControl on a real form through Ui.Run on an STA thread and
 * edits the grid as a user would: select a cell, begin an edit, type, end the edit. After each
 * edit Ui.Pump lets the work posted to the window run before the object's data and its DatoChanged
 * events are checked. The first test covers formatting and input that does not parse; the second
 * covers a text field whose button asks the caller for a new value through CDButtonClick.
 */
using System.Windows.Forms;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Xunit;

public class DictionaryTests
{
    [Fact]
    public void DictionaryShowsTheFieldsAndWritesAnEditedValueBack()
    {
        Ui.Run(() =>
        {
            CDObjectMgd o = Ui.Oggetto("A", 10, 1);
            var cambiati = new System.Collections.Generic.List<DatoMgd>();
            // Records every change the object reports, so a refused edit can be shown to raise
            // none.
            o.DatoChanged += (s, e) => cambiati.Add(e.Dato);
            var dict = new CDDictionaryControl();
            using (Form f = Ui.Finestra(dict))
            {
                Assert.Equal(1, dict.setDictionaryData(o, 0));
                var grid = (DataGridView)dict.Controls[0];
                // One row per declared field (name, length, count), with the label in column 0 and
                // the value in column 1.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new object[] { "Nome", "A" }, new[] { grid[0, 0].Value, grid[1, 0].Value });
                // Reals are shown with three decimals in the current culture, so 10 reads as
                // 10.000 where the decimal sign is a point.
                Assert.Equal(10.0.ToString("F3"), grid[1, 1].Value);
                Assert.True(grid[0, 1].ReadOnly);

                grid.CurrentCell = grid[1, 1];
                Assert.True(grid.BeginEdit(true));
                // 7.25 is typed in the current culture, so the grid parses it back with the same
                // decimal sign.
                grid.EditingControl.Text = 7.25.ToString();
                grid.EndEdit();
                // Runs the work the edit posted to the window before the object is read.
                Ui.Pump();
                var d = new DatoMgd();
                o.getDato(Ui.LUNGHEZZA, d);
                Assert.Equal(7.25, d.reale);
                Assert.Single(cambiati);
                Assert.Equal(Ui.LUNGHEZZA, cambiati[0].tipo);
                Assert.Equal(7.25.ToString("F3"), grid[1, 1].Value);

                // Text that is not a whole number is not written to the count.
                grid.CurrentCell = grid[1, 2];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "due";
                grid.EndEdit();
                Ui.Pump();
                o.getDato(Ui.PEZZI, d);
                // The count keeps 1, and the change list still holds only the length edit.
                Assert.Equal(1, d.intero);
                Assert.Single(cambiati);
            }
        });
    }

    /// <summary>An object whose name is edited in a text cell with a button.</summary>
    class ConBottone : CDObjectMgd
    {
        public ConBottone() : base(5000, 1505, "tratto")
        {
            addCodice(Ui.NOME, "Nome", DatoMgd.tipi.STRINGA);
            setDato(new DatoMgd(Ui.NOME) { stringa = "A" });
        }

        public override int getDato(int tipo_dato, DatoMgd datoMgd)
        {
            // Every result carries TIPO_COSTO_AUXOUT_TEXT besides what the base returns; with it
            // the dictionary gives the name a text cell with a button, as the second test checks.
            return base.getDato(tipo_dato, datoMgd) | (int)DatoMgd.RES.TIPO_COSTO_AUXOUT_TEXT;
        }
    }

    [Fact]
    public void TheButtonOfATextFieldAsksTheCallerForTheValue()
    {
        Ui.Run(() =>
        {
            var o = new ConBottone();
            var dict = new CDDictionaryControl();
            var chiesti = new System.Collections.Generic.List<string>();
            // The handler sees the current value A and replaces it; the editor must show the
            // replacement before the edit ends.
            dict.CDButtonClick += (s, e) => { chiesti.Add(e.Dato.stringa); e.Dato.stringa = "scelto"; };
            using (Form f = Ui.Finestra(dict))
            {
                dict.setDictionaryData(o, 0);
                var grid = (DataGridView)dict.Controls[0];
                Assert.IsType<DataGridViewCDTextButtonCell>(grid[1, 0]);
                grid.CurrentCell = grid[1, 0];
                Assert.True(grid.BeginEdit(true));
                var editor = (DataGridViewCDTextButtonEditingControl)grid.EditingControl;
                foreach (Control c in editor.Controls)
                    if (c is Button b)
                        b.PerformClick();
                Assert.Equal(new[] { "A" }, chiesti);
                Assert.Equal("scelto", editor.Value);
                grid.EndEdit();
                // Ending the edit and pumping writes the chosen text back to the object's name.
                Ui.Pump();
                var d = new DatoMgd();
                o.getDato(Ui.NOME, d);
                Assert.Equal("scelto", d.stringa);
            }
        });
    }
}
