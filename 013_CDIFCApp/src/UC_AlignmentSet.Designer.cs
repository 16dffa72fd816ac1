using System.ComponentModel;
using System.Windows.Forms;

namespace CDIFCApp
{
    partial class UC_AlignmentSet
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

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            ck_exp_al = new CheckBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(ck_exp_al);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(353, 81);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Impostazioni TRACCIATO";
            // 
            // ck_exp_al
            // 
            ck_exp_al.AutoSize = true;
            ck_exp_al.Location = new System.Drawing.Point(6, 19);
            ck_exp_al.Name = "ck_exp_al";
            ck_exp_al.Size = new System.Drawing.Size(155, 17);
            ck_exp_al.TabIndex = 0;
            ck_exp_al.Text = "Esporta geometria tracciato";
            ck_exp_al.UseVisualStyleBackColor = true;
            // 
            // UC_AlignmentSet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(groupBox1);
            Name = "UC_AlignmentSet";
            Size = new System.Drawing.Size(353, 81);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private GroupBox groupBox1;
        private CheckBox ck_exp_al;
    }
}
