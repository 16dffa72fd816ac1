using System.Drawing;
namespace Quatania.cdrilievo
{
    partial class  FormReportSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportSettings));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_marginT = new System.Windows.Forms.TextBox();
            this.tb_marginL = new System.Windows.Forms.TextBox();
            this.tb_marginR = new System.Windows.Forms.TextBox();
            this.tb_marginB = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rb_Altro = new System.Windows.Forms.RadioButton();
            this.rb_A3land = new System.Windows.Forms.RadioButton();
            this.rb_A3 = new System.Windows.Forms.RadioButton();
            this.rb_A4land = new System.Windows.Forms.RadioButton();
            this.rb_A4 = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_W = new System.Windows.Forms.TextBox();
            this.tb_H = new System.Windows.Forms.TextBox();
            this.b_OK = new System.Windows.Forms.Button();
            this.b_Annulla = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.b_font_t = new System.Windows.Forms.Button();
            this.b_font_st1 = new System.Windows.Forms.Button();
            this.b_font_st2 = new System.Windows.Forms.Button();
            this.b_font_text = new System.Windows.Forms.Button();
            this.b_font_tab = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.b_font_color_tab = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Quatania.cdrilievo.Properties.Resources.Paper;
            this.pictureBox1.Location = new System.Drawing.Point(93, 73);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 111);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(100, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Margine Alto";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Margine Sinistro";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(179, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Margine Destro";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(89, 213);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Margine Basso";
            // 
            // tb_marginT
            // 
            this.tb_marginT.Location = new System.Drawing.Point(103, 47);
            this.tb_marginT.Name = "tb_marginT";
            this.tb_marginT.Size = new System.Drawing.Size(55, 20);
            this.tb_marginT.TabIndex = 0;
            // 
            // tb_marginL
            // 
            this.tb_marginL.Location = new System.Drawing.Point(21, 122);
            this.tb_marginL.Name = "tb_marginL";
            this.tb_marginL.Size = new System.Drawing.Size(55, 20);
            this.tb_marginL.TabIndex = 1;
            // 
            // tb_marginR
            // 
            this.tb_marginR.Location = new System.Drawing.Point(191, 122);
            this.tb_marginR.Name = "tb_marginR";
            this.tb_marginR.Size = new System.Drawing.Size(55, 20);
            this.tb_marginR.TabIndex = 2;
            // 
            // tb_marginB
            // 
            this.tb_marginB.Location = new System.Drawing.Point(103, 190);
            this.tb_marginB.Name = "tb_marginB";
            this.tb_marginB.Size = new System.Drawing.Size(55, 20);
            this.tb_marginB.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tb_marginB);
            this.groupBox1.Controls.Add(this.tb_marginR);
            this.groupBox1.Controls.Add(this.tb_marginL);
            this.groupBox1.Controls.Add(this.tb_marginT);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 251);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Margini (Millimetri)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rb_Altro);
            this.groupBox2.Controls.Add(this.rb_A3land);
            this.groupBox2.Controls.Add(this.rb_A3);
            this.groupBox2.Controls.Add(this.rb_A4land);
            this.groupBox2.Controls.Add(this.rb_A4);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tb_W);
            this.groupBox2.Controls.Add(this.tb_H);
            this.groupBox2.Location = new System.Drawing.Point(276, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(249, 124);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dimensione Pagina (Millimetri)";
            // 
            // rb_Altro
            // 
            this.rb_Altro.AutoSize = true;
            this.rb_Altro.Location = new System.Drawing.Point(9, 80);
            this.rb_Altro.Name = "rb_Altro";
            this.rb_Altro.Size = new System.Drawing.Size(46, 17);
            this.rb_Altro.TabIndex = 4;
            this.rb_Altro.TabStop = true;
            this.rb_Altro.Text = "Altro";
            this.rb_Altro.UseVisualStyleBackColor = true;
            this.rb_Altro.CheckedChanged += new System.EventHandler(this.rb_Altro_CheckedChanged);
            // 
            // rb_A3land
            // 
            this.rb_A3land.AutoSize = true;
            this.rb_A3land.Location = new System.Drawing.Point(148, 45);
            this.rb_A3land.Name = "rb_A3land";
            this.rb_A3land.Size = new System.Drawing.Size(93, 17);
            this.rb_A3land.TabIndex = 3;
            this.rb_A3land.TabStop = true;
            this.rb_A3land.Text = "A3 Orizzontale";
            this.rb_A3land.UseVisualStyleBackColor = true;
            this.rb_A3land.CheckedChanged += new System.EventHandler(this.rb_A3land_CheckedChanged);
            // 
            // rb_A3
            // 
            this.rb_A3.AutoSize = true;
            this.rb_A3.Location = new System.Drawing.Point(9, 45);
            this.rb_A3.Name = "rb_A3";
            this.rb_A3.Size = new System.Drawing.Size(82, 17);
            this.rb_A3.TabIndex = 2;
            this.rb_A3.TabStop = true;
            this.rb_A3.Text = "A3 Verticale";
            this.rb_A3.UseVisualStyleBackColor = true;
            this.rb_A3.CheckedChanged += new System.EventHandler(this.rb_A3_CheckedChanged);
            // 
            // rb_A4land
            // 
            this.rb_A4land.AutoSize = true;
            this.rb_A4land.Location = new System.Drawing.Point(148, 22);
            this.rb_A4land.Name = "rb_A4land";
            this.rb_A4land.Size = new System.Drawing.Size(93, 17);
            this.rb_A4land.TabIndex = 1;
            this.rb_A4land.TabStop = true;
            this.rb_A4land.Text = "A4 Orizzontale";
            this.rb_A4land.UseVisualStyleBackColor = true;
            this.rb_A4land.CheckedChanged += new System.EventHandler(this.rb_A4land_CheckedChanged);
            // 
            // rb_A4
            // 
            this.rb_A4.AutoSize = true;
            this.rb_A4.Location = new System.Drawing.Point(9, 22);
            this.rb_A4.Name = "rb_A4";
            this.rb_A4.Size = new System.Drawing.Size(82, 17);
            this.rb_A4.TabIndex = 0;
            this.rb_A4.TabStop = true;
            this.rb_A4.Text = "A4 Verticale";
            this.rb_A4.UseVisualStyleBackColor = true;
            this.rb_A4.CheckedChanged += new System.EventHandler(this.rb_A4_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(123, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Larghezza";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(139, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Altezza";
            // 
            // tb_W
            // 
            this.tb_W.Location = new System.Drawing.Point(182, 94);
            this.tb_W.Name = "tb_W";
            this.tb_W.Size = new System.Drawing.Size(53, 20);
            this.tb_W.TabIndex = 6;
            // 
            // tb_H
            // 
            this.tb_H.Location = new System.Drawing.Point(182, 68);
            this.tb_H.Name = "tb_H";
            this.tb_H.Size = new System.Drawing.Size(53, 20);
            this.tb_H.TabIndex = 5;
            // 
            // b_OK
            // 
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Location = new System.Drawing.Point(9, 264);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 23);
            this.b_OK.TabIndex = 0;
            this.b_OK.Text = "OK";
            this.b_OK.UseVisualStyleBackColor = true;
            this.b_OK.Click += new System.EventHandler(this.b_OK_Click);
            // 
            // b_Annulla
            // 
            this.b_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Annulla.Location = new System.Drawing.Point(195, 264);
            this.b_Annulla.Name = "b_Annulla";
            this.b_Annulla.Size = new System.Drawing.Size(75, 23);
            this.b_Annulla.TabIndex = 1;
            this.b_Annulla.Text = "Annulla";
            this.b_Annulla.UseVisualStyleBackColor = true;
            // 
            // b_font_t
            // 
            this.b_font_t.Location = new System.Drawing.Point(9, 31);
            this.b_font_t.Name = "b_font_t";
            this.b_font_t.Size = new System.Drawing.Size(67, 23);
            this.b_font_t.TabIndex = 7;
            this.b_font_t.Text = "AaBbYyZz";
            this.b_font_t.UseVisualStyleBackColor = true;
            this.b_font_t.Click += new System.EventHandler(this.b_font_titolo_Click);
            // 
            // b_font_st1
            // 
            this.b_font_st1.Location = new System.Drawing.Point(92, 31);
            this.b_font_st1.Name = "b_font_st1";
            this.b_font_st1.Size = new System.Drawing.Size(67, 23);
            this.b_font_st1.TabIndex = 7;
            this.b_font_st1.Text = "AaBbYyZz...";
            this.b_font_st1.UseVisualStyleBackColor = true;
            this.b_font_st1.Click += new System.EventHandler(this.b_font_st1_Click);
            // 
            // b_font_st2
            // 
            this.b_font_st2.Location = new System.Drawing.Point(175, 31);
            this.b_font_st2.Name = "b_font_st2";
            this.b_font_st2.Size = new System.Drawing.Size(67, 23);
            this.b_font_st2.TabIndex = 7;
            this.b_font_st2.Text = "AaBbYyZz";
            this.b_font_st2.UseVisualStyleBackColor = true;
            this.b_font_st2.Click += new System.EventHandler(this.b_font_st2_Click);
            // 
            // b_font_text
            // 
            this.b_font_text.Location = new System.Drawing.Point(126, 61);
            this.b_font_text.Name = "b_font_text";
            this.b_font_text.Size = new System.Drawing.Size(117, 23);
            this.b_font_text.TabIndex = 7;
            this.b_font_text.Text = "AaBbYyZz";
            this.b_font_text.UseVisualStyleBackColor = true;
            this.b_font_text.Click += new System.EventHandler(this.b_font_text_Click);
            // 
            // b_font_tab
            // 
            this.b_font_tab.Location = new System.Drawing.Point(126, 90);
            this.b_font_tab.Name = "b_font_tab";
            this.b_font_tab.Size = new System.Drawing.Size(116, 23);
            this.b_font_tab.TabIndex = 7;
            this.b_font_tab.Text = "AaBbYyZz";
            this.b_font_tab.UseVisualStyleBackColor = true;
            this.b_font_tab.Click += new System.EventHandler(this.b_font_tab_Click);
            // 
            // b_font_color_tab
            // 
            this.b_font_color_tab.Location = new System.Drawing.Point(204, 118);
            this.b_font_color_tab.Name = "b_font_color_tab";
            this.b_font_color_tab.Size = new System.Drawing.Size(39, 23);
            this.b_font_color_tab.TabIndex = 8;
            this.b_font_color_tab.UseVisualStyleBackColor = true;
            this.b_font_color_tab.Click += new System.EventHandler(this.b_font_color_tab_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.b_font_t);
            this.groupBox3.Controls.Add(this.b_font_color_tab);
            this.groupBox3.Controls.Add(this.b_font_st1);
            this.groupBox3.Controls.Add(this.b_font_tab);
            this.groupBox3.Controls.Add(this.b_font_st2);
            this.groupBox3.Controls.Add(this.b_font_text);
            this.groupBox3.Location = new System.Drawing.Point(276, 137);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(249, 150);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Font e Colori";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(176, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Sottotitolo 2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(93, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Sottotitolo 1";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 123);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(165, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "Colore sfondo intestazione tabelle";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 95);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Intestazione Tabelle";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 66);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(78, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Corpo del testo";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Titolo";
            // 
            // FormReportSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(533, 294);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.b_Annulla);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(549, 332);
            this.MinimumSize = new System.Drawing.Size(549, 332);
            this.Name = "FormReportSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazioni Report";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_marginT;
        private System.Windows.Forms.TextBox tb_marginL;
        private System.Windows.Forms.TextBox tb_marginR;
        private System.Windows.Forms.TextBox tb_marginB;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rb_Altro;
        private System.Windows.Forms.RadioButton rb_A3land;
        private System.Windows.Forms.RadioButton rb_A3;
        private System.Windows.Forms.RadioButton rb_A4land;
        private System.Windows.Forms.RadioButton rb_A4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_W;
        private System.Windows.Forms.TextBox tb_H;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Button b_Annulla;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.Button b_font_t;
        private System.Windows.Forms.Button b_font_st1;
        private System.Windows.Forms.Button b_font_st2;
        private System.Windows.Forms.Button b_font_text;
        private System.Windows.Forms.Button b_font_tab;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button b_font_color_tab;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
    }
}
