namespace PointCloudForm
{
    partial class PointCloud_IsoCurvesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_IsoCurvesForm));
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.textBox_maxelev = new System.Windows.Forms.TextBox();
            this.textBox_minelev = new System.Windows.Forms.TextBox();
            this.textBox_equidist = new System.Windows.Forms.TextBox();
            this.label_maxelev = new System.Windows.Forms.Label();
            this.label_minelev = new System.Windows.Forms.Label();
            this.label_equidist = new System.Windows.Forms.Label();
            this.label_selname = new System.Windows.Forms.Label();
            this.textBox_selname = new System.Windows.Forms.TextBox();
            this.label_layer = new System.Windows.Forms.Label();
            this.textBox_layer = new System.Windows.Forms.TextBox();
            this.button_layer = new System.Windows.Forms.Button();
            this.checkBox_prin_curv = new System.Windows.Forms.CheckBox();
            this.button_prin_curv = new System.Windows.Forms.Button();
            this.checkBox_rangecolor = new System.Windows.Forms.CheckBox();
            this.button_color = new System.Windows.Forms.Button();
            this.groupBox_curve = new System.Windows.Forms.GroupBox();
            this.groupBox_range = new System.Windows.Forms.GroupBox();
            this.checkBox_curve = new System.Windows.Forms.CheckBox();
            this.groupBox_curve.SuspendLayout();
            this.groupBox_range.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(127, 356);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(60, 25);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(193, 356);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(60, 25);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "Annulla";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // textBox_maxelev
            // 
            this.textBox_maxelev.Location = new System.Drawing.Point(276, 49);
            this.textBox_maxelev.Name = "textBox_maxelev";
            this.textBox_maxelev.Size = new System.Drawing.Size(82, 20);
            this.textBox_maxelev.TabIndex = 2;
            // 
            // textBox_minelev
            // 
            this.textBox_minelev.Location = new System.Drawing.Point(276, 74);
            this.textBox_minelev.Name = "textBox_minelev";
            this.textBox_minelev.Size = new System.Drawing.Size(82, 20);
            this.textBox_minelev.TabIndex = 3;
            // 
            // textBox_equidist
            // 
            this.textBox_equidist.Location = new System.Drawing.Point(276, 99);
            this.textBox_equidist.Name = "textBox_equidist";
            this.textBox_equidist.Size = new System.Drawing.Size(82, 20);
            this.textBox_equidist.TabIndex = 4;
            // 
            // label_maxelev
            // 
            this.label_maxelev.AutoSize = true;
            this.label_maxelev.Location = new System.Drawing.Point(18, 54);
            this.label_maxelev.Name = "label_maxelev";
            this.label_maxelev.Size = new System.Drawing.Size(96, 13);
            this.label_maxelev.TabIndex = 5;
            this.label_maxelev.Text = "Quota massima [m]";
            // 
            // label_minelev
            // 
            this.label_minelev.AutoSize = true;
            this.label_minelev.Location = new System.Drawing.Point(18, 78);
            this.label_minelev.Name = "label_minelev";
            this.label_minelev.Size = new System.Drawing.Size(88, 13);
            this.label_minelev.TabIndex = 6;
            this.label_minelev.Text = "Quota minima [m]";
            // 
            // label_equidist
            // 
            this.label_equidist.AutoSize = true;
            this.label_equidist.Location = new System.Drawing.Point(18, 102);
            this.label_equidist.Name = "label_equidist";
            this.label_equidist.Size = new System.Drawing.Size(207, 13);
            this.label_equidist.TabIndex = 7;
            this.label_equidist.Text = "Equidistanza tra curve di livello o fasce [m]";
            // 
            // label_selname
            // 
            this.label_selname.AutoSize = true;
            this.label_selname.Location = new System.Drawing.Point(18, 20);
            this.label_selname.Name = "label_selname";
            this.label_selname.Size = new System.Drawing.Size(53, 13);
            this.label_selname.TabIndex = 8;
            this.label_selname.Text = "Selezione";
            // 
            // textBox_selname
            // 
            this.textBox_selname.Location = new System.Drawing.Point(160, 17);
            this.textBox_selname.Name = "textBox_selname";
            this.textBox_selname.ReadOnly = true;
            this.textBox_selname.Size = new System.Drawing.Size(198, 20);
            this.textBox_selname.TabIndex = 9;
            // 
            // label_layer
            // 
            this.label_layer.AutoSize = true;
            this.label_layer.Location = new System.Drawing.Point(6, 23);
            this.label_layer.Name = "label_layer";
            this.label_layer.Size = new System.Drawing.Size(103, 13);
            this.label_layer.TabIndex = 10;
            this.label_layer.Text = "Layer curve di livello";
            // 
            // textBox_layer
            // 
            this.textBox_layer.Location = new System.Drawing.Point(115, 19);
            this.textBox_layer.Name = "textBox_layer";
            this.textBox_layer.Size = new System.Drawing.Size(139, 20);
            this.textBox_layer.TabIndex = 11;
            // 
            // button_layer
            // 
            this.button_layer.Location = new System.Drawing.Point(255, 19);
            this.button_layer.Name = "button_layer";
            this.button_layer.Size = new System.Drawing.Size(77, 23);
            this.button_layer.TabIndex = 12;
            this.button_layer.Text = "Seleziona...";
            this.button_layer.UseVisualStyleBackColor = true;
            this.button_layer.Click += new System.EventHandler(this.button_layer_Click);
            // 
            // checkBox_prin_curv
            // 
            this.checkBox_prin_curv.AutoSize = true;
            this.checkBox_prin_curv.Location = new System.Drawing.Point(11, 57);
            this.checkBox_prin_curv.Name = "checkBox_prin_curv";
            this.checkBox_prin_curv.Size = new System.Drawing.Size(98, 17);
            this.checkBox_prin_curv.TabIndex = 13;
            this.checkBox_prin_curv.Text = "Curve principali";
            this.checkBox_prin_curv.UseVisualStyleBackColor = true;
            this.checkBox_prin_curv.CheckedChanged += new System.EventHandler(this.checkBox_prin_curv_CheckedChanged);
            // 
            // button_prin_curv
            // 
            this.button_prin_curv.Enabled = false;
            this.button_prin_curv.Location = new System.Drawing.Point(254, 57);
            this.button_prin_curv.Name = "button_prin_curv";
            this.button_prin_curv.Size = new System.Drawing.Size(77, 23);
            this.button_prin_curv.TabIndex = 14;
            this.button_prin_curv.Text = "Imposta ...";
            this.button_prin_curv.UseVisualStyleBackColor = true;
            this.button_prin_curv.Click += new System.EventHandler(this.button_prin_curv_Click);
            // 
            // checkBox_rangecolor
            // 
            this.checkBox_rangecolor.AutoSize = true;
            this.checkBox_rangecolor.Location = new System.Drawing.Point(8, 23);
            this.checkBox_rangecolor.Name = "checkBox_rangecolor";
            this.checkBox_rangecolor.Size = new System.Drawing.Size(141, 17);
            this.checkBox_rangecolor.TabIndex = 15;
            this.checkBox_rangecolor.Text = "Colora i punti nelle fasce";
            this.checkBox_rangecolor.UseVisualStyleBackColor = true;
            this.checkBox_rangecolor.CheckedChanged += new System.EventHandler(this.checkBox_color_CheckedChanged);
            // 
            // button_color
            // 
            this.button_color.Location = new System.Drawing.Point(252, 19);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(77, 23);
            this.button_color.TabIndex = 16;
            this.button_color.Text = "Colori...";
            this.button_color.UseVisualStyleBackColor = true;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // groupBox_curve
            // 
            this.groupBox_curve.Controls.Add(this.label_layer);
            this.groupBox_curve.Controls.Add(this.textBox_layer);
            this.groupBox_curve.Controls.Add(this.button_layer);
            this.groupBox_curve.Controls.Add(this.button_prin_curv);
            this.groupBox_curve.Controls.Add(this.checkBox_prin_curv);
            this.groupBox_curve.Location = new System.Drawing.Point(21, 156);
            this.groupBox_curve.Name = "groupBox_curve";
            this.groupBox_curve.Size = new System.Drawing.Size(337, 97);
            this.groupBox_curve.TabIndex = 17;
            this.groupBox_curve.TabStop = false;
            // 
            // groupBox_range
            // 
            this.groupBox_range.Controls.Add(this.button_color);
            this.groupBox_range.Controls.Add(this.checkBox_rangecolor);
            this.groupBox_range.Location = new System.Drawing.Point(24, 274);
            this.groupBox_range.Name = "groupBox_range";
            this.groupBox_range.Size = new System.Drawing.Size(334, 57);
            this.groupBox_range.TabIndex = 18;
            this.groupBox_range.TabStop = false;
            this.groupBox_range.Text = "Fasce";
            // 
            // checkBox_curve
            // 
            this.checkBox_curve.AutoSize = true;
            this.checkBox_curve.Location = new System.Drawing.Point(21, 136);
            this.checkBox_curve.Name = "checkBox_curve";
            this.checkBox_curve.Size = new System.Drawing.Size(94, 17);
            this.checkBox_curve.TabIndex = 19;
            this.checkBox_curve.Text = "Curve di livello";
            this.checkBox_curve.UseVisualStyleBackColor = true;
            this.checkBox_curve.CheckedChanged += new System.EventHandler(this.checkBox_curve_CheckedChanged);
            // 
            // PointCloud_IsoCurvesForm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(381, 398);
            this.Controls.Add(this.checkBox_curve);
            this.Controls.Add(this.groupBox_range);
            this.Controls.Add(this.groupBox_curve);
            this.Controls.Add(this.textBox_selname);
            this.Controls.Add(this.label_selname);
            this.Controls.Add(this.label_equidist);
            this.Controls.Add(this.label_minelev);
            this.Controls.Add(this.label_maxelev);
            this.Controls.Add(this.textBox_equidist);
            this.Controls.Add(this.textBox_minelev);
            this.Controls.Add(this.textBox_maxelev);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointCloud_IsoCurvesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analisi altimetrica";
            this.groupBox_curve.ResumeLayout(false);
            this.groupBox_curve.PerformLayout();
            this.groupBox_range.ResumeLayout(false);
            this.groupBox_range.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.TextBox textBox_maxelev;
        private System.Windows.Forms.TextBox textBox_minelev;
        private System.Windows.Forms.TextBox textBox_equidist;
        private System.Windows.Forms.Label label_maxelev;
        private System.Windows.Forms.Label label_minelev;
        private System.Windows.Forms.Label label_equidist;
        private System.Windows.Forms.Label label_selname;
        private System.Windows.Forms.TextBox textBox_selname;
        private System.Windows.Forms.Label label_layer;
        private System.Windows.Forms.TextBox textBox_layer;
        private System.Windows.Forms.Button button_layer;
        private System.Windows.Forms.CheckBox checkBox_prin_curv;
        private System.Windows.Forms.Button button_prin_curv;
        private System.Windows.Forms.CheckBox checkBox_rangecolor;
        private System.Windows.Forms.Button button_color;
        private System.Windows.Forms.GroupBox groupBox_curve;
        private System.Windows.Forms.GroupBox groupBox_range;
        private System.Windows.Forms.CheckBox checkBox_curve;
    }
}
