/*
 * A three-button panel. Each click passes a fixed command name ending in a newline to
 * LaunchCommandCallBack, which the host supplies. The constructor wires the clicks, translates the
 * labels with the given TranslationManager, and applies ButtonHelper.Define to each button in the
 * table.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil {
    public partial class uc_cmd_analisi : UserControl {
        public uc_cmd_analisi(TranslationManager diz) {
            InitializeComponent();
            b_vertr.Click += B_vertr_Click;
            b_cdviewtr.Click += B_cdviewtr_Click;
            b_cursc.Click += B_cursc_Click;
            b_vertr.Text = diz.TrMsg(b_vertr.Text);
            b_cdviewtr.Text = diz.TrMsg(b_cdviewtr.Text);
            b_cursc.Text = diz.TrMsg(b_cursc.Text);
            foreach (Control item in tbl_cmd.Controls) {
                if (item is Button) ButtonHelper.Define(item as Button);
            }
        }

        public delegate void LaunchCommandDelegate(string cmd);
        /// <summary>
        /// The host assigns this field. For example, clicking b_vertr passes "vertr\n".
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        private void B_cursc_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("cursc\n");
        }
        private void B_cdviewtr_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("cdviewtr\n");
        }
        private void B_vertr_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("vertr\n");
        }
    }
}
