using System.ComponentModel;
using System.Windows.Forms;

namespace CDIFCApp
{
    partial class WaitForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WaitForm));
            label1 = new Label();
            pBar1 = new ProgressBar();
            panel1 = new Panel();
            b_cancel = new Button();
            label2 = new Label();
            pBar2 = new ProgressBar();
            m_Worker = new System.ComponentModel.BackgroundWorker();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 13);
            label1.TabIndex = 0;
            label1.Text = "label1";
            // 
            // pBar1
            // 
            pBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pBar1.Location = new System.Drawing.Point(11, 29);
            pBar1.Name = "pBar1";
            pBar1.Size = new System.Drawing.Size(460, 23);
            pBar1.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(b_cancel);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(pBar2);
            panel1.Controls.Add(pBar1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(484, 155);
            panel1.TabIndex = 2;
            // 
            // b_cancel
            // 
            b_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            b_cancel.DialogResult = DialogResult.Cancel;
            b_cancel.Location = new System.Drawing.Point(396, 121);
            b_cancel.Name = "b_cancel";
            b_cancel.Size = new System.Drawing.Size(75, 23);
            b_cancel.TabIndex = 2;
            b_cancel.Text = "Annulla";
            b_cancel.UseVisualStyleBackColor = true;
            b_cancel.Click += new System.EventHandler(b_cancel_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 61);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(35, 13);
            label2.TabIndex = 0;
            label2.Text = "label2";
            // 
            // pBar2
            // 
            pBar2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pBar2.Location = new System.Drawing.Point(11, 80);
            pBar2.Name = "pBar2";
            pBar2.Size = new System.Drawing.Size(460, 23);
            pBar2.TabIndex = 1;
            // 
            // m_Worker
            // 
            m_Worker.WorkerReportsProgress = true;
            m_Worker.WorkerSupportsCancellation = true;
            m_Worker.DoWork += m_Worker_DoWork;
            m_Worker.ProgressChanged += m_Worker_ProgressChanged;
            m_Worker.RunWorkerCompleted += m_Worker_RunWorkerCompleted;
            // 
            // WaitForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(484, 155);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WaitForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WaitForm";
            Shown += WaitForm_Shown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Label label1;
        private ProgressBar pBar1;
        private Panel panel1;
        private Button b_cancel;
        private BackgroundWorker m_Worker;
        private Label label2;
        private ProgressBar pBar2;
    }
}
