namespace CDIFCApp
{
    partial class FormSettings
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
            this.l_representation = new System.Windows.Forms.Label();
            this.cb_representation = new System.Windows.Forms.ComboBox();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_annulla = new System.Windows.Forms.Button();
            this.gb_polypnt = new System.Windows.Forms.GroupBox();
            this.ck_polypnt = new System.Windows.Forms.CheckBox();
            this.tb_poly = new System.Windows.Forms.TextBox();
            this.tb_point = new System.Windows.Forms.TextBox();
            this.l_poly = new System.Windows.Forms.Label();
            this.l_point = new System.Windows.Forms.Label();
            this.l_versione = new System.Windows.Forms.Label();
            this.gb_traslation = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.b_pntModello = new System.Windows.Forms.Button();
            this.tb_zo = new System.Windows.Forms.TextBox();
            this.tb_xo = new System.Windows.Forms.TextBox();
            this.tb_yo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ck_traslazione = new System.Windows.Forms.CheckBox();
            this.gb_polypnt.SuspendLayout();
            this.gb_traslation.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_representation
            // 
            this.l_representation.AutoSize = true;
            this.l_representation.Location = new System.Drawing.Point(12, 47);
            this.l_representation.Name = "l_representation";
            this.l_representation.Size = new System.Drawing.Size(200, 13);
            this.l_representation.TabIndex = 0;
            this.l_representation.Text = "Tipo di rappresentazione solidi e superfici";
            // 
            // cb_representation
            // 
            this.cb_representation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_representation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_representation.FormattingEnabled = true;
            this.cb_representation.Location = new System.Drawing.Point(243, 44);
            this.cb_representation.Name = "cb_representation";
            this.cb_representation.Size = new System.Drawing.Size(110, 21);
            this.cb_representation.TabIndex = 1;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(104, 305);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 23);
            this.b_ok.TabIndex = 3;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // b_annulla
            // 
            this.b_annulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_annulla.Location = new System.Drawing.Point(185, 305);
            this.b_annulla.Name = "b_annulla";
            this.b_annulla.Size = new System.Drawing.Size(75, 23);
            this.b_annulla.TabIndex = 3;
            this.b_annulla.Text = "Annulla";
            this.b_annulla.UseVisualStyleBackColor = true;
            // 
            // gb_polypnt
            // 
            this.gb_polypnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_polypnt.Controls.Add(this.ck_polypnt);
            this.gb_polypnt.Controls.Add(this.tb_poly);
            this.gb_polypnt.Controls.Add(this.tb_point);
            this.gb_polypnt.Controls.Add(this.l_poly);
            this.gb_polypnt.Controls.Add(this.l_point);
            this.gb_polypnt.Location = new System.Drawing.Point(12, 86);
            this.gb_polypnt.Name = "gb_polypnt";
            this.gb_polypnt.Size = new System.Drawing.Size(340, 78);
            this.gb_polypnt.TabIndex = 4;
            this.gb_polypnt.TabStop = false;
            // 
            // ck_polypnt
            // 
            this.ck_polypnt.AutoSize = true;
            this.ck_polypnt.Location = new System.Drawing.Point(3, 0);
            this.ck_polypnt.Name = "ck_polypnt";
            this.ck_polypnt.Size = new System.Drawing.Size(210, 17);
            this.ck_polypnt.TabIndex = 5;
            this.ck_polypnt.Text = "Esporta punti e polilinee come solidi 3D";
            this.ck_polypnt.UseVisualStyleBackColor = true;
            this.ck_polypnt.CheckedChanged += new System.EventHandler(this.ck_polypnt_CheckedChanged);
            // 
            // tb_poly
            // 
            this.tb_poly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_poly.Location = new System.Drawing.Point(255, 48);
            this.tb_poly.Name = "tb_poly";
            this.tb_poly.Size = new System.Drawing.Size(77, 20);
            this.tb_poly.TabIndex = 1;
            // 
            // tb_point
            // 
            this.tb_point.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_point.Location = new System.Drawing.Point(255, 22);
            this.tb_point.Name = "tb_point";
            this.tb_point.Size = new System.Drawing.Size(77, 20);
            this.tb_point.TabIndex = 1;
            // 
            // l_poly
            // 
            this.l_poly.AutoSize = true;
            this.l_poly.Location = new System.Drawing.Point(16, 52);
            this.l_poly.Name = "l_poly";
            this.l_poly.Size = new System.Drawing.Size(208, 13);
            this.l_poly.TabIndex = 0;
            this.l_poly.Text = "Spessore delle polilinee (raggio del cilindro)";
            // 
            // l_point
            // 
            this.l_point.AutoSize = true;
            this.l_point.Location = new System.Drawing.Point(16, 25);
            this.l_point.Name = "l_point";
            this.l_point.Size = new System.Drawing.Size(176, 13);
            this.l_point.TabIndex = 0;
            this.l_point.Text = "Spessore dei punti (lato del cubetto)";
            // 
            // l_versione
            // 
            this.l_versione.AutoSize = true;
            this.l_versione.Location = new System.Drawing.Point(16, 12);
            this.l_versione.Name = "l_versione";
            this.l_versione.Size = new System.Drawing.Size(29, 13);
            this.l_versione.TabIndex = 6;
            this.l_versione.Text = "label";
            // 
            // gb_traslation
            // 
            this.gb_traslation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_traslation.Controls.Add(this.groupBox2);
            this.gb_traslation.Controls.Add(this.ck_traslazione);
            this.gb_traslation.Location = new System.Drawing.Point(11, 170);
            this.gb_traslation.Name = "gb_traslation";
            this.gb_traslation.Size = new System.Drawing.Size(341, 126);
            this.gb_traslation.TabIndex = 8;
            this.gb_traslation.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.b_pntModello);
            this.groupBox2.Controls.Add(this.tb_zo);
            this.groupBox2.Controls.Add(this.tb_xo);
            this.groupBox2.Controls.Add(this.tb_yo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(7, 23);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(326, 92);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Punto origine";
            // 
            // b_pntModello
            // 
            this.b_pntModello.Location = new System.Drawing.Point(234, 22);
            this.b_pntModello.Name = "b_pntModello";
            this.b_pntModello.Size = new System.Drawing.Size(86, 61);
            this.b_pntModello.TabIndex = 3;
            this.b_pntModello.Text = "Scegli punto da disegno...";
            this.b_pntModello.UseVisualStyleBackColor = true;
            // 
            // tb_zo
            // 
            this.tb_zo.Location = new System.Drawing.Point(26, 67);
            this.tb_zo.Name = "tb_zo";
            this.tb_zo.Size = new System.Drawing.Size(202, 20);
            this.tb_zo.TabIndex = 2;
            // 
            // tb_xo
            // 
            this.tb_xo.Location = new System.Drawing.Point(26, 19);
            this.tb_xo.Name = "tb_xo";
            this.tb_xo.Size = new System.Drawing.Size(202, 20);
            this.tb_xo.TabIndex = 2;
            // 
            // tb_yo
            // 
            this.tb_yo.Location = new System.Drawing.Point(26, 43);
            this.tb_yo.Name = "tb_yo";
            this.tb_yo.Size = new System.Drawing.Size(202, 20);
            this.tb_yo.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Y";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Z";
            // 
            // ck_traslazione
            // 
            this.ck_traslazione.AutoSize = true;
            this.ck_traslazione.Location = new System.Drawing.Point(6, 0);
            this.ck_traslazione.Name = "ck_traslazione";
            this.ck_traslazione.Size = new System.Drawing.Size(119, 17);
            this.ck_traslazione.TabIndex = 0;
            this.ck_traslazione.Text = "Traslazione modello";
            this.ck_traslazione.UseVisualStyleBackColor = true;
            // 
            // FormSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(365, 336);
            this.Controls.Add(this.gb_traslation);
            this.Controls.Add(this.l_versione);
            this.Controls.Add(this.gb_polypnt);
            this.Controls.Add(this.b_annulla);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.cb_representation);
            this.Controls.Add(this.l_representation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazioni";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSettings_FormClosing);
            this.gb_polypnt.ResumeLayout(false);
            this.gb_polypnt.PerformLayout();
            this.gb_traslation.ResumeLayout(false);
            this.gb_traslation.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label l_representation;
        private System.Windows.Forms.ComboBox cb_representation;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_annulla;
        private System.Windows.Forms.GroupBox gb_polypnt;
        private System.Windows.Forms.TextBox tb_poly;
        private System.Windows.Forms.TextBox tb_point;
        private System.Windows.Forms.Label l_poly;
        private System.Windows.Forms.Label l_point;
        private System.Windows.Forms.CheckBox ck_polypnt;
        private System.Windows.Forms.Label l_versione;
        private System.Windows.Forms.GroupBox gb_traslation;
        private System.Windows.Forms.CheckBox ck_traslazione;
        private System.Windows.Forms.Button b_pntModello;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tb_zo;
        private System.Windows.Forms.TextBox tb_xo;
        private System.Windows.Forms.TextBox tb_yo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
