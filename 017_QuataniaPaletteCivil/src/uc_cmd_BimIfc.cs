/*
 * Two-button palette whose buttons send "cdifc" or "cdimpifc", each followed by a line feed, to
 * LaunchCommandCallBack, which must be assigned before a click.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_BimIfc : UserControl
    {
        public uc_cmd_BimIfc(TranslationManager diz)
        {
            InitializeComponent();

            // The leading newline is added before translation, so TrMsg receives e.g. "\nESPORTA
            // IFC" as its key, not the bare designer caption.
            b_cdifc.Text = "\n" + b_cdifc.Text;
            b_cdimpifc.Text = "\n" + b_cdimpifc.Text;
            b_cdimpifc.Click += B_cdimpifc_Click;
            b_cdifc.Click += B_cdifc_Click;

            b_cdifc.Text = diz.TrMsg(b_cdifc.Text);
            b_cdimpifc.Text = diz.TrMsg(b_cdimpifc.Text);

            foreach (Control c in tbl_cmd.Controls)
                if (c is Button) ButtonHelper.Define(c as Button);
        }
        public delegate void LaunchCommandDelegate(string cmd);
        public LaunchCommandDelegate LaunchCommandCallBack;
        private void B_cdimpifc_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdimpifc" + (char)10);
        }

        private void B_cdifc_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdifc" + (char)10);
        }
    }
}
