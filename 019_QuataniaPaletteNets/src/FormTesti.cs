using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    /// <summary>The label settings of a network type (height, position, colour, offset, coordinates); on OK they are set in the NetSettings (the caller writes them).</summary>
    public class FormTesti : Form
    {
        private readonly TranslationManager diz;
        private readonly NetSettings ns;
        private readonly TextBox tb_altezza = new TextBox { Name = "tb_altezza", TextAlign = HorizontalAlignment.Right };
        private readonly ComboBox cb_posizione = new ComboBox { Name = "cb_posizione", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button b_colore = new Button { Name = "b_colore", FlatStyle = FlatStyle.Flat };
        private readonly TextBox tb_offset = new TextBox { Name = "tb_offset", TextAlign = HorizontalAlignment.Right };
        private readonly CheckBox ck_coordinate = new CheckBox { Name = "ck_coordinate", Text = "Disegna le coordinate dei nodi", AutoSize = true };
        private readonly Button b_ok = new Button { Name = "b_ok", Text = "OK", FlatStyle = FlatStyle.Flat };
        private readonly Button b_cancel = new Button { Name = "b_cancel", Text = "Annulla", FlatStyle = FlatStyle.Flat, DialogResult = DialogResult.Cancel };

        public FormTesti(TranslationManager _diz, NetSettings _ns)
        {
            diz = _diz;
            ns = _ns;
            Name = "FormTesti";
            Text = diz.TrMsg("Impostazioni testi");
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = ShowIcon = false;
            BackColor = CDPaletteCommand.BgColor3;
            ForeColor = CDPaletteCommand.FgColor;
            b_ok.BackColor = b_cancel.BackColor = CDPaletteCommand.BtColor;
            cb_posizione.Items.AddRange(new object[] { diz.TrMsg("Sopra"), diz.TrMsg("Sotto") });

            int y = 8;
            foreach (var (label, control) in new (string, Control)[] { ("Altezza testo [m]", tb_altezza), ("Posizione", cb_posizione), ("Colore", b_colore), ("Distanza dal ramo [m]", tb_offset), ("", ck_coordinate) })
            {
                if (label != "") Controls.Add(new Label { Text = label, Location = new Point(8, y + 3), AutoSize = true });
                control.Location = new Point(label != "" ? 170 : 8, y);
                control.Width = label != "" ? 90 : 250;
                Controls.Add(control);
                y += 28;
            }
            b_ok.Location = new Point(104, y + 6);
            b_cancel.Location = new Point(185, y + 6);
            Controls.AddRange(new Control[] { b_ok, b_cancel });
            ClientSize = new Size(268, y + 38);
            AcceptButton = b_ok;
            CancelButton = b_cancel;

            tb_altezza.Text = ns.TXT_HText.ToString();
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
            TranslateForm.Translate(Controls, diz);
        }

        private void B_ok_Click(object sender, EventArgs e)
        {
            // Parsed with the current culture, as the boxes were filled.
            if (!double.TryParse(tb_altezza.Text, out double h) || !double.TryParse(tb_offset.Text, out double offset))
            {
                MessageBox.Show(null, diz.TrMsg("Inserire valori validi!"), Text);
                return;
            }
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
