namespace PointCloudForm
{
    partial class UserControlSelData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSelData));
            this.cloudtbox = new System.Windows.Forms.TextBox();
            this.label_select = new System.Windows.Forms.Label();
            this.button_SelectEntity = new System.Windows.Forms.Button();
            this.label_align = new System.Windows.Forms.Label();
            this.button_seltra = new System.Windows.Forms.Button();
            this.label_prof = new System.Windows.Forms.Label();
            this.button_prof = new System.Windows.Forms.Button();
            this.label_sez = new System.Windows.Forms.Label();
            this.button_sez = new System.Windows.Forms.Button();
            this.textBox_align = new System.Windows.Forms.TextBox();
            this.textBox_prof = new System.Windows.Forms.TextBox();
            this.textBox_poly = new System.Windows.Forms.TextBox();
            this.button_seldwg = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBox_band = new System.Windows.Forms.TextBox();
            this.label_band = new System.Windows.Forms.Label();
            this.radioButDistcolor = new System.Windows.Forms.RadioButton();
            this.radioButPointcolor = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cloudtbox
            // 
            this.cloudtbox.Location = new System.Drawing.Point(21, 47);
            this.cloudtbox.Name = "cloudtbox";
            this.cloudtbox.Size = new System.Drawing.Size(316, 20);
            this.cloudtbox.TabIndex = 9;
            // 
            // label_select
            // 
            this.label_select.AutoSize = true;
            this.label_select.Location = new System.Drawing.Point(24, 21);
            this.label_select.Name = "label_select";
            this.label_select.Size = new System.Drawing.Size(105, 13);
            this.label_select.TabIndex = 7;
            this.label_select.Text = "Seleziona la  nuvola:";
            // 
            // button_SelectEntity
            // 
            this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
            this.button_SelectEntity.Location = new System.Drawing.Point(146, 7);
            this.button_SelectEntity.Name = "button_SelectEntity";
            this.button_SelectEntity.Size = new System.Drawing.Size(53, 35);
            this.button_SelectEntity.TabIndex = 8;
            this.button_SelectEntity.UseVisualStyleBackColor = true;
            this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
            // 
            // label_align
            // 
            this.label_align.AutoSize = true;
            this.label_align.Location = new System.Drawing.Point(18, 90);
            this.label_align.Name = "label_align";
            this.label_align.Size = new System.Drawing.Size(55, 13);
            this.label_align.TabIndex = 10;
            this.label_align.Text = "Tracciato:";
            // 
            // button_seltra
            // 
            this.button_seltra.Location = new System.Drawing.Point(262, 85);
            this.button_seltra.Name = "button_seltra";
            this.button_seltra.Size = new System.Drawing.Size(75, 23);
            this.button_seltra.TabIndex = 11;
            this.button_seltra.Text = "Seleziona >";
            this.button_seltra.UseVisualStyleBackColor = true;
            this.button_seltra.Click += new System.EventHandler(this.button_seltra_Click);
            // 
            // label_prof
            // 
            this.label_prof.AutoSize = true;
            this.label_prof.Location = new System.Drawing.Point(18, 117);
            this.label_prof.Name = "label_prof";
            this.label_prof.Size = new System.Drawing.Size(92, 13);
            this.label_prof.TabIndex = 12;
            this.label_prof.Text = "Profilo di progetto:";
            // 
            // button_prof
            // 
            this.button_prof.Location = new System.Drawing.Point(262, 112);
            this.button_prof.Name = "button_prof";
            this.button_prof.Size = new System.Drawing.Size(75, 23);
            this.button_prof.TabIndex = 13;
            this.button_prof.Text = "Seleziona >";
            this.button_prof.UseVisualStyleBackColor = true;
            this.button_prof.Click += new System.EventHandler(this.button_prof_Click);
            // 
            // label_sez
            // 
            this.label_sez.AutoSize = true;
            this.label_sez.Location = new System.Drawing.Point(18, 147);
            this.label_sez.Name = "label_sez";
            this.label_sez.Size = new System.Drawing.Size(68, 13);
            this.label_sez.TabIndex = 14;
            this.label_sez.Text = "Sezione tipo:";
            // 
            // button_sez
            // 
            this.button_sez.Location = new System.Drawing.Point(262, 141);
            this.button_sez.Name = "button_sez";
            this.button_sez.Size = new System.Drawing.Size(75, 23);
            this.button_sez.TabIndex = 15;
            this.button_sez.Text = "Seleziona >";
            this.button_sez.UseVisualStyleBackColor = true;
            this.button_sez.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox_align
            // 
            this.textBox_align.Location = new System.Drawing.Point(113, 85);
            this.textBox_align.Name = "textBox_align";
            this.textBox_align.Size = new System.Drawing.Size(143, 20);
            this.textBox_align.TabIndex = 16;
            // 
            // textBox_prof
            // 
            this.textBox_prof.Location = new System.Drawing.Point(113, 114);
            this.textBox_prof.Name = "textBox_prof";
            this.textBox_prof.Size = new System.Drawing.Size(143, 20);
            this.textBox_prof.TabIndex = 17;
            // 
            // textBox_poly
            // 
            this.textBox_poly.Location = new System.Drawing.Point(113, 142);
            this.textBox_poly.Name = "textBox_poly";
            this.textBox_poly.Size = new System.Drawing.Size(143, 20);
            this.textBox_poly.TabIndex = 18;
            // 
            // button_seldwg
            // 
            this.button_seldwg.Enabled = false;
            this.button_seldwg.Location = new System.Drawing.Point(262, 16);
            this.button_seldwg.Name = "button_seldwg";
            this.button_seldwg.Size = new System.Drawing.Size(75, 23);
            this.button_seldwg.TabIndex = 20;
            this.button_seldwg.Text = "Sfoglia";
            this.button_seldwg.UseVisualStyleBackColor = true;
            this.button_seldwg.Visible = false;
            this.button_seldwg.Click += new System.EventHandler(this.button_seldwg_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // textBox_band
            // 
            this.textBox_band.Location = new System.Drawing.Point(187, 174);
            this.textBox_band.Name = "textBox_band";
            this.textBox_band.Size = new System.Drawing.Size(150, 20);
            this.textBox_band.TabIndex = 21;
            this.textBox_band.TextChanged += new System.EventHandler(this.textBox_band_TextChanged);
            // 
            // label_band
            // 
            this.label_band.AutoSize = true;
            this.label_band.Location = new System.Drawing.Point(18, 177);
            this.label_band.Name = "label_band";
            this.label_band.Size = new System.Drawing.Size(147, 13);
            this.label_band.TabIndex = 22;
            this.label_band.Text = "Largh. fascia di estrazione [m]";
            // 
            // radioButDistcolor
            // 
            this.radioButDistcolor.AutoSize = true;
            this.radioButDistcolor.Location = new System.Drawing.Point(21, 222);
            this.radioButDistcolor.Name = "radioButDistcolor";
            this.radioButDistcolor.Size = new System.Drawing.Size(132, 17);
            this.radioButDistcolor.TabIndex = 23;
            this.radioButDistcolor.TabStop = true;
            this.radioButDistcolor.Text = "Usa colori per distanze";
            this.radioButDistcolor.UseVisualStyleBackColor = true;
            this.radioButDistcolor.CheckedChanged += new System.EventHandler(this.radioButDistcolor_CheckedChanged);
            // 
            // radioButPointcolor
            // 
            this.radioButPointcolor.AutoSize = true;
            this.radioButPointcolor.Location = new System.Drawing.Point(21, 252);
            this.radioButPointcolor.Name = "radioButPointcolor";
            this.radioButPointcolor.Size = new System.Drawing.Size(115, 17);
            this.radioButPointcolor.TabIndex = 24;
            this.radioButPointcolor.Text = "Usa colori dei punti";
            this.radioButPointcolor.UseVisualStyleBackColor = true;
            this.radioButPointcolor.CheckedChanged += new System.EventHandler(this.radioButPointcolor_CheckedChanged);
            // 
            // UserControlSelData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButPointcolor);
            this.Controls.Add(this.radioButDistcolor);
            this.Controls.Add(this.label_band);
            this.Controls.Add(this.textBox_band);
            this.Controls.Add(this.button_seldwg);
            this.Controls.Add(this.textBox_poly);
            this.Controls.Add(this.textBox_prof);
            this.Controls.Add(this.textBox_align);
            this.Controls.Add(this.button_sez);
            this.Controls.Add(this.label_sez);
            this.Controls.Add(this.button_prof);
            this.Controls.Add(this.label_prof);
            this.Controls.Add(this.button_seltra);
            this.Controls.Add(this.label_align);
            this.Controls.Add(this.cloudtbox);
            this.Controls.Add(this.button_SelectEntity);
            this.Controls.Add(this.label_select);
            this.Name = "UserControlSelData";
            this.Size = new System.Drawing.Size(361, 306);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox cloudtbox;
        private System.Windows.Forms.Button button_SelectEntity;
        private System.Windows.Forms.Label label_select;
        private System.Windows.Forms.Label label_align;
        private System.Windows.Forms.Button button_seltra;
        private System.Windows.Forms.Label label_prof;
        private System.Windows.Forms.Button button_prof;
        private System.Windows.Forms.Label label_sez;
        private System.Windows.Forms.Button button_sez;
        private System.Windows.Forms.TextBox textBox_align;
        private System.Windows.Forms.TextBox textBox_prof;
        private System.Windows.Forms.TextBox textBox_poly;
        private System.Windows.Forms.Button button_seldwg;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox textBox_band;
        private System.Windows.Forms.Label label_band;
        private System.Windows.Forms.RadioButton radioButDistcolor;
        private System.Windows.Forms.RadioButton radioButPointcolor;
    }
}
