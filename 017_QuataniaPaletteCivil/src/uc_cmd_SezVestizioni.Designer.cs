namespace Quatania.PaletteCivil
{
    partial class uc_cmd_SezVestizioni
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
            this.b_compse = new System.Windows.Forms.Button();
            this.b_qs1 = new System.Windows.Forms.Button();
            this.b_atdispen = new System.Windows.Forms.Button();
            this.b_diffqsez = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Controls.Add(this.b_compse, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_qs1, 1, 0);
            this.tbl_cmd.Controls.Add(this.b_atdispen, 0, 1);
            this.tbl_cmd.Controls.Add(this.b_diffqsez, 1, 1);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 2;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 140);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_compse
            // 
            this.b_compse.BackColor = System.Drawing.Color.White;
            this.b_compse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_compse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_compse.ForeColor = System.Drawing.Color.Blue;
            this.b_compse.Image = global::Quatania.PaletteCivil.Properties.Resources.COMPSE;
            this.b_compse.Location = new System.Drawing.Point(3, 3);
            this.b_compse.Name = "b_compse";
            this.b_compse.Size = new System.Drawing.Size(144, 64);
            this.b_compse.TabIndex = 0;
            this.b_compse.Text = "QUOTA SEZIONI";
            this.b_compse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_compse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_compse.UseVisualStyleBackColor = true;
            // 
            // b_qs1
            // 
            this.b_qs1.BackColor = System.Drawing.Color.White;
            this.b_qs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_qs1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_qs1.ForeColor = System.Drawing.Color.Blue;
            this.b_qs1.Image = global::Quatania.PaletteCivil.Properties.Resources.QS1;
            this.b_qs1.Location = new System.Drawing.Point(153, 3);
            this.b_qs1.Name = "b_qs1";
            this.b_qs1.Size = new System.Drawing.Size(144, 64);
            this.b_qs1.TabIndex = 1;
            this.b_qs1.Text = "QUOTA SINGOLA";
            this.b_qs1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_qs1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_qs1.UseVisualStyleBackColor = true;
            // 
            // b_atdispen
            // 
            this.b_atdispen.BackColor = System.Drawing.Color.White;
            this.b_atdispen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_atdispen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_atdispen.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.b_atdispen.Image = global::Quatania.PaletteCivil.Properties.Resources.ATDISPEN;
            this.b_atdispen.Location = new System.Drawing.Point(3, 73);
            this.b_atdispen.Name = "b_atdispen";
            this.b_atdispen.Size = new System.Drawing.Size(144, 64);
            this.b_atdispen.TabIndex = 2;
            this.b_atdispen.Text = "DISEGNA PENDENZA";
            this.b_atdispen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_atdispen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_atdispen.UseVisualStyleBackColor = true;
            // 
            // b_diffqsez
            // 
            this.b_diffqsez.BackColor = System.Drawing.Color.White;
            this.b_diffqsez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_diffqsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_diffqsez.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.b_diffqsez.Location = new System.Drawing.Point(153, 73);
            this.b_diffqsez.Name = "b_diffqsez";
            this.b_diffqsez.Size = new System.Drawing.Size(144, 64);
            this.b_diffqsez.TabIndex = 3;
            this.b_diffqsez.Text = "DISEGNA DIFFERENZA QUOTA";
            this.b_diffqsez.UseVisualStyleBackColor = true;
            // 
            // uc_cmd_SezVestizioni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_SezVestizioni";
            this.Size = new System.Drawing.Size(300, 140);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_compse;
        private System.Windows.Forms.Button b_qs1;
        private System.Windows.Forms.Button b_atdispen;
        private System.Windows.Forms.Button b_diffqsez;
    }
}
