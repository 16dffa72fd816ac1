namespace Quatania.cdrilievo
{
    partial class CalcoloTipoCalcolo3D
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxTipoRiduzione3D = new System.Windows.Forms.GroupBox();
            this.buttonCalcola = new System.Windows.Forms.Button();
            this.comboBoxTrasformazioneCoordinate = new System.Windows.Forms.ComboBox();
            this.comboBoxTrasformazionePNoti = new System.Windows.Forms.ComboBox();
            this.textBoxRifrazione = new System.Windows.Forms.TextBox();
            this.textBoxQuota = new System.Windows.Forms.TextBox();
            this.textBoxRaggio = new System.Windows.Forms.TextBox();
            this.labelTrasformazioneCoordinate = new System.Windows.Forms.Label();
            this.labelTrasformazionePNoti = new System.Windows.Forms.Label();
            this.labelRifrazione = new System.Windows.Forms.Label();
            this.labelQuota = new System.Windows.Forms.Label();
            this.labelRaggio = new System.Windows.Forms.Label();
            this.radioButtonRiduzione2 = new System.Windows.Forms.RadioButton();
            this.radioButtonRiduzione1 = new System.Windows.Forms.RadioButton();
            this.radioButtonRiduzione0 = new System.Windows.Forms.RadioButton();
            this.groupBoxTipoRiduzione3D.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTipoRiduzione3D
            // 
            this.groupBoxTipoRiduzione3D.Controls.Add(this.buttonCalcola);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.comboBoxTrasformazioneCoordinate);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.comboBoxTrasformazionePNoti);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.textBoxRifrazione);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.textBoxQuota);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.textBoxRaggio);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.labelTrasformazioneCoordinate);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.labelTrasformazionePNoti);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.labelRifrazione);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.labelQuota);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.labelRaggio);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.radioButtonRiduzione2);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.radioButtonRiduzione1);
            this.groupBoxTipoRiduzione3D.Controls.Add(this.radioButtonRiduzione0);
            this.groupBoxTipoRiduzione3D.Location = new System.Drawing.Point(3, 3);
            this.groupBoxTipoRiduzione3D.Name = "groupBoxTipoRiduzione3D";
            this.groupBoxTipoRiduzione3D.Size = new System.Drawing.Size(432, 204);
            this.groupBoxTipoRiduzione3D.TabIndex = 4;
            this.groupBoxTipoRiduzione3D.TabStop = false;
            this.groupBoxTipoRiduzione3D.Text = "groupBox1";
            // 
            // buttonCalcola
            // 
            this.buttonCalcola.Location = new System.Drawing.Point(356, 52);
            this.buttonCalcola.Name = "buttonCalcola";
            this.buttonCalcola.Size = new System.Drawing.Size(68, 23);
            this.buttonCalcola.TabIndex = 13;
            this.buttonCalcola.Text = "Calcola...";
            this.buttonCalcola.UseVisualStyleBackColor = true;
            this.buttonCalcola.Visible = false;
            this.buttonCalcola.Click += new System.EventHandler(this.buttonCalcola_Click);
            // 
            // comboBoxTrasformazioneCoordinate
            // 
            this.comboBoxTrasformazioneCoordinate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrasformazioneCoordinate.FormattingEnabled = true;
            this.comboBoxTrasformazioneCoordinate.Location = new System.Drawing.Point(209, 169);
            this.comboBoxTrasformazioneCoordinate.Name = "comboBoxTrasformazioneCoordinate";
            this.comboBoxTrasformazioneCoordinate.Size = new System.Drawing.Size(215, 21);
            this.comboBoxTrasformazioneCoordinate.TabIndex = 12;
            this.comboBoxTrasformazioneCoordinate.Visible = false;
            this.comboBoxTrasformazioneCoordinate.SelectedIndexChanged += new System.EventHandler(this.comboBoxTrasformazioneCoordinate_SelectedIndexChanged);
            // 
            // comboBoxTrasformazionePNoti
            // 
            this.comboBoxTrasformazionePNoti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrasformazionePNoti.FormattingEnabled = true;
            this.comboBoxTrasformazionePNoti.Location = new System.Drawing.Point(209, 142);
            this.comboBoxTrasformazionePNoti.Name = "comboBoxTrasformazionePNoti";
            this.comboBoxTrasformazionePNoti.Size = new System.Drawing.Size(215, 21);
            this.comboBoxTrasformazionePNoti.TabIndex = 11;
            this.comboBoxTrasformazionePNoti.Visible = false;
            this.comboBoxTrasformazionePNoti.SelectedIndexChanged += new System.EventHandler(this.comboBoxTrasformazionePNoti_SelectedIndexChanged);
            // 
            // textBoxRifrazione
            // 
            this.textBoxRifrazione.Location = new System.Drawing.Point(259, 115);
            this.textBoxRifrazione.Name = "textBoxRifrazione";
            this.textBoxRifrazione.Size = new System.Drawing.Size(80, 20);
            this.textBoxRifrazione.TabIndex = 10;
            this.textBoxRifrazione.Visible = false;
            this.textBoxRifrazione.Validated += new System.EventHandler(this.textBoxRifrazione_Validated);
            this.textBoxRifrazione.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRifrazione_Validating);
            // 
            // textBoxQuota
            // 
            this.textBoxQuota.Location = new System.Drawing.Point(259, 86);
            this.textBoxQuota.Name = "textBoxQuota";
            this.textBoxQuota.Size = new System.Drawing.Size(80, 20);
            this.textBoxQuota.TabIndex = 9;
            this.textBoxQuota.Visible = false;
            this.textBoxQuota.Validated += new System.EventHandler(this.textBoxQuota_Validated);
            this.textBoxQuota.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxQuota_Validating);
            // 
            // textBoxRaggio
            // 
            this.textBoxRaggio.Location = new System.Drawing.Point(259, 55);
            this.textBoxRaggio.Name = "textBoxRaggio";
            this.textBoxRaggio.Size = new System.Drawing.Size(80, 20);
            this.textBoxRaggio.TabIndex = 8;
            this.textBoxRaggio.Visible = false;
            this.textBoxRaggio.Validated += new System.EventHandler(this.textBoxRaggio_Validated);
            this.textBoxRaggio.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRaggio_Validating);
            // 
            // labelTrasformazioneCoordinate
            // 
            this.labelTrasformazioneCoordinate.AutoSize = true;
            this.labelTrasformazioneCoordinate.Location = new System.Drawing.Point(6, 172);
            this.labelTrasformazioneCoordinate.Name = "labelTrasformazioneCoordinate";
            this.labelTrasformazioneCoordinate.Size = new System.Drawing.Size(35, 13);
            this.labelTrasformazioneCoordinate.TabIndex = 7;
            this.labelTrasformazioneCoordinate.Text = "label5";
            this.labelTrasformazioneCoordinate.Visible = false;
            // 
            // labelTrasformazionePNoti
            // 
            this.labelTrasformazionePNoti.AutoSize = true;
            this.labelTrasformazionePNoti.Location = new System.Drawing.Point(6, 142);
            this.labelTrasformazionePNoti.Name = "labelTrasformazionePNoti";
            this.labelTrasformazionePNoti.Size = new System.Drawing.Size(35, 13);
            this.labelTrasformazionePNoti.TabIndex = 6;
            this.labelTrasformazionePNoti.Text = "label4";
            this.labelTrasformazionePNoti.Visible = false;
            // 
            // labelRifrazione
            // 
            this.labelRifrazione.AutoSize = true;
            this.labelRifrazione.Location = new System.Drawing.Point(6, 116);
            this.labelRifrazione.Name = "labelRifrazione";
            this.labelRifrazione.Size = new System.Drawing.Size(35, 13);
            this.labelRifrazione.TabIndex = 5;
            this.labelRifrazione.Text = "label3";
            this.labelRifrazione.Visible = false;
            // 
            // labelQuota
            // 
            this.labelQuota.AutoSize = true;
            this.labelQuota.Location = new System.Drawing.Point(6, 87);
            this.labelQuota.Name = "labelQuota";
            this.labelQuota.Size = new System.Drawing.Size(35, 13);
            this.labelQuota.TabIndex = 4;
            this.labelQuota.Text = "label2";
            this.labelQuota.Visible = false;
            // 
            // labelRaggio
            // 
            this.labelRaggio.AutoSize = true;
            this.labelRaggio.Location = new System.Drawing.Point(6, 58);
            this.labelRaggio.Name = "labelRaggio";
            this.labelRaggio.Size = new System.Drawing.Size(35, 13);
            this.labelRaggio.TabIndex = 3;
            this.labelRaggio.Text = "label1";
            this.labelRaggio.Visible = false;
            // 
            // radioButtonRiduzione2
            // 
            this.radioButtonRiduzione2.AutoSize = true;
            this.radioButtonRiduzione2.Location = new System.Drawing.Point(274, 23);
            this.radioButtonRiduzione2.Name = "radioButtonRiduzione2";
            this.radioButtonRiduzione2.Size = new System.Drawing.Size(85, 17);
            this.radioButtonRiduzione2.TabIndex = 2;
            this.radioButtonRiduzione2.TabStop = true;
            this.radioButtonRiduzione2.Text = "radioButton3";
            this.radioButtonRiduzione2.UseVisualStyleBackColor = true;
            this.radioButtonRiduzione2.Click += new System.EventHandler(this.radioButtonRiduzione2_Click);
            // 
            // radioButtonRiduzione1
            // 
            this.radioButtonRiduzione1.AutoSize = true;
            this.radioButtonRiduzione1.Location = new System.Drawing.Point(137, 23);
            this.radioButtonRiduzione1.Name = "radioButtonRiduzione1";
            this.radioButtonRiduzione1.Size = new System.Drawing.Size(85, 17);
            this.radioButtonRiduzione1.TabIndex = 1;
            this.radioButtonRiduzione1.TabStop = true;
            this.radioButtonRiduzione1.Text = "radioButton2";
            this.radioButtonRiduzione1.UseVisualStyleBackColor = true;
            this.radioButtonRiduzione1.Click += new System.EventHandler(this.radioButtonRiduzione1_Click);
            // 
            // radioButtonRiduzione0
            // 
            this.radioButtonRiduzione0.AutoSize = true;
            this.radioButtonRiduzione0.Location = new System.Drawing.Point(6, 23);
            this.radioButtonRiduzione0.Name = "radioButtonRiduzione0";
            this.radioButtonRiduzione0.Size = new System.Drawing.Size(85, 17);
            this.radioButtonRiduzione0.TabIndex = 0;
            this.radioButtonRiduzione0.TabStop = true;
            this.radioButtonRiduzione0.Text = "radioButton1";
            this.radioButtonRiduzione0.UseVisualStyleBackColor = true;
            this.radioButtonRiduzione0.Click += new System.EventHandler(this.radioButtonRiduzione0_Click);
            // 
            // CalcoloTipoCalcolo3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxTipoRiduzione3D);
            this.Name = "CalcoloTipoCalcolo3D";
            this.Size = new System.Drawing.Size(439, 210);
            this.groupBoxTipoRiduzione3D.ResumeLayout(false);
            this.groupBoxTipoRiduzione3D.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBoxTipoRiduzione3D;
        private System.Windows.Forms.Button buttonCalcola;
        private System.Windows.Forms.ComboBox comboBoxTrasformazioneCoordinate;
        private System.Windows.Forms.ComboBox comboBoxTrasformazionePNoti;
        private System.Windows.Forms.TextBox textBoxRifrazione;
        private System.Windows.Forms.TextBox textBoxQuota;
        private System.Windows.Forms.TextBox textBoxRaggio;
        private System.Windows.Forms.Label labelTrasformazioneCoordinate;
        private System.Windows.Forms.Label labelTrasformazionePNoti;
        private System.Windows.Forms.Label labelRifrazione;
        private System.Windows.Forms.Label labelQuota;
        private System.Windows.Forms.Label labelRaggio;
        private System.Windows.Forms.RadioButton radioButtonRiduzione2;
        private System.Windows.Forms.RadioButton radioButtonRiduzione1;
        private System.Windows.Forms.RadioButton radioButtonRiduzione0;
    }
}
