/*
 * A settings dialog for 3D net options. The constructor copies two values from the shared
 * NetSettings object into a check box and a text box, and the closing handler writes them back
 * into that same object. The caller therefore sees the changes on the settings object once the
 * dialog is confirmed.
 */
using Quatania.PaletteNets;
using System.Windows.Forms;

namespace Quatania.PaletteNets {
    public partial class FormImposta3D : Form {
        TranslationManager diz;
        NetSettings ns;

        public FormImposta3D(TranslationManager _diz, NetSettings _ns) {
            InitializeComponent();

            diz = _diz;
            ns = _ns;

            BackColor = CDPaletteCommand.BgColor3;
            ForeColor = CDPaletteCommand.FgColor;

            b_ok.BackColor = b_cancel.BackColor = CDPaletteCommand.BtColor;
            // The handler reads DialogResult, which the OK and Cancel buttons set before the form
            // closes.
            FormClosing += FormImposta3D_FormClosing;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.Manual;

            ck_RamiAsse.Checked = ns.NET3D_ExtendLink;
            // ToString here and TryParse in the closing handler both use the current culture, so a
            // value such as 0,5 round-trips on a comma-decimal system.
            tb_CutOnFitting.Text = ns.NET3D_CutDistOnFitting.ToString();
    
            Text = diz.TrMsg(Text);
            TranslateForm.Translate(Controls, diz);
        }

        /// <summary>
        /// Cancelling closes without writing either setting; otherwise closing is blocked until
        /// the distance parses, and neither setting is written before that.
        /// </summary>
        private void FormImposta3D_FormClosing(object? sender, FormClosingEventArgs e) {
            if (DialogResult == DialogResult.Cancel)
                return;
            double cutDist = 0;
            if (!double.TryParse(tb_CutOnFitting.Text, out cutDist)) {
                e.Cancel = true;
                MessageBox.Show(null, diz.TrMsg("Inserire un valore valido per l'arretramento!"), "CIVIL Design");
                return;
            }

            ns.NET3D_ExtendLink = ck_RamiAsse.Checked;
            ns.NET3D_CutDistOnFitting = cutDist;
        }

    }
}
