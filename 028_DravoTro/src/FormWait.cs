/*
 * Shows a fixed-size, centered dialog with a text label above a progress bar that the caller
 * advances while long work runs. The constructor sets the bar to run from 0 to max in steps of 1.
 * When a dictionary is passed, the caption and label go through TrMsg; otherwise they are shown as
 * given. Callers then call PerformStep once per unit of work, and may switch the bar style or call
 * ResetBar to start a new range.
 */
using System;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace DravoTro
{
    /// <summary>
    /// Wait form. 
    /// </summary>
    public class FormWait : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ProgressBar pBar;
        private Label l_info;

        /// <summary>
        /// max is the number of PerformStep calls that fill the bar; for example, max 50 makes each
        /// step add 2%.
        /// </summary>
        public FormWait(int max, string caption, String info, IDizionarioMgd _diz = null)
        {
            InitializeComponent();
            pBar.Minimum = 0;
            pBar.Maximum = max;
            pBar.Value = 0;
            pBar.Step = 1;
            if (_diz != null)
            {
                l_info.Text = _diz.TrMsg(info);
                this.Text = _diz.TrMsg(caption);
            }
            else
            {
                l_info.Text = info;
                this.Text = caption;
            }
        }

        /// <summary>
        /// Each call adds Step (1) to Value, and the ProgressBar clamps Value at Maximum.
        /// </summary>
        public void PerformStep()
        {
            pBar.PerformStep();
        }

        public void SetBarStyle(ProgressBarStyle style)
        {
            pBar.Style = style;
        }

        /// <summary>
        /// Mirrors the constructor's setup so the same dialog can count a new phase from zero.
        /// </summary>
        public void ResetBar(int max)
        {
            pBar.Minimum = 0;
            pBar.Maximum = max;
            pBar.Value = 0;
            pBar.Step = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Codice generato da Progettazione Windows Form

        private void InitializeComponent()
        {
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.l_info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pBar
            // 
            this.pBar.Location = new System.Drawing.Point(12, 31);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(321, 23);
            this.pBar.TabIndex = 0;
            // 
            // l_info
            // 
            this.l_info.AutoSize = true;
            this.l_info.Location = new System.Drawing.Point(9, 9);
            this.l_info.Name = "l_info";
            this.l_info.Size = new System.Drawing.Size(81, 13);
            this.l_info.TabIndex = 1;
            this.l_info.Text = "Disegno punti...";
            // 
            // FormWait
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(345, 64);
            this.Controls.Add(this.l_info);
            this.Controls.Add(this.pBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attendere...";
            this.BackColor = System.Drawing.Color.White;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
