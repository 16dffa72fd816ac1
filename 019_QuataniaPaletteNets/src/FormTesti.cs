/*
 * Edits the label settings of a network type in the shared row layout. It writes nothing to disk;
 * on OK it only updates the NetSettings passed in. Height and offset are free text that must both
 * parse as numbers. Otherwise a message keeps the dialog open and no field of the settings is
 * changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    /// <summary>The label settings of a network type (height, position, colour, offset, coordinates); on OK they are set in the NetSettings (the caller writes them).</summary>
    public class FormTesti : FormImpostazioni
    {
        private readonly NetSettings ns;
        private readonly TextBox tb_altezza = new TextBox { Name = "tb_altezza", TextAlign = HorizontalAlignment.Right };
        private readonly ComboBox cb_posizione = new ComboBox { Name = "cb_posizione", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button b_colore = new Button { Name = "b_colore", FlatStyle = FlatStyle.Flat };
        private readonly TextBox tb_offset = new TextBox { Name = "tb_offset", TextAlign = HorizontalAlignment.Right };
        private readonly CheckBox ck_coordinate = new CheckBox { Name = "ck_coordinate", Text = "Disegna le coordinate dei nodi", AutoSize = true };

        public FormTesti(TranslationManager _diz, NetSettings _ns) : base(_diz, "FormTesti", "Impostazioni testi")
        {
            ns = _ns;
            // Index 0 is above and index 1 is below, matching the mapping used both when loading
            // and on OK.
            cb_posizione.Items.AddRange(new object[] { diz.TrMsg("Sopra"), diz.TrMsg("Sotto") });
            Righe(("Altezza testo [m]", tb_altezza), ("Posizione", cb_posizione), ("Colore", b_colore), ("Distanza dal ramo [m]", tb_offset), ("", ck_coordinate));

            tb_altezza.Text = ns.TXT_HText.ToString();
            // Any stored position other than DOWN shows as above and is saved as UP on OK.
            cb_posizione.SelectedIndex = ns.TXT_position == NetSettings.TEXT_POSITION.DOWN ? 1 : 0;
            b_colore.BackColor = Color.FromArgb(ns.TXT_Color);
            tb_offset.Text = ns.TXT_Offset.ToString();
            ck_coordinate.Checked = ns.TXT_DrawCoordinates;
            b_colore.Click += (s, e) =>
            {
                using (ColorDialog cd = new ColorDialog { Color = b_colore.BackColor })
                    if (cd.ShowDialog() == DialogResult.OK) b_colore.BackColor = cd.Color;
            };
            b_ok.Click += B_ok_Click;
        }

        private void B_ok_Click(object sender, EventArgs e)
        {
            // Parsed with the current culture, as the boxes were filled.
            if (!double.TryParse(tb_altezza.Text, out double h) || !double.TryParse(tb_offset.Text, out double offset))
            {
                MessageBox.Show(null, diz.TrMsg("Inserire valori validi!"), Text);
                return;
            }
            // Fields are assigned only after both numbers have parsed, so a refused OK leaves ns
            // exactly as it was.
            ns.TXT_HText = h;
            ns.TXT_position = cb_posizione.SelectedIndex == 1 ? NetSettings.TEXT_POSITION.DOWN : NetSettings.TEXT_POSITION.UP;
            ns.TXT_Color = b_colore.BackColor.ToArgb();
            ns.TXT_Offset = offset;
            ns.TXT_DrawCoordinates = ck_coordinate.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
