namespace Quatania.CDBIM_PQ_Set
{
    partial class FormInfoType
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            panel1 = new System.Windows.Forms.Panel();
            pTime = new System.Windows.Forms.DateTimePicker();
            pDate = new System.Windows.Forms.DateTimePicker();
            b_info = new System.Windows.Forms.Button();
            l_desc = new System.Windows.Forms.Label();
            b_ok = new System.Windows.Forms.Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(pTime);
            panel1.Controls.Add(pDate);
            panel1.Controls.Add(b_info);
            panel1.Controls.Add(l_desc);
            panel1.Controls.Add(b_ok);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(300, 150);
            panel1.TabIndex = 0;
            // 
            // pTime
            // 
            pTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            pTime.Location = new System.Drawing.Point(162, 97);
            pTime.Name = "pTime";
            pTime.Size = new System.Drawing.Size(125, 20);
            pTime.TabIndex = 3;
            // 
            // pDate
            // 
            pDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            pDate.Location = new System.Drawing.Point(11, 97);
            pDate.Name = "pDate";
            pDate.Size = new System.Drawing.Size(125, 20);
            pDate.TabIndex = 2;
            // 
            // b_info
            // 
            b_info.Location = new System.Drawing.Point(196, 3);
            b_info.Name = "b_info";
            b_info.Size = new System.Drawing.Size(99, 23);
            b_info.TabIndex = 1;
            b_info.Text = "Documentation";
            b_info.UseVisualStyleBackColor = true;
            // 
            // l_desc
            // 
            l_desc.BackColor = System.Drawing.Color.White;
            l_desc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            l_desc.Dock = System.Windows.Forms.DockStyle.Top;
            l_desc.Location = new System.Drawing.Point(0, 0);
            l_desc.Name = "l_desc";
            l_desc.Padding = new System.Windows.Forms.Padding(5);
            l_desc.Size = new System.Drawing.Size(298, 85);
            l_desc.TabIndex = 0;
            l_desc.Text = "description";
            // 
            // b_ok
            // 
            b_ok.Dock = System.Windows.Forms.DockStyle.Bottom;
            b_ok.Location = new System.Drawing.Point(0, 125);
            b_ok.Name = "b_ok";
            b_ok.Size = new System.Drawing.Size(298, 23);
            b_ok.TabIndex = 4;
            b_ok.Text = "OK";
            b_ok.UseVisualStyleBackColor = true;
            // 
            // FormInfoType
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(300, 150);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            Name = "FormInfoType";
            Text = "FormInfoType";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label l_desc;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_info;
        private System.Windows.Forms.DateTimePicker pTime;
        private System.Windows.Forms.DateTimePicker pDate;
    }
}
