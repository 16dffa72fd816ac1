/*
 * Builds a palette panel of four buttons whose captions are translated when it is built, and whose
 * clicks each pass a fixed command name ending in a newline to the delegate stored in
 * LaunchCommandCallBack. The host must assign that callback before any button is clicked, because
 * the handlers invoke it directly.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_BimUtilita : UserControl
    {
        public delegate void LaunchCommandDelegate(string cmd);
        public LaunchCommandDelegate LaunchCommandCallBack;

        public uc_cmd_BimUtilita(TranslationManager diz)
        {
            InitializeComponent();
            b_cd3dftosolidthick.Click += new System.EventHandler(B_cd3dftosolidthick_Click);
            b_cd3dftomesh.Click += new System.EventHandler(B_cd3dftomesh_Click);

            b_cd3dftosolid.Click += new System.EventHandler(B_cd3dftosolid_Click);
            b_cdloft.Click += new System.EventHandler(B_cdloft_Click);

            // The designer captions serve as the keys passed to TrMsg, and each caption is
            // replaced by the result.
            b_cd3dftosolidthick.Text = diz.TrMsg(b_cd3dftosolidthick.Text);
            b_cd3dftomesh.Text = diz.TrMsg(b_cd3dftomesh.Text);
            b_cd3dftosolid.Text = diz.TrMsg(b_cd3dftosolid.Text);
            b_cdloft.Text = diz.TrMsg(b_cdloft.Text);

            // Runs after translation and touches only the Button children of the table.
            foreach (Control c in this.tbl_cmd.Controls)
            {
                if (c is Button) Quatania.PaletteCivil.ButtonHelper.Define((Button)c);
            }
        }
        private void B_cd3dftomesh_Click(object sender, EventArgs e)
        {
            // Each handler sends its own command name with a trailing newline.
            LaunchCommandCallBack("cd3dftomesh\n");
        }
        private void B_cd3dftosolid_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd3dftosolid\n");
        }

        private void B_cd3dftosolidthick_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd3dftosolidthick\n");
        }
        private void B_cdloft_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdloft\n");
        }
    }
}
