namespace TALVIVIO
{
    partial class FormCreatingSigns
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
            this.pBarStrip = new System.Windows.Forms.ProgressBar();
            this.l_strip = new System.Windows.Forms.Label();
            this.pBarSimboli = new System.Windows.Forms.ProgressBar();
            this.l_simboli = new System.Windows.Forms.Label();
            this.pBarAltro = new System.Windows.Forms.ProgressBar();
            this.l_altro = new System.Windows.Forms.Label();
            this.sp1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pBarV = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_txt = new System.Windows.Forms.Label();
            this.pBarTxt = new System.Windows.Forms.ProgressBar();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.lb_info = new System.Windows.Forms.ListBox();
            this.b_esci = new System.Windows.Forms.Button();
            this.lb_errors = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.sp1)).BeginInit();
            this.sp1.Panel1.SuspendLayout();
            this.sp1.Panel2.SuspendLayout();
            this.sp1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tlp.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBarStrip
            // 
            this.pBarStrip.Location = new System.Drawing.Point(232, 19);
            this.pBarStrip.Name = "pBarStrip";
            this.pBarStrip.Size = new System.Drawing.Size(310, 23);
            this.pBarStrip.Step = 1;
            this.pBarStrip.TabIndex = 0;
            // 
            // l_strip
            // 
            this.l_strip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.l_strip.AutoSize = true;
            this.l_strip.Location = new System.Drawing.Point(10, 24);
            this.l_strip.Name = "l_strip";
            this.l_strip.Size = new System.Drawing.Size(97, 13);
            this.l_strip.TabIndex = 1;
            this.l_strip.Text = "Strisce longitudinali";
            // 
            // pBarSimboli
            // 
            this.pBarSimboli.Location = new System.Drawing.Point(232, 88);
            this.pBarSimboli.Name = "pBarSimboli";
            this.pBarSimboli.Size = new System.Drawing.Size(310, 23);
            this.pBarSimboli.Step = 1;
            this.pBarSimboli.TabIndex = 0;
            // 
            // l_simboli
            // 
            this.l_simboli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.l_simboli.AutoSize = true;
            this.l_simboli.Location = new System.Drawing.Point(10, 95);
            this.l_simboli.Name = "l_simboli";
            this.l_simboli.Size = new System.Drawing.Size(131, 13);
            this.l_simboli.TabIndex = 1;
            this.l_simboli.Text = "Simboli su pavimentazione";
            // 
            // pBarAltro
            // 
            this.pBarAltro.Location = new System.Drawing.Point(232, 54);
            this.pBarAltro.Name = "pBarAltro";
            this.pBarAltro.Size = new System.Drawing.Size(310, 23);
            this.pBarAltro.Step = 1;
            this.pBarAltro.TabIndex = 0;
            // 
            // l_altro
            // 
            this.l_altro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.l_altro.AutoSize = true;
            this.l_altro.Location = new System.Drawing.Point(10, 61);
            this.l_altro.Name = "l_altro";
            this.l_altro.Size = new System.Drawing.Size(203, 13);
            this.l_altro.TabIndex = 1;
            this.l_altro.Text = "Strisce di arresto, precedenza e zebrature";
            // 
            // sp1
            // 
            this.sp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sp1.IsSplitterFixed = true;
            this.sp1.Location = new System.Drawing.Point(0, 0);
            this.sp1.Name = "sp1";
            this.sp1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sp1.Panel1
            // 
            this.sp1.Panel1.Controls.Add(this.groupBox2);
            this.sp1.Panel1.Controls.Add(this.groupBox1);
            // 
            // sp1.Panel2
            // 
            this.sp1.Panel2.Controls.Add(this.tlp);
            this.sp1.Size = new System.Drawing.Size(570, 461);
            this.sp1.SplitterDistance = 230;
            this.sp1.SplitterWidth = 1;
            this.sp1.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pBarV);
            this.groupBox2.Location = new System.Drawing.Point(10, 171);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(548, 55);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Segnaletica VERTICALE";
            // 
            // pBarV
            // 
            this.pBarV.Location = new System.Drawing.Point(6, 19);
            this.pBarV.Name = "pBarV";
            this.pBarV.Size = new System.Drawing.Size(536, 23);
            this.pBarV.Step = 1;
            this.pBarV.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.l_txt);
            this.groupBox1.Controls.Add(this.l_strip);
            this.groupBox1.Controls.Add(this.pBarSimboli);
            this.groupBox1.Controls.Add(this.pBarStrip);
            this.groupBox1.Controls.Add(this.l_altro);
            this.groupBox1.Controls.Add(this.l_simboli);
            this.groupBox1.Controls.Add(this.pBarAltro);
            this.groupBox1.Controls.Add(this.pBarTxt);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(548, 155);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Segnaletica ORIZZONTALE";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // l_txt
            // 
            this.l_txt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.l_txt.AutoSize = true;
            this.l_txt.Location = new System.Drawing.Point(10, 130);
            this.l_txt.Name = "l_txt";
            this.l_txt.Size = new System.Drawing.Size(47, 13);
            this.l_txt.TabIndex = 1;
            this.l_txt.Text = "Iscrizioni";
            // 
            // pBarTxt
            // 
            this.pBarTxt.Location = new System.Drawing.Point(232, 122);
            this.pBarTxt.Name = "pBarTxt";
            this.pBarTxt.Size = new System.Drawing.Size(310, 23);
            this.pBarTxt.Step = 1;
            this.pBarTxt.TabIndex = 0;
            // 
            // tlp
            // 
            this.tlp.ColumnCount = 2;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.Controls.Add(this.lb_info, 0, 0);
            this.tlp.Controls.Add(this.b_esci, 1, 2);
            this.tlp.Controls.Add(this.lb_errors, 0, 1);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp.Location = new System.Drawing.Point(0, 0);
            this.tlp.Margin = new System.Windows.Forms.Padding(1);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 3;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.Size = new System.Drawing.Size(570, 230);
            this.tlp.TabIndex = 0;
            // 
            // lb_info
            // 
            this.lb_info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlp.SetColumnSpan(this.lb_info, 2);
            this.lb_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_info.ForeColor = System.Drawing.Color.Green;
            this.lb_info.FormattingEnabled = true;
            this.lb_info.Location = new System.Drawing.Point(1, 1);
            this.lb_info.Margin = new System.Windows.Forms.Padding(1);
            this.lb_info.Name = "lb_info";
            this.lb_info.Size = new System.Drawing.Size(568, 98);
            this.lb_info.TabIndex = 0;
            // 
            // b_esci
            // 
            this.b_esci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_esci.Location = new System.Drawing.Point(492, 204);
            this.b_esci.Name = "b_esci";
            this.b_esci.Size = new System.Drawing.Size(75, 23);
            this.b_esci.TabIndex = 1;
            this.b_esci.Text = "Esci";
            this.b_esci.UseVisualStyleBackColor = true;
            // 
            // lb_errors
            // 
            this.lb_errors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlp.SetColumnSpan(this.lb_errors, 2);
            this.lb_errors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_errors.ForeColor = System.Drawing.Color.Red;
            this.lb_errors.FormattingEnabled = true;
            this.lb_errors.Location = new System.Drawing.Point(1, 101);
            this.lb_errors.Margin = new System.Windows.Forms.Padding(1);
            this.lb_errors.Name = "lb_errors";
            this.lb_errors.Size = new System.Drawing.Size(568, 98);
            this.lb_errors.TabIndex = 0;
            // 
            // FormCreatingSigns
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(570, 461);
            this.Controls.Add(this.sp1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreatingSigns";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Creazione Segnaletica BIM";
            this.sp1.Panel1.ResumeLayout(false);
            this.sp1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp1)).EndInit();
            this.sp1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tlp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar pBarStrip;
        private System.Windows.Forms.Label l_strip;
        private System.Windows.Forms.ProgressBar pBarSimboli;
        private System.Windows.Forms.Label l_simboli;
        private System.Windows.Forms.ProgressBar pBarAltro;
        private System.Windows.Forms.Label l_altro;
        private System.Windows.Forms.SplitContainer sp1;
        private System.Windows.Forms.ListBox lb_errors;
        private System.Windows.Forms.Label l_txt;
        private System.Windows.Forms.ProgressBar pBarTxt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ProgressBar pBarV;
        private System.Windows.Forms.ListBox lb_info;
        private System.Windows.Forms.Button b_esci;
        private System.Windows.Forms.TableLayoutPanel tlp;
    }
}
