/*
 * Two settings dialogs share one layout. FormImpostazioni is a fixed-size form in the palette
 * colours with an OK button and an Annulla button that cancels, and its Righe stacks label and
 * control rows 28 pixels apart with the two buttons beneath. FormGeneralSettings builds its four
 * rows through Righe, then fills the controls from the GeneralSettings it was given, clamping the
 * numbers to the controls' ranges. Its OK handler copies the controls back into that same object,
 * writes it as XML to path and closes with OK. Annulla closes without touching the object or the
 * file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    /// <summary>The palette's general settings (decimals, level shown, quick edit, arc chords); on OK they are set and written to path.</summary>
    public class FormGeneralSettings : FormImpostazioni
    {
        private readonly GeneralSettings gs;
        private readonly string path;
        /// <summary>
        /// The 0..6 range is repeated in the clamp when the dialog is filled, because a
        /// NumericUpDown throws when Value is set outside Minimum..Maximum.
        /// </summary>
        private readonly NumericUpDown nud_numDec = new NumericUpDown { Name = "nud_numDec", Minimum = 0, Maximum = 6 };
        private readonly ComboBox cb_tipoQuota = new ComboBox { Name = "cb_tipoQuota", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox ck_quickEdit = new CheckBox { Name = "ck_quickEdit", Text = "Modifica rapida", AutoSize = true };
        private readonly NumericUpDown nud_numDivArchi = new NumericUpDown { Name = "nud_numDivArchi", Minimum = 1, Maximum = 1000 };

        public FormGeneralSettings(TranslationManager _diz, GeneralSettings _gs, string _path) : base(_diz, "FormGeneralSettings", "Impostazioni generali")
        {
            gs = _gs;
            path = _path;
            // Index 0 is the top and index 1 the bottom elevation. This order must match the
            // SelectedIndex chosen below and the index stored on OK.
            cb_tipoQuota.Items.AddRange(new object[] { diz.TrMsg("Testa"), diz.TrMsg("Fondo") });
            Righe(("Numero decimali", nud_numDec), ("Quota dei nodi", cb_tipoQuota), ("", ck_quickEdit), ("Suddivisioni degli archi", nud_numDivArchi));

            // The value is clamped because a stored value may lie outside the control's range,
            // where setting Value throws. For example, a stored 9 shows as 6 and is saved as 6 on
            // OK.
            nud_numDec.Value = Math.Max(0, Math.Min(6, gs.NumDec));
            // Any stored value other than FONDO selects the first entry, so an unknown value is
            // written back as index 0 on OK.
            cb_tipoQuota.SelectedIndex = gs.TipoQuota == (int)GeneralSettings.TIPO_QUOTA.FONDO ? 1 : 0;
            // Only exactly 1 ticks the box, and OK stores 1 or 0.
            ck_quickEdit.Checked = gs.QuickEdit == 1;
            nud_numDivArchi.Value = Math.Max(1, Math.Min(1000, gs.NumDivArchi));
            // OK has no DialogResult of its own, so this handler must both set the result and
            // close the form. Annulla needs no handler because its DialogResult closes the form.
            b_ok.Click += B_ok_Click;
        }

        private void B_ok_Click(object sender, EventArgs e)
        {
            gs.NumDec = (int)nud_numDec.Value;
            // The combo index is stored as it is, so the order in which the items were added fixes
            // the stored number.
            gs.TipoQuota = cb_tipoQuota.SelectedIndex;
            gs.QuickEdit = ck_quickEdit.Checked ? 1 : 0;
            gs.NumDivArchi = (int)nud_numDivArchi.Value;
            // The object is changed before it is written, so the caller's GeneralSettings already
            // holds the new values even if writing throws.
            ObjectSerializer.WriteXML(gs, path);
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>A settings window of the palette: rows of a label and its control, OK and Annulla under them.</summary>
    public class FormImpostazioni : Form
    {
        protected readonly TranslationManager diz;
        /// <summary>
        /// This button is protected so each subclass attaches its own Click handler. It carries no
        /// DialogResult, so that handler decides when the form closes.
        /// </summary>
        protected readonly Button b_ok = new Button { Name = "b_ok", Text = "OK", FlatStyle = FlatStyle.Flat };
        /// <summary>
        /// Its DialogResult alone closes the form with Cancel; no handler is attached.
        /// </summary>
        private readonly Button b_cancel = new Button { Name = "b_cancel", Text = "Annulla", FlatStyle = FlatStyle.Flat, DialogResult = DialogResult.Cancel };

        protected FormImpostazioni(TranslationManager _diz, string name, string title)
        {
            diz = _diz;
            Name = name;
            // Only the title is translated here. The labels and the button texts are translated at
            // the end of Righe, once they are in Controls.
            Text = diz.TrMsg(title);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = ShowIcon = false;
            BackColor = CDPaletteCommand.BgColor3;
            ForeColor = CDPaletteCommand.FgColor;
            b_ok.BackColor = b_cancel.BackColor = CDPaletteCommand.BtColor;
        }

        /// <summary>One row each (a control without a label spans its row), OK and Annulla under them; the texts are translated.</summary>
        protected void Righe(params (string, Control)[] rows) => Righe(170, 90, rows);

        /// <summary>The controls start at column x and are width wide (a control without a label spans its row).</summary>
        protected void Righe(int x, int width, params (string, Control)[] rows)
        {
            int y = 8;
            foreach (var (label, control) in rows)
            {
                // A label sits 3 pixels lower than its control so its text lines up with the
                // control's text.
                if (label != "") Controls.Add(new Label { Text = label, Location = new Point(8, y + 3), AutoSize = true });
                // A control without a label starts at the left margin and ends at the same right
                // edge as the labelled ones. With the default x of 170 and width of 90 it is 170 +
                // 90 - 8 = 252 wide, running from 8 to 260.
                control.Location = new Point(label != "" ? x : 8, y);
                control.Width = label != "" ? width : x + width - 8;
                Controls.Add(control);
                y += 28;
            }
            // Both buttons are aligned to the controls' right edge, 6 pixels below the last row.
            // With the defaults that edge is 260, so OK starts at 104 and Annulla at 185.
            b_ok.Location = new Point(x + width - 156, y + 6);
            b_cancel.Location = new Point(x + width - 75, y + 6);
            Controls.AddRange(new Control[] { b_ok, b_cancel });
            // The client area keeps an 8-pixel margin right of the controls and leaves room for
            // the buttons. For example, four rows end at y = 8 + 4 × 28 = 120, which gives a
            // height of 158.
            ClientSize = new Size(x + width + 8, y + 38);
            AcceptButton = b_ok;
            CancelButton = b_cancel;
            // Translation runs last so that every label and both buttons are already in Controls.
            TranslateForm.Translate(Controls, diz);
        }
    }
}
