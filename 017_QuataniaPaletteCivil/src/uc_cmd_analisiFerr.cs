/*
 * A six-button panel in a two-column table. The constructor attaches click handlers that pass a
 * fixed command name followed by a newline to LaunchCommandCallBack. It then translates all six
 * labels with the given TranslationManager and applies ButtonHelper.Define to each button in the
 * table.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil {
    public partial class uc_cmd_analisiFerr : UserControl {
        public uc_cmd_analisiFerr(TranslationManager diz) {
            InitializeComponent();
            b_ancur.Click += B_ancur_Click;
            b_cursc.Click += B_cursc_Click;
            b_cdrmconvert.Click += B_cdrmconvert_Click;
            b_corrtr.Click += B_corrtr_Click;
            b_cdviewtr.Click += B_cdviewtr_Click;
            b_ancur.Text = diz.TrMsg(b_ancur.Text);
            b_pentam.Text = diz.TrMsg(b_pentam.Text);
            b_cursc.Text = diz.TrMsg(b_cursc.Text);
            b_cdrmconvert.Text = diz.TrMsg(b_cdrmconvert.Text);
            b_corrtr.Text = diz.TrMsg(b_corrtr.Text);
            b_cdviewtr.Text = diz.TrMsg(b_cdviewtr.Text);
            // The loop walks the table's controls rather than the fields, so any Button placed in
            // tbl_cmd receives the same Define call.
            foreach (Control item in tbl_cmd.Controls) {
                if (item is Button) ButtonHelper.Define(item as Button);
            }
        }

        public delegate void LaunchCommandDelegate(string cmd);
        /// <summary>
        /// The host assigns this field. For example, the top-left button b_ancur passes "ancur\n"
        /// and b_cdrmconvert passes "cdrmconvert\n".
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        private void B_corrtr_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("corrtr\n");
        }
        private void B_cdrmconvert_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("cdrmconvert\n");
        }
        private void B_cursc_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("cursc\n");
        }
        private void B_ancur_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("ancur\n");
        }
        private void B_cdviewtr_Click(object sender, EventArgs e) {
            LaunchCommandCallBack.Invoke("cdviewtr\n");
        }
        
    }
}
