namespace galriDor {
    partial class FormBitmap {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            this.l_dim = new System.Windows.Forms.Label();
            this.l_molt = new System.Windows.Forms.Label();
            this.l_res = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tb_molt = new System.Windows.Forms.TextBox();
            this.tb_res = new System.Windows.Forms.TextBox();
            this.l_interp = new System.Windows.Forms.Label();
            this.cb_interp = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // l_dim
            // 
            this.l_dim.AutoSize = true;
            this.l_dim.Location = new System.Drawing.Point(12, 9);
            this.l_dim.Name = "l_dim";
            this.l_dim.Size = new System.Drawing.Size(35, 13);
            this.l_dim.TabIndex = 0;
            this.l_dim.Text = "label1";
            // 
            // l_molt
            // 
            this.l_molt.AutoSize = true;
            this.l_molt.Location = new System.Drawing.Point(12, 41);
            this.l_molt.Name = "l_molt";
            this.l_molt.Size = new System.Drawing.Size(99, 13);
            this.l_molt.TabIndex = 0;
            this.l_molt.Text = "Increase size factor";
            // 
            // l_res
            // 
            this.l_res.AutoSize = true;
            this.l_res.Location = new System.Drawing.Point(12, 73);
            this.l_res.Name = "l_res";
            this.l_res.Size = new System.Drawing.Size(80, 13);
            this.l_res.TabIndex = 0;
            this.l_res.Text = "Resolution (dpi)";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(78, 145);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tb_molt
            // 
            this.tb_molt.Location = new System.Drawing.Point(159, 38);
            this.tb_molt.Name = "tb_molt";
            this.tb_molt.Size = new System.Drawing.Size(75, 20);
            this.tb_molt.TabIndex = 0;
            // 
            // tb_res
            // 
            this.tb_res.Location = new System.Drawing.Point(159, 70);
            this.tb_res.Name = "tb_res";
            this.tb_res.Size = new System.Drawing.Size(75, 20);
            this.tb_res.TabIndex = 1;
            // 
            // l_interp
            // 
            this.l_interp.AutoSize = true;
            this.l_interp.Location = new System.Drawing.Point(12, 107);
            this.l_interp.Name = "l_interp";
            this.l_interp.Size = new System.Drawing.Size(94, 13);
            this.l_interp.TabIndex = 0;
            this.l_interp.Text = "Interpolation mode";
            // 
            // cb_interp
            // 
            this.cb_interp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_interp.FormattingEnabled = true;
            this.cb_interp.Location = new System.Drawing.Point(159, 104);
            this.cb_interp.Name = "cb_interp";
            this.cb_interp.Size = new System.Drawing.Size(75, 21);
            this.cb_interp.TabIndex = 2;
            // 
            // FormBitmap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 176);
            this.Controls.Add(this.cb_interp);
            this.Controls.Add(this.tb_res);
            this.Controls.Add(this.tb_molt);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.l_interp);
            this.Controls.Add(this.l_res);
            this.Controls.Add(this.l_molt);
            this.Controls.Add(this.l_dim);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBitmap";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image resize";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label l_dim;
        private System.Windows.Forms.Label l_molt;
        private System.Windows.Forms.Label l_res;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox tb_molt;
        private System.Windows.Forms.TextBox tb_res;
        private System.Windows.Forms.Label l_interp;
        private System.Windows.Forms.ComboBox cb_interp;
    }
}
