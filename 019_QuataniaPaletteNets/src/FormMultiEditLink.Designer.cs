namespace Quatania.PaletteNets
{
	partial class FormMultiEditLink
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tb_numEl;
        private System.Windows.Forms.TextBox tb_spessore;
        private System.Windows.Forms.TextBox tb_diametro;
        private System.Windows.Forms.TextBox tb_offsetOUT;
        private System.Windows.Forms.TextBox tb_offsetIN;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button b_cancel;
		private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tb_desc;
		private System.Windows.Forms.ComboBox cb_tipo;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cb_tipolinea;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label l_desc;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cb_material;
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
		private void InitializeComponent()
		{
            this.panelMain = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tb_numEl = new System.Windows.Forms.TextBox();
            this.tb_spessore = new System.Windows.Forms.TextBox();
            this.tb_diametro = new System.Windows.Forms.TextBox();
            this.tb_offsetOUT = new System.Windows.Forms.TextBox();
            this.tb_offsetIN = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.b_cancel = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tb_desc = new System.Windows.Forms.TextBox();
            this.cb_tipo = new System.Windows.Forms.ComboBox();
            this.cb_tipolinea = new System.Windows.Forms.ComboBox();
            this.cb_material = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.l_desc = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            //
            // panelMain
            //
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.groupBox1);
            this.panelMain.Controls.Add(this.b_cancel);
            this.panelMain.Controls.Add(this.b_ok);
            this.panelMain.Controls.Add(this.groupBox3);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(241, 380);
            this.panelMain.TabIndex = 0;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.tb_numEl);
            this.groupBox1.Controls.Add(this.tb_spessore);
            this.groupBox1.Controls.Add(this.tb_diametro);
            this.groupBox1.Controls.Add(this.tb_offsetOUT);
            this.groupBox1.Controls.Add(this.tb_offsetIN);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 149);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 182);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Geometria";
            //
            // tb_numEl
            //
            this.tb_numEl.Location = new System.Drawing.Point(116, 151);
            this.tb_numEl.Name = "tb_numEl";
            this.tb_numEl.Size = new System.Drawing.Size(93, 20);
            this.tb_numEl.TabIndex = 4;
            //
            // tb_spessore
            //
            this.tb_spessore.Location = new System.Drawing.Point(116, 118);
            this.tb_spessore.Name = "tb_spessore";
            this.tb_spessore.Size = new System.Drawing.Size(93, 20);
            this.tb_spessore.TabIndex = 3;
            //
            // tb_diametro
            //
            this.tb_diametro.Location = new System.Drawing.Point(116, 85);
            this.tb_diametro.Name = "tb_diametro";
            this.tb_diametro.Size = new System.Drawing.Size(93, 20);
            this.tb_diametro.TabIndex = 2;
            //
            // tb_offsetOUT
            //
            this.tb_offsetOUT.Location = new System.Drawing.Point(116, 52);
            this.tb_offsetOUT.Name = "tb_offsetOUT";
            this.tb_offsetOUT.Size = new System.Drawing.Size(93, 20);
            this.tb_offsetOUT.TabIndex = 1;
            //
            // tb_offsetIN
            //
            this.tb_offsetIN.Location = new System.Drawing.Point(116, 19);
            this.tb_offsetIN.Name = "tb_offsetIN";
            this.tb_offsetIN.Size = new System.Drawing.Size(93, 20);
            this.tb_offsetIN.TabIndex = 0;
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "N° tubazioni parallele";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Spessore [m]";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Diametro [m]";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Offset finale [m]";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Offset Iniziale [m]";
            //
            // b_cancel
            //
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancel.Image = global::Quatania.PaletteNets.Properties.Resources.cancel;
            this.b_cancel.Location = new System.Drawing.Point(128, 339);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(101, 31);
            this.b_cancel.TabIndex = 3;
            this.b_cancel.UseVisualStyleBackColor = true;
            //
            // b_ok
            //
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ok.Image = global::Quatania.PaletteNets.Properties.Resources.ok;
            this.b_ok.Location = new System.Drawing.Point(12, 339);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(101, 31);
            this.b_ok.TabIndex = 2;
            this.b_ok.UseVisualStyleBackColor = true;
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.tb_desc);
            this.groupBox3.Controls.Add(this.cb_tipo);
            this.groupBox3.Controls.Add(this.cb_tipolinea);
            this.groupBox3.Controls.Add(this.cb_material);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.l_desc);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(12, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(217, 129);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Caratteristiche";
            //
            // tb_desc
            //
            this.tb_desc.Location = new System.Drawing.Point(99, 43);
            this.tb_desc.Name = "tb_desc";
            this.tb_desc.Size = new System.Drawing.Size(110, 20);
            this.tb_desc.TabIndex = 1;
            //
            // cb_tipo
            //
            this.cb_tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipo.FormattingEnabled = true;
            this.cb_tipo.Location = new System.Drawing.Point(99, 15);
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new System.Drawing.Size(110, 21);
            this.cb_tipo.TabIndex = 0;
            //
            // cb_tipolinea
            //
            this.cb_tipolinea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipolinea.FormattingEnabled = true;
            this.cb_tipolinea.Location = new System.Drawing.Point(99, 70);
            this.cb_tipolinea.Name = "cb_tipolinea";
            this.cb_tipolinea.Size = new System.Drawing.Size(110, 21);
            this.cb_tipolinea.TabIndex = 2;
            //
            // cb_material
            //
            this.cb_material.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_material.FormattingEnabled = true;
            this.cb_material.Location = new System.Drawing.Point(99, 98);
            this.cb_material.Name = "cb_material";
            this.cb_material.Size = new System.Drawing.Size(110, 21);
            this.cb_material.TabIndex = 3;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Tipo";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipo linea";
            //
            // l_desc
            //
            this.l_desc.AutoSize = true;
            this.l_desc.Location = new System.Drawing.Point(6, 46);
            this.l_desc.Name = "l_desc";
            this.l_desc.Size = new System.Drawing.Size(62, 13);
            this.l_desc.TabIndex = 0;
            this.l_desc.Text = "Descrizione";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Materiale";
            //
            // FormMultiEditLink
            //
            this.AcceptButton = this.b_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancel;
            this.ClientSize = new System.Drawing.Size(241, 380);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMultiEditLink";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormMultiEditLink";
            this.panelMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
