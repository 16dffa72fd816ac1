/*
 * A user control whose eight buttons each send a fixed command string, ending in a newline, to
 * whatever LaunchCommandCallBack the host assigns. The constructor wires the click handlers, then
 * styles every button in the table through ButtonHelper and replaces its text with the result of
 * TrMsg.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_vestizione : UserControl
    {
        public delegate void LaunchCommandDelegate(string cmd);
        #region Properties
        /// <summary>
        /// Must be assigned before any button is clicked, since the handlers invoke it with no null
        /// check and an unset delegate throws NullReferenceException.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        #endregion
        #region Constructor
        public uc_cmd_vestizione(TranslationManager diz)
        {
            InitializeComponent();

            b_quotatr.Click += B_quotatr_Click;
            b_creatav.Click += B_creatav_Click;
            b_cdnsez.Click += B_cdnsez_Click;
            b_ettotr.Click += B_ettotr_Click;
            b_generalayout.Click += B_generalayout_Click;
            b_cdlabel.Click += B_cdlabel_Click;
            b_delettotr.Click += B_delettotr_Click;
            b_delquotatr.Click += B_delquotatr_Click;

            // Only buttons placed directly in tbl_cmd are handled; each designer text, such as
            // QUOTATURA, is passed to TrMsg and replaced by its result.
            foreach (Control c in tbl_cmd.Controls)
            {
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                    c.Text = diz.TrMsg(c.Text);
                }
            }
        }


        #endregion

        private void B_quotatr_Click(object sender, EventArgs e) { LaunchCommandCallBack("cdqtr\n"); }

        private void B_creatav_Click(object sender, EventArgs e) { LaunchCommandCallBack("creatav\n"); }

        private void B_cdnsez_Click(object sender, EventArgs e) { LaunchCommandCallBack("cdnsez\n"); }

        private void B_ettotr_Click(object sender, EventArgs e) { LaunchCommandCallBack("ettotr\n"); }

        private void B_generalayout_Click(object sender, EventArgs e) { LaunchCommandCallBack("generalayout\n"); }

        private void B_cdlabel_Click(object sender, EventArgs e) { LaunchCommandCallBack("cdlabel\n"); }

        private void B_delettotr_Click(object sender, EventArgs e) { LaunchCommandCallBack("delettotr\n"); }

        private void B_delquotatr_Click(object sender, EventArgs e) { LaunchCommandCallBack("delquotatr\n"); }

    }
}
