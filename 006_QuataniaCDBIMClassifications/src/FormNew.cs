/*
 * Asks for one name in a fixed-size dialog. Closing with OK is held until the trimmed text is a
 * usable file name, and the caller then reads NewText.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.CDBIM_Classifications
{
    /// <summary>Asks the name of a new user style or of a new BIM_ layer; OK only with a name fit for a file.</summary>
    public class FormNew : Form
    {
        /// <summary>
        /// Selects only the title and the label; the check is the same for both.
        /// </summary>
        public enum NEW_CONTEXT { NEWSTYLE, NEWLAYER }

        private readonly TextBox tb_text = new TextBox();
        private readonly IDizionarioMgd diz;

        /// <summary>
        /// Trimmed on every read, so "  Mine " gives "Mine", both for the check and for the caller.
        /// </summary>
        public string NewText => tb_text.Text.Trim();

        public FormNew(NEW_CONTEXT context, IDizionarioMgd _diz)
        {
            diz = _diz;
            Text = context == NEW_CONTEXT.NEWSTYLE ? diz.TrMsg("Nuovo stile") : diz.TrMsg("Nuovo layer");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 90);
            var label = new Label { Text = context == NEW_CONTEXT.NEWSTYLE ? diz.TrMsg("Nome dello stile:") : diz.TrMsg("Nome del layer (BIM_...):"), Location = new Point(10, 10), AutoSize = true };
            tb_text.Name = "tb_text";
            tb_text.SetBounds(10, 30, 280, 20);
            var ok = new Button { Name = "b_ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 60) };
            var cancel = new Button { Name = "b_cancel", Text = diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Location = new Point(215, 60) };
            Controls.AddRange(new Control[] { label, tb_text, ok, cancel });
            // Enter presses OK and runs the same check.
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += FormNew_FormClosing;
        }

        private void FormNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is checked: a blank name, invalid file-name characters or a backslash keep
            // the dialog open with a message, while Cancel closes it unchecked.
            if (DialogResult == DialogResult.OK && (NewText.Length == 0 || NewText.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || NewText.Contains("\\")))
            {
                MessageBox.Show(this, diz.TrMsg("Nome non valido!"), diz.TrMsg("Attenzione"));
                e.Cancel = true;
            }
        }
    }
}
