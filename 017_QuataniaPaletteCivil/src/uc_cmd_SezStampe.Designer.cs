namespace Quatania.PaletteCivil
{
    partial class uc_cmd_SezStampe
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_stampsez = new System.Windows.Forms.Button();
            this.b_plotpdf = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Controls.Add(this.b_stampsez, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_plotpdf, 1, 0);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 1;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 70);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_stampsez
            // 
            this.b_stampsez.BackColor = System.Drawing.Color.White;
            this.b_stampsez.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b_stampsez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_stampsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_stampsez.ForeColor = System.Drawing.Color.Blue;
            this.b_stampsez.Image = global::Quatania.PaletteCivil.Properties.Resources.stampe;
            this.b_stampsez.Location = new System.Drawing.Point(3, 3);
            this.b_stampsez.Name = "b_stampsez";
            this.b_stampsez.Size = new System.Drawing.Size(143, 64);
            this.b_stampsez.TabIndex = 0;
            this.b_stampsez.Text = "STAMPA SEZIONI";
            this.b_stampsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_stampsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_stampsez.UseVisualStyleBackColor = false;
            // 
            // b_plotpdf
            // 
            this.b_plotpdf.BackColor = System.Drawing.Color.White;
            this.b_plotpdf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_plotpdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_plotpdf.ForeColor = System.Drawing.Color.Blue;
            this.b_plotpdf.Image = global::Quatania.PaletteCivil.Properties.Resources.plotpdf;
            this.b_plotpdf.Location = new System.Drawing.Point(152, 3);
            this.b_plotpdf.Name = "b_plotpdf";
            this.b_plotpdf.Size = new System.Drawing.Size(145, 64);
            this.b_plotpdf.TabIndex = 1;
            this.b_plotpdf.Text = "PDF SEZIONI";
            this.b_plotpdf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_plotpdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_plotpdf.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_SezStampe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_SezStampe";
            this.Size = new System.Drawing.Size(300, 70);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_stampsez;
        private System.Windows.Forms.Button b_plotpdf;
    }
}
