namespace Quatania.PaletteCivil
{
    partial class uc_cmd_BimIfc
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
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_cdifc = new System.Windows.Forms.Button();
            this.b_cdimpifc = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Controls.Add(this.b_cdifc, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_cdimpifc, 1, 0);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 1;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 70);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_cdifc
            // 
            this.b_cdifc.BackColor = System.Drawing.Color.White;
            this.b_cdifc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdifc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdifc.ForeColor = System.Drawing.Color.Blue;
            this.b_cdifc.Image = global::Quatania.PaletteCivil.Properties.Resources.cdifc;
            this.b_cdifc.Location = new System.Drawing.Point(3, 3);
            this.b_cdifc.Name = "b_cdifc";
            this.b_cdifc.Size = new System.Drawing.Size(143, 64);
            this.b_cdifc.TabIndex = 0;
            this.b_cdifc.Text = "ESPORTA IFC";
            this.b_cdifc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdifc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdifc.UseVisualStyleBackColor = false;
            // 
            // b_cdimpifc
            // 
            this.b_cdimpifc.BackColor = System.Drawing.Color.White;
            this.b_cdimpifc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdimpifc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdimpifc.ForeColor = System.Drawing.Color.Blue;
            this.b_cdimpifc.Image = global::Quatania.PaletteCivil.Properties.Resources.cdimpifc;
            this.b_cdimpifc.Location = new System.Drawing.Point(152, 3);
            this.b_cdimpifc.Name = "b_cdimpifc";
            this.b_cdimpifc.Size = new System.Drawing.Size(145, 64);
            this.b_cdimpifc.TabIndex = 1;
            this.b_cdimpifc.Text = "IMPORTA IFC";
            this.b_cdimpifc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdimpifc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdimpifc.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_BimIfc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_BimIfc";
            this.Size = new System.Drawing.Size(300, 70);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_cdifc;
        private System.Windows.Forms.Button b_cdimpifc;
    }
}
