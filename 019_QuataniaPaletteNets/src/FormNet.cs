/*
 * A dialog that names a new network of a fixed type. The name is trimmed, must not be empty and
 * must not be one that netMan.ExistNet reports. Only after both checks pass is a CdNet with that
 * name and type appended to netMan.Reti and the networks saved in the drawing. A failed check
 * shows a message and leaves the dialog open for another try, while Annulla closes with Cancel and
 * changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    /// <summary>Asks the name of a new network of the given type; on OK the network is appended to netMan.Reti and saved in the drawing.</summary>
    public class FormNet : Form
    {
        private readonly TranslationManager diz;
        private readonly CdNetManager netMan;
        private readonly string netType;
        private readonly TextBox tb_nome = new TextBox { Name = "tb_nome", Location = new Point(90, 10), Width = 160 };
        private readonly Button b_ok = new Button { Name = "b_ok", Text = "OK", Location = new Point(94, 42), FlatStyle = FlatStyle.Flat };
        private readonly Button b_cancel = new Button { Name = "b_cancel", Text = "Annulla", Location = new Point(175, 42), FlatStyle = FlatStyle.Flat, DialogResult = DialogResult.Cancel };

        public FormNet(TranslationManager _diz, CdNetManager _netMan, string _netType)
        {
            diz = _diz;
            netMan = _netMan;
            netType = _netType;
            Name = "FormNet";
            // The network type is appended untranslated after the translated caption.
            Text = diz.TrMsg("Nuova rete") + " " + netType;
            ClientSize = new Size(262, 76);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = MinimizeBox = ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = CDPaletteCommand.BgColor3;
            ForeColor = CDPaletteCommand.FgColor;
            b_ok.BackColor = b_cancel.BackColor = CDPaletteCommand.BtColor;
            Controls.Add(new Label { Text = "Nome rete", Location = new Point(8, 13), AutoSize = true });
            Controls.AddRange(new Control[] { tb_nome, b_ok, b_cancel });
            AcceptButton = b_ok;
            CancelButton = b_cancel;
            b_ok.Click += B_ok_Click;
            TranslateForm.Translate(Controls, diz);
        }

        /// <summary>The message boxes shown over this form are let go of while its font is alive (Mono lays the owner out again when
        /// they are finalized).</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Each owned form is detached before the base handler runs, while this form is still
            // being closed.
            foreach (Form owned in OwnedForms) owned.Owner = null;
            base.OnFormClosed(e);
        }

        private void B_ok_Click(object sender, EventArgs e)
        {
            string nome = tb_nome.Text.Trim();
            // A name made only of spaces trims to empty and is refused the same way.
            if (nome == "")
            {
                // The null owner means the message box is not owned by this form. The dialog's
                // caption serves as the box's title.
                MessageBox.Show(null, diz.TrMsg("Inserire il nome della rete!"), Text);
                return;
            }
            // The trimmed name is checked, so a name that differs from an existing one only by
            // outer spaces counts as that name.
            if (netMan.ExistNet(nome))
            {
                MessageBox.Show(null, diz.TrMsg("Esiste già una rete con questo nome!"), Text);
                return;
            }
            // The network is appended to the shared list first and then the whole list is saved.
            // The dialog result is set only after both steps.
            netMan.Reti.Add(new CdNet(nome, netType));
            netMan.SaveNetworksInDrawing();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
