/*
 * Shows a small wait window whose layout depends on max: a positive max gives a progress bar
 * running from 0 to max in steps of 1, 0 gives a borderless box with only the text, and -1 gives a
 * bordered box with only the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace galriDor
{
    public partial class FormWait : Form
    {
        public FormWait(int max, string caption, string info)
        {
            InitializeComponent();
            if (max > 0)
            { 
                pBar.Minimum = 0;
                pBar.Maximum = max;
                pBar.Value = 0;
                pBar.Step = 1;
            }
            Text = caption;
            l_info.Text = info;
            if(max == 0)
            {
                pBar.Visible = false;
                Width = 150;
                Height = 66;
                FormBorderStyle = FormBorderStyle.None;
                BackColor = Color.Azure;
            }
            else
            if (max == -1)
            {
                pBar.Visible = false;
                Width = 150;
                Height = 66;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                BackColor = Color.Azure;
            }
        }
        /// <summary>
        /// Advances the bar by its Step, which is 1 when max was positive; the ProgressBar stops at
        /// Maximum.
        /// </summary>
        public void PerformStep()
        {
            pBar.PerformStep();
        }
        public void SetBarType(ProgressBarStyle style)
        {
            pBar.Style = style;
        }
        public void ResetBar()
        {
            pBar.Value = 0;
        }
    }
}
