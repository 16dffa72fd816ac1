/*
 * Turns a palette of ten buttons into command launches. The constructor builds the designer
 * layout, hooks each button's Click to its own handler, passes every designer caption through the
 * translation manager, then hands each button in the table to ButtonHelper.Define. Each handler
 * sends a fixed command name followed by a line feed to LaunchCommandCallBack. The host must
 * assign that callback before any button is clicked, because the handlers call it with no null
 * check.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_BimGenerale : UserControl
    {
        public uc_cmd_BimGenerale(TranslationManager diz)
        {
            // Must run first: the button fields are created here, so wiring or translating before
            // it would hit null references.
            InitializeComponent();

            b_cd3dobj.Click += B_cd3dobj_Click;
            b_cdbimclas.Click += B_cdbimclas_Click;
            b_cdbimmat.Click += B_cdbimmat_Click;
            b_cdbimpqman.Click += B_cdbimpqman_Click;
            b_cdbimpqset.Click += B_cdbimpqset_Click;
            b_cdbimvol.Click += B_cdbimvol_Click;
            b_cddef3dobj.Click += B_cddef3dobj_Click;
            b_cddef3dobjs.Click += B_cddef3dobjs_Click;
            b_cdinsert3dobj.Click += B_cdinsert3dobj_Click;
            b_cdsweepsez.Click += B_cdsweepsez_Click;

            // The caption set in the designer is the key given to TrMsg, and TrMsg's result
            // replaces the caption.
            b_cd3dobj.Text = diz.TrMsg(b_cd3dobj.Text);
            b_cdbimclas.Text = diz.TrMsg(b_cdbimclas.Text);
            b_cdbimmat.Text = diz.TrMsg(b_cdbimmat.Text);
            b_cdbimpqman.Text = diz.TrMsg(b_cdbimpqman.Text);
            b_cdbimpqset.Text = diz.TrMsg(b_cdbimpqset.Text);
            b_cdbimvol.Text = diz.TrMsg(b_cdbimvol.Text);
            b_cddef3dobj.Text = diz.TrMsg(b_cddef3dobj.Text);
            b_cddef3dobjs.Text = diz.TrMsg(b_cddef3dobjs.Text);
            b_cdinsert3dobj.Text = diz.TrMsg(b_cdinsert3dobj.Text);
            b_cdsweepsez.Text = diz.TrMsg(b_cdsweepsez.Text);

            // Only Button children of tbl_cmd are passed on; in this layout all ten controls in
            // the table are buttons.
            foreach (Control c in tbl_cmd.Controls)
                if (c is Button)
                    ButtonHelper.Define(c as Button);
        }

        public delegate void LaunchCommandDelegate(string cmd);
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void ZoomTrDelegate();
        public ZoomTrDelegate ZoomTrCallBack;

        private void B_cddef3dobjs_Click(object sender, EventArgs e)
        {
            // (char)10 is a line feed, so the host receives e.g. "cddef3dobjs\n"; each handler
            // below follows the same pattern with its own name.
            LaunchCommandCallBack("cddef3dobjs" + (char)10);
        }

        private void B_cdsweepsez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdsweepsez" + (char)10);
        }
        private void B_cdinsert3dobj_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdinsert3dobj" + (char)10);
        }
        private void B_cddef3dobj_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cddef3dobj" + (char)10);
        }
        private void B_cdbimvol_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdbimvol" + (char)10);
        }
        private void B_cdbimpqset_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdbimpqset" + (char)10);
        }
        private void B_cdbimpqman_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdbimpqman" + (char)10);
        }
        private void B_cdbimmat_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdbimmat" + (char)10);
        }
        private void B_cdbimclas_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdbimclas" + (char)10);
        }
        private void B_cd3dobj_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd3dobj" + (char)10);
        }
    }
}
