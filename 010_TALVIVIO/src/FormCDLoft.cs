/*
 * Builds the CDLOFT options dialog in code and holds the caller's layer dictionary by reference.
 * The layer list is enabled only while the filter box is checked. OK checks that the filter has at
 * least one layer, then sets every dictionary entry to its current check state before closing. The
 * caller reads ruled, normal option and filter through the getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace TALVIVIO
{
    /// <summary>
    /// CDLOFT options: ruled surfaces, the loft's normal option (as the CAD program numbers it: 0 none, 1 first section,
    /// 2 last section, 3 both ends, 4 all sections, 5 draft angles) and, when the layer filter is on, the layers whose
    /// sections are lofted one solid each. On OK the layers checked are written back into the caller's dictionary.
    /// </summary>
    public class FormCDLoft : Form
    {
        private readonly SortedDictionary<string, bool> layers;
        private CheckBox cb_ruled;
        private ComboBox cb_normal;
        private CheckBox cb_filtroLayer;
        private CheckedListBox clb_layer;
        private Button b_OK;
        private Button b_annulla;

        public FormCDLoft(IDizionarioMgd diz, SortedDictionary<string, bool> layerCheckList)
        {
            layers = layerCheckList;
            Name = "FormCDLoft";
            Text = diz.TrMsg("Loft da sezioni");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(330, 380);

            cb_ruled = new CheckBox { Name = "cb_ruled", Text = diz.TrMsg("Superfici rigate"), Location = new Point(12, 12), AutoSize = true };
            var l_normal = new Label { Text = diz.TrMsg("Normale alle sezioni:"), Location = new Point(12, 44), AutoSize = true };
            cb_normal = new ComboBox { Name = "cb_normal", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 64), Width = 306 };
            // Item order must follow the CAD program's numbering, because GetNormal returns the
            // index as is.
            cb_normal.Items.AddRange(new object[] { diz.TrMsg("Nessuna"), diz.TrMsg("Prima sezione"), diz.TrMsg("Ultima sezione"),
                diz.TrMsg("Prima e ultima sezione"), diz.TrMsg("Tutte le sezioni"), diz.TrMsg("Angoli di sformo") });
            cb_normal.SelectedIndex = 0;
            cb_filtroLayer = new CheckBox { Name = "cb_filtroLayer", Text = diz.TrMsg("Un solido per ogni layer selezionato"), Location = new Point(12, 98), AutoSize = true };
            clb_layer = new CheckedListBox { Name = "clb_layer", Location = new Point(12, 122), Size = new Size(306, 210), CheckOnClick = true, Enabled = false };
            // SortedDictionary gives the list alphabetical order, each item checked as its value
            // says.
            foreach (var pair in layers) clb_layer.Items.Add(pair.Key, pair.Value);
            cb_filtroLayer.CheckedChanged += (s, e) => clb_layer.Enabled = cb_filtroLayer.Checked;
            // b_OK has no DialogResult so that a failed check can return and keep the dialog open.
            b_OK = new Button { Name = "b_OK", Text = "OK", Location = new Point(162, 344), Size = new Size(75, 25) };
            b_annulla = new Button { Name = "b_annulla", Text = diz.TrMsg("Annulla"), Location = new Point(243, 344), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            b_OK.Click += (s, e) =>
            {
                if (cb_filtroLayer.Checked && clb_layer.CheckedItems.Count == 0)
                {
                    MessageBox.Show(this, diz.TrMsg("Selezionare almeno un layer!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Keys are copied with ToList because assigning values while enumerating Keys
                // would invalidate the enumeration; unchecked layers become false.
                foreach (string key in layers.Keys.ToList())
                    layers[key] = clb_layer.CheckedItems.Contains(key);
                DialogResult = DialogResult.OK;
            };
            AcceptButton = b_OK;
            CancelButton = b_annulla;
            Controls.AddRange(new Control[] { cb_ruled, l_normal, cb_normal, cb_filtroLayer, clb_layer, b_OK, b_annulla });
        }

        public bool GetRuled() => cb_ruled.Checked;

        public int GetNormal() => cb_normal.SelectedIndex;

        public bool FiltroLayer() => cb_filtroLayer.Checked;
    }
}
