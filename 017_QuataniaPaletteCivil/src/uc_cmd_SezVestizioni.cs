/*
 * Four-button panel in which each click sends its fixed command name plus a line break to the host
 * through LaunchCommandCallBack. That callback must be set before any button is clicked. The
 * constructor wires the clicks, then translates text through the TranslationManager before the
 * buttons are styled by ButtonHelper.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_SezVestizioni : UserControl
    {
        public LaunchCommandDelegate LaunchCommandCallBack;

        #region New
        public uc_cmd_SezVestizioni(TranslationManager diz)
        {
            InitializeComponent();
            this.b_atdispen.Click += new System.EventHandler(this.B_atdispen_Click);
            this.b_compse.Click += new System.EventHandler(this.B_compse_Click);
            this.b_diffqsez.Click += new System.EventHandler(this.B_diffqsez_Click);
            this.b_qs1.Click += new System.EventHandler(this.B_qs1_Click);
            //
            //Traduzioni
            //
            foreach (Control c in this.Controls)
            {
                // this.Controls holds only tbl_cmd, so this pass translates the panel's own text.
                c.Text = diz.TrMsg(c.Text);
            }
            // All four labels are translated and given a leading line break, including b_diffqsez,
            // which has no image.
            this.b_atdispen.Text = "\n" + diz.TrMsg(this.b_atdispen.Text);
            this.b_compse.Text = "\n" + diz.TrMsg(this.b_compse.Text);
            this.b_diffqsez.Text = "\n" + diz.TrMsg(this.b_diffqsez.Text);
            this.b_qs1.Text = "\n" + diz.TrMsg(this.b_qs1.Text);

            // Only Button children are passed to ButtonHelper.Define; the type test skips anything
            // else in the table.
            foreach (Control c in this.tbl_cmd.Controls)
            {
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                }
            }
        }
        #endregion New

        #region Interfaccia
        private void B_qs1_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("qs1" + "\n");
        }

        private void B_diffqsez_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("diffqsez" + "\n");
        }

        private void B_compse_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("compse" + "\n");
        }

        private void B_atdispen_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("atdispen" + "\n");

        }
        #endregion Interfaccia

        public delegate void LaunchCommandDelegate(string cmd);
    }
}
