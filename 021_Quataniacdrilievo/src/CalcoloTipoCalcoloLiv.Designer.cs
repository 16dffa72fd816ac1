namespace Quatania.cdrilievo {
    partial class CalcoloTipoCalcoloLiv {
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

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo utilizzando l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxTipoLivellazione = new System.Windows.Forms.GroupBox();
            this.textBoxAltimetrica3 = new System.Windows.Forms.TextBox();
            this.textBoxAltimetrica2 = new System.Windows.Forms.TextBox();
            this.textBoxAltimetrica = new System.Windows.Forms.TextBox();
            this.labelAltimetrica3 = new System.Windows.Forms.Label();
            this.labelAltimetrica2 = new System.Windows.Forms.Label();
            this.labelAltimetrica = new System.Windows.Forms.Label();
            this.radioButtonTipoLivellazione1 = new System.Windows.Forms.RadioButton();
            this.radioButtonTipoLivellazione0 = new System.Windows.Forms.RadioButton();
            this.labelQuota = new System.Windows.Forms.Label();
            this.labelRifrazione = new System.Windows.Forms.Label();
            this.labelRaggio = new System.Windows.Forms.Label();
            this.textBoxQuota = new System.Windows.Forms.TextBox();
            this.textBoxRaggio = new System.Windows.Forms.TextBox();
            this.textBoxRifrazione = new System.Windows.Forms.TextBox();
            this.buttonCalcolaRaggio = new System.Windows.Forms.Button();
            this.groupBoxTipoLivellazione.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTipoLivellazione
            // 
            this.groupBoxTipoLivellazione.Controls.Add(this.buttonCalcolaRaggio);
            this.groupBoxTipoLivellazione.Controls.Add(this.textBoxRifrazione);
            this.groupBoxTipoLivellazione.Controls.Add(this.textBoxQuota);
            this.groupBoxTipoLivellazione.Controls.Add(this.labelQuota);
            this.groupBoxTipoLivellazione.Controls.Add(this.textBoxAltimetrica3);
            this.groupBoxTipoLivellazione.Controls.Add(this.textBoxRaggio);
            this.groupBoxTipoLivellazione.Controls.Add(this.textBoxAltimetrica2);
            this.groupBoxTipoLivellazione.Controls.Add(this.textBoxAltimetrica);
            this.groupBoxTipoLivellazione.Controls.Add(this.labelAltimetrica3);
            this.groupBoxTipoLivellazione.Controls.Add(this.labelRifrazione);
            this.groupBoxTipoLivellazione.Controls.Add(this.labelAltimetrica2);
            this.groupBoxTipoLivellazione.Controls.Add(this.labelRaggio);
            this.groupBoxTipoLivellazione.Controls.Add(this.labelAltimetrica);
            this.groupBoxTipoLivellazione.Controls.Add(this.radioButtonTipoLivellazione1);
            this.groupBoxTipoLivellazione.Controls.Add(this.radioButtonTipoLivellazione0);
            this.groupBoxTipoLivellazione.Location = new System.Drawing.Point(4, 4);
            this.groupBoxTipoLivellazione.Name = "groupBoxTipoLivellazione";
            this.groupBoxTipoLivellazione.Size = new System.Drawing.Size(432, 119);
            this.groupBoxTipoLivellazione.TabIndex = 0;
            this.groupBoxTipoLivellazione.TabStop = false;
            this.groupBoxTipoLivellazione.Text = "groupBox1";
            // 
            // textBoxAltimetrica3
            // 
            this.textBoxAltimetrica3.Location = new System.Drawing.Point(273, 92);
            this.textBoxAltimetrica3.Name = "textBoxAltimetrica3";
            this.textBoxAltimetrica3.Size = new System.Drawing.Size(80, 20);
            this.textBoxAltimetrica3.TabIndex = 10;
            this.textBoxAltimetrica3.Validated += new System.EventHandler(this.textBoxAltimetrica3_Validated);
            this.textBoxAltimetrica3.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAltimetrica3_Validating);
            // 
            // textBoxAltimetrica2
            // 
            this.textBoxAltimetrica2.Location = new System.Drawing.Point(273, 68);
            this.textBoxAltimetrica2.Name = "textBoxAltimetrica2";
            this.textBoxAltimetrica2.Size = new System.Drawing.Size(80, 20);
            this.textBoxAltimetrica2.TabIndex = 8;
            this.textBoxAltimetrica2.Validated += new System.EventHandler(this.textBoxAltimetrica2_Validated);
            this.textBoxAltimetrica2.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAltimetrica2_Validating);
            // 
            // textBoxAltimetrica
            // 
            this.textBoxAltimetrica.Location = new System.Drawing.Point(273, 45);
            this.textBoxAltimetrica.Name = "textBoxAltimetrica";
            this.textBoxAltimetrica.Size = new System.Drawing.Size(80, 20);
            this.textBoxAltimetrica.TabIndex = 7;
            this.textBoxAltimetrica.Validated += new System.EventHandler(this.textBoxAltimetrica_Validated);
            this.textBoxAltimetrica.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAltimetrica_Validating);
            // 
            // labelAltimetrica3
            // 
            this.labelAltimetrica3.AutoSize = true;
            this.labelAltimetrica3.Location = new System.Drawing.Point(7, 95);
            this.labelAltimetrica3.Name = "labelAltimetrica3";
            this.labelAltimetrica3.Size = new System.Drawing.Size(35, 13);
            this.labelAltimetrica3.TabIndex = 5;
            this.labelAltimetrica3.Text = "label3";
            // 
            // labelAltimetrica2
            // 
            this.labelAltimetrica2.AutoSize = true;
            this.labelAltimetrica2.Location = new System.Drawing.Point(7, 71);
            this.labelAltimetrica2.Name = "labelAltimetrica2";
            this.labelAltimetrica2.Size = new System.Drawing.Size(35, 13);
            this.labelAltimetrica2.TabIndex = 4;
            this.labelAltimetrica2.Text = "label2";
            // 
            // labelAltimetrica
            // 
            this.labelAltimetrica.AutoSize = true;
            this.labelAltimetrica.Location = new System.Drawing.Point(7, 48);
            this.labelAltimetrica.Name = "labelAltimetrica";
            this.labelAltimetrica.Size = new System.Drawing.Size(35, 13);
            this.labelAltimetrica.TabIndex = 3;
            this.labelAltimetrica.Text = "label1";
            // 
            // radioButtonTipoLivellazione1
            // 
            this.radioButtonTipoLivellazione1.AutoSize = true;
            this.radioButtonTipoLivellazione1.Location = new System.Drawing.Point(220, 20);
            this.radioButtonTipoLivellazione1.Name = "radioButtonTipoLivellazione1";
            this.radioButtonTipoLivellazione1.Size = new System.Drawing.Size(85, 17);
            this.radioButtonTipoLivellazione1.TabIndex = 1;
            this.radioButtonTipoLivellazione1.TabStop = true;
            this.radioButtonTipoLivellazione1.Text = "radioButton2";
            this.radioButtonTipoLivellazione1.UseVisualStyleBackColor = true;
            this.radioButtonTipoLivellazione1.Click += new System.EventHandler(this.radioButtonTipoLivellazione1_Click);
            // 
            // radioButtonTipoLivellazione0
            // 
            this.radioButtonTipoLivellazione0.AutoSize = true;
            this.radioButtonTipoLivellazione0.Location = new System.Drawing.Point(10, 20);
            this.radioButtonTipoLivellazione0.Name = "radioButtonTipoLivellazione0";
            this.radioButtonTipoLivellazione0.Size = new System.Drawing.Size(85, 17);
            this.radioButtonTipoLivellazione0.TabIndex = 0;
            this.radioButtonTipoLivellazione0.TabStop = true;
            this.radioButtonTipoLivellazione0.Text = "radioButton1";
            this.radioButtonTipoLivellazione0.UseVisualStyleBackColor = true;
            this.radioButtonTipoLivellazione0.Click += new System.EventHandler(this.radioButtonTipoLivellazione0_Click);
            // 
            // labelQuota
            // 
            this.labelQuota.AutoSize = true;
            this.labelQuota.Location = new System.Drawing.Point(7, 95);
            this.labelQuota.Name = "labelQuota";
            this.labelQuota.Size = new System.Drawing.Size(35, 13);
            this.labelQuota.TabIndex = 8;
            this.labelQuota.Text = "label4";
            // 
            // labelRifrazione
            // 
            this.labelRifrazione.AutoSize = true;
            this.labelRifrazione.Location = new System.Drawing.Point(7, 71);
            this.labelRifrazione.Name = "labelRifrazione";
            this.labelRifrazione.Size = new System.Drawing.Size(35, 13);
            this.labelRifrazione.TabIndex = 7;
            this.labelRifrazione.Text = "label5";
            // 
            // labelRaggio
            // 
            this.labelRaggio.AutoSize = true;
            this.labelRaggio.Location = new System.Drawing.Point(7, 48);
            this.labelRaggio.Name = "labelRaggio";
            this.labelRaggio.Size = new System.Drawing.Size(35, 13);
            this.labelRaggio.TabIndex = 6;
            this.labelRaggio.Text = "label6";
            // 
            // textBoxQuota
            // 
            this.textBoxQuota.Location = new System.Drawing.Point(273, 92);
            this.textBoxQuota.Name = "textBoxQuota";
            this.textBoxQuota.Size = new System.Drawing.Size(80, 20);
            this.textBoxQuota.TabIndex = 6;
            this.textBoxQuota.Validated += new System.EventHandler(this.textBoxQuota_Validated);
            this.textBoxQuota.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxQuota_Validating);
            // 
            // textBoxRaggio
            // 
            this.textBoxRaggio.Location = new System.Drawing.Point(273, 45);
            this.textBoxRaggio.Name = "textBoxRaggio";
            this.textBoxRaggio.Size = new System.Drawing.Size(80, 20);
            this.textBoxRaggio.TabIndex = 9;
            this.textBoxRaggio.Validated += new System.EventHandler(this.textBoxRaggio_Validated);
            this.textBoxRaggio.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRaggio_Validating);
            // 
            // textBoxRifrazione
            // 
            this.textBoxRifrazione.Location = new System.Drawing.Point(273, 68);
            this.textBoxRifrazione.Name = "textBoxRifrazione";
            this.textBoxRifrazione.Size = new System.Drawing.Size(80, 20);
            this.textBoxRifrazione.TabIndex = 11;
            this.textBoxRifrazione.Validated += new System.EventHandler(this.textBoxRifrazione_Validated);
            this.textBoxRifrazione.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRifrazione_Validating);
            // 
            // buttonCalcolaRaggio
            // 
            this.buttonCalcolaRaggio.Location = new System.Drawing.Point(358, 45);
            this.buttonCalcolaRaggio.Name = "buttonCalcolaRaggio";
            this.buttonCalcolaRaggio.Size = new System.Drawing.Size(68, 23);
            this.buttonCalcolaRaggio.TabIndex = 14;
            this.buttonCalcolaRaggio.Text = "Calcola...";
            this.buttonCalcolaRaggio.UseVisualStyleBackColor = true;
            this.buttonCalcolaRaggio.Visible = false;
            this.buttonCalcolaRaggio.Click += new System.EventHandler(this.buttonCalcolaRaggio_Click);
            // 
            // CalcoloTipoCalcoloLiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxTipoLivellazione);
            this.Name = "CalcoloTipoCalcoloLiv";
            this.Size = new System.Drawing.Size(443, 131);
            this.groupBoxTipoLivellazione.ResumeLayout(false);
            this.groupBoxTipoLivellazione.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxTipoLivellazione;
        private System.Windows.Forms.Label labelAltimetrica3;
        private System.Windows.Forms.Label labelAltimetrica2;
        private System.Windows.Forms.Label labelAltimetrica;
        private System.Windows.Forms.RadioButton radioButtonTipoLivellazione1;
        private System.Windows.Forms.RadioButton radioButtonTipoLivellazione0;
        private System.Windows.Forms.Label labelQuota;
        private System.Windows.Forms.Label labelRifrazione;
        private System.Windows.Forms.Label labelRaggio;
        private System.Windows.Forms.TextBox textBoxAltimetrica3;
        private System.Windows.Forms.TextBox textBoxAltimetrica2;
        private System.Windows.Forms.TextBox textBoxAltimetrica;
        private System.Windows.Forms.TextBox textBoxQuota;
        private System.Windows.Forms.TextBox textBoxRaggio;
        private System.Windows.Forms.TextBox textBoxRifrazione;
        private System.Windows.Forms.Button buttonCalcolaRaggio;
    }
}
