/*
 * Borderless progress window with two labels, two progress bars and one button, driven from the
 * export loop on the same thread. While the form is shown, the process's main window is disabled
 * on Load and re-enabled on FormClosing. The button sets a cancel flag that the loop reads through
 * isCancelledTask, whose DoEvents call is what lets the click be processed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Quatania.CDTranslatorMgd;

namespace CDIFCApp
{
    public class WaitFormBRX : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar pBar1;
        private bool isTaskCancelled = false;

        private System.Windows.Forms.Panel panel1;
        private Button b_cancel;
        private Label label2;
        private ProgressBar pBar2;
        /// <summary>
        /// Taken from the current process's main window at construction; EnableWindow toggles that
        /// window on Load and FormClosing.
        /// </summary>
        private IntPtr _CADWindowHandle;
        
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        public WaitFormBRX(IDizionarioMgd _diz)
        {
            InitializeComponent();
            traduciStringhe(_diz);
            label1.Text = "";
            label2.Text = "";
            this.isTaskCancelled = false;
            this._CADWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }

        /// <summary>
        /// Pumps pending window messages first, so any button click since the last call is handled
        /// and the flag is current. Because it is called from the export loop, this also keeps the
        /// form repainting.
        /// </summary>
        public bool isCancelledTask()
        {
            System.Windows.Forms.Application.DoEvents();
            return isTaskCancelled;
        }

        /// <summary>
        /// The current texts serve as keys for TrMsg, so this must run after InitializeComponent
        /// has set them, as the constructor does.
        /// </summary>
        public void traduciStringhe(IDizionarioMgd _diz)
        {
            this.Text = _diz.TrMsg(this.Text);
            updatCancelButton(_diz.TrMsg(b_cancel.Text));
        }

        public void updatCancelButton(string text, bool visibility = true, bool enabled = true)
        {
            this.b_cancel.Text = text;
            this.b_cancel.Visible = visibility;
            this.b_cancel.Enabled = enabled;
        }

        public void updateLabel1(string text, bool visibility = true)
        {
            this.label1.Text = text;
            this.label1.Visible = visibility;
        }

        public void updateLabel2(string text, bool visibility = true)
        {
            this.label2.Text = text;
            this.label2.Visible = visibility;
        }

        /// <summary>
        /// Clamps only values above 100; a negative value still makes Value throw. The percentage
        /// text is drawn straight onto the bar with CreateGraphics, so it is not kept and the bar's
        /// next repaint erases it. At the designer size, a 460x23 bar places the text at (220, 4).
        /// </summary>
        public void updateProgressBar1(int percentage, bool visibility = true)
        {
            if (percentage > 100)
            {
                percentage = 100;
            }
            this.pBar1.Value = percentage;
            using (Graphics g = this.pBar1.CreateGraphics())
            using (Font f = new Font("Arial", (float)8.25, FontStyle.Regular))
                g.DrawString(pBar1.Value.ToString()+"%", f, 
                                                   Brushes.Black, new PointF(pBar1.Width/2-10, pBar1.Height/2-7));
            this.pBar1.Visible = visibility;
        }

        /// <summary>
        /// Unlike bar 1, this has no clamp, so callers must keep percentage within 0-100.
        /// </summary>
        public void updateProgressBar2(int percentage, bool visibility = true)
        {
            this.pBar2.Value = percentage;
            using (Graphics g = this.pBar2.CreateGraphics())
            using (Font f = new Font("Arial", (float)8.25, FontStyle.Regular))
                g.DrawString(percentage.ToString() + "%", f,
                                                   Brushes.Black, new PointF(pBar2.Width / 2 - 10, pBar2.Height / 2 - 7));
            this.pBar2.Visible = visibility;
        }
        
        public void ReduceSize()
        {
            // A 155 px height becomes 96 (155 / 1.6 = 96.875, truncated); the bottom-right
            // anchored button moves up with the new edge.
            this.Size = new System.Drawing.Size(this.Width, (int)(this.Height / 1.6));
            this.Update();
        }
        
        /// <summary>
        /// Also handles the OK state set by WaitControl.HeavyWorkCompleted, where closing the form
        /// is what matters, since the export has already returned.
        /// </summary>
        private void b_cancel_Click(object sender, EventArgs e)
        {
            isTaskCancelled = true;
            this.Close();
        }
       
        #region OpaqueCommand Load And Closing Methods

        private void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }

        private void _SetActiveMainWindow() { SetActiveWindow(_CADWindowHandle); }

        private void _SetFocusMainWindow() { SetFocus(_CADWindowHandle); }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitFormBRX));
            this.label1 = new System.Windows.Forms.Label();
            this.pBar1 = new System.Windows.Forms.ProgressBar();
            this.Load += delegate (object s, EventArgs a) { _EnableMainWindow(false); };
            this.FormClosing += delegate (object s, FormClosingEventArgs a) { _EnableMainWindow(true); };
            this.panel1 = new System.Windows.Forms.Panel();
            this.b_cancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pBar2 = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // pBar1
            // 
            this.pBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBar1.Location = new System.Drawing.Point(11, 29);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new System.Drawing.Size(460, 23);
            this.pBar1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.b_cancel);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pBar2);
            this.panel1.Controls.Add(this.pBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 155);
            this.panel1.TabIndex = 2;
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(396, 121);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 2;
            this.b_cancel.Text = "Annulla";
            this.b_cancel.Visible = true;
            this.b_cancel.UseVisualStyleBackColor = true;
            this.b_cancel.Click += new System.EventHandler(this.b_cancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // pBar2
            // 
            this.pBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBar2.Location = new System.Drawing.Point(11, 80);
            this.pBar2.Name = "pBar2";
            this.pBar2.Size = new System.Drawing.Size(460, 23);
            this.pBar2.TabIndex = 1;
            // 
            // WaitForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(484, 155);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WaitForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(true);

        }

        #endregion

    }
}
