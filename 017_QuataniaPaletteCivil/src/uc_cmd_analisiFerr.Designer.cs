namespace Quatania.PaletteCivil {
    partial class uc_cmd_analisiFerr {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.b_corrtr = new System.Windows.Forms.Button();
            this.b_cursc = new System.Windows.Forms.Button();
            this.b_pentam = new System.Windows.Forms.Button();
            this.b_ancur = new System.Windows.Forms.Button();
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_cdrmconvert = new System.Windows.Forms.Button();
            this.b_cdviewtr = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_corrtr
            // 
            this.b_corrtr.BackColor = System.Drawing.Color.White;
            this.b_corrtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_corrtr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_corrtr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_corrtr.Location = new System.Drawing.Point(3, 73);
            this.b_corrtr.Name = "b_corrtr";
            this.b_corrtr.Size = new System.Drawing.Size(143, 64);
            this.b_corrtr.TabIndex = 3;
            this.b_corrtr.Text = "SCOSTAMENTI DA TRACCIATO";
            this.b_corrtr.UseVisualStyleBackColor = false;
            // 
            // b_cursc
            // 
            this.b_cursc.BackColor = System.Drawing.Color.White;
            this.b_cursc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cursc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cursc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_cursc.Image = global::Quatania.PaletteCivil.Properties.Resources.cursc;
            this.b_cursc.Location = new System.Drawing.Point(152, 73);
            this.b_cursc.Name = "b_cursc";
            this.b_cursc.Size = new System.Drawing.Size(145, 64);
            this.b_cursc.TabIndex = 2;
            this.b_cursc.Text = "CURVATURE E SCOSTAMENTI";
            this.b_cursc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cursc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cursc.UseVisualStyleBackColor = false;
            // 
            // b_pentam
            // 
            this.b_pentam.BackColor = System.Drawing.Color.White;
            this.b_pentam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_pentam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_pentam.ForeColor = System.Drawing.Color.Green;
            this.b_pentam.Location = new System.Drawing.Point(3, 143);
            this.b_pentam.Name = "b_pentam";
            this.b_pentam.Size = new System.Drawing.Size(143, 64);
            this.b_pentam.TabIndex = 1;
            this.b_pentam.Text = "PENTAMETRAZIONE DOPPIO BINARIO";
            this.b_pentam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_pentam.UseVisualStyleBackColor = false;
            // 
            // b_ancur
            // 
            this.b_ancur.BackColor = System.Drawing.Color.White;
            this.b_ancur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_ancur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ancur.ForeColor = System.Drawing.Color.Blue;
            this.b_ancur.Location = new System.Drawing.Point(3, 3);
            this.b_ancur.Name = "b_ancur";
            this.b_ancur.Size = new System.Drawing.Size(143, 64);
            this.b_ancur.TabIndex = 0;
            this.b_ancur.Text = "ANALISI CURVATURE";
            this.b_ancur.UseVisualStyleBackColor = false;
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Controls.Add(this.b_ancur, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_pentam, 0, 2);
            this.tbl_cmd.Controls.Add(this.b_cursc, 1, 1);
            this.tbl_cmd.Controls.Add(this.b_corrtr, 0, 1);
            this.tbl_cmd.Controls.Add(this.b_cdrmconvert, 1, 2);
            this.tbl_cmd.Controls.Add(this.b_cdviewtr, 1, 0);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 3;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 210);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_cdrmconvert
            // 
            this.b_cdrmconvert.BackColor = System.Drawing.Color.White;
            this.b_cdrmconvert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdrmconvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdrmconvert.ForeColor = System.Drawing.Color.Green;
            this.b_cdrmconvert.Location = new System.Drawing.Point(152, 143);
            this.b_cdrmconvert.Name = "b_cdrmconvert";
            this.b_cdrmconvert.Size = new System.Drawing.Size(145, 64);
            this.b_cdrmconvert.TabIndex = 4;
            this.b_cdrmconvert.Text = "ESPORTA MATISA-PLASSER";
            this.b_cdrmconvert.UseVisualStyleBackColor = false;
            // 
            // b_cdviewtr
            // 
            this.b_cdviewtr.BackColor = System.Drawing.Color.White;
            this.b_cdviewtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdviewtr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdviewtr.ForeColor = System.Drawing.Color.Blue;
            this.b_cdviewtr.Image = global::Quatania.PaletteCivil.Properties.Resources.cdviewtr;
            this.b_cdviewtr.Location = new System.Drawing.Point(152, 3);
            this.b_cdviewtr.Name = "b_cdviewtr";
            this.b_cdviewtr.Size = new System.Drawing.Size(145, 64);
            this.b_cdviewtr.TabIndex = 0;
            this.b_cdviewtr.Text = "TABELLA DATI TRACCIATO";
            this.b_cdviewtr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdviewtr.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_analisiFerr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_analisiFerr";
            this.Size = new System.Drawing.Size(300, 210);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button b_corrtr;
        private System.Windows.Forms.Button b_cursc;
        private System.Windows.Forms.Button b_pentam;
        private System.Windows.Forms.Button b_ancur;
        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_cdrmconvert;
        private System.Windows.Forms.Button b_cdviewtr;
    }
}
