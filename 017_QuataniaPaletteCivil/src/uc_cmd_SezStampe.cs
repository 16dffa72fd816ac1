/*
 * Two-button panel for section output: a click sends "stampsez" or "plotpdf", each followed by a
 * line break, to the host through LaunchCommandCallBack, which must be assigned first. The
 * constructor wires the clicks, translates labels through the TranslationManager and prepends a
 * line break to both button labels.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_SezStampe : UserControl
    {
        public LaunchCommandDelegate LaunchCommandCallBack;

        public uc_cmd_SezStampe(TranslationManager diz)
        {
            InitializeComponent();
            this.b_plotpdf.Click += new System.EventHandler(this.B_plotpdf_Click);
            this.b_stampsez.Click += new System.EventHandler(this.B_stampsez_Click);
            //
            //Traduzioni
            //
            foreach (Control c in this.Controls)
            {
                c.Text = diz.TrMsg(c.Text);
            }
            this.b_stampsez.Text = "\n" + diz.TrMsg(this.b_stampsez.Text);
            this.b_plotpdf.Text = "\n" + diz.TrMsg(this.b_plotpdf.Text);
            // The cast to Button holds because tbl_cmd contains only the two buttons.
            foreach (Button b in this.tbl_cmd.Controls)
            {
                ButtonHelper.Define(b);
            }
        }

        private void B_stampsez_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("stampsez" + "\n");
        }

        private void B_plotpdf_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("plotpdf" + "\n");
        }

        public delegate void LaunchCommandDelegate(string cmd);
    }
}
