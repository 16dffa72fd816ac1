namespace Quatania.PaletteCivil
{
    partial class uc_cmd_vestizione
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti


        private void InitializeComponent()
        {
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_quotatr = new System.Windows.Forms.Button();
            this.b_ettotr = new System.Windows.Forms.Button();
            this.b_cdnsez = new System.Windows.Forms.Button();
            this.b_generalayout = new System.Windows.Forms.Button();
            this.b_creatav = new System.Windows.Forms.Button();
            this.b_delettotr = new System.Windows.Forms.Button();
            this.b_cdlabel = new System.Windows.Forms.Button();
            this.b_delquotatr = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 4;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.Controls.Add(this.b_quotatr, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_ettotr, 0, 1);
            this.tbl_cmd.Controls.Add(this.b_cdnsez, 0, 2);
            this.tbl_cmd.Controls.Add(this.b_generalayout, 2, 3);
            this.tbl_cmd.Controls.Add(this.b_creatav, 0, 3);
            this.tbl_cmd.Controls.Add(this.b_delettotr, 2, 1);
            this.tbl_cmd.Controls.Add(this.b_cdlabel, 2, 2);
            this.tbl_cmd.Controls.Add(this.b_delquotatr, 2, 0);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 4;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 280);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_quotatr
            // 
            this.b_quotatr.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_quotatr, 2);
            this.b_quotatr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_quotatr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_quotatr.ForeColor = System.Drawing.Color.Blue;
            this.b_quotatr.Image = global::Quatania.PaletteCivil.Properties.Resources.QUOTATR;
            this.b_quotatr.Location = new System.Drawing.Point(3, 3);
            this.b_quotatr.Name = "b_quotatr";
            this.b_quotatr.Size = new System.Drawing.Size(144, 64);
            this.b_quotatr.TabIndex = 0;
            this.b_quotatr.Text = "QUOTATURA";
            this.b_quotatr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_quotatr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_quotatr.UseVisualStyleBackColor = false;
            // 
            // b_ettotr
            // 
            this.b_ettotr.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_ettotr, 2);
            this.b_ettotr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_ettotr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ettotr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_ettotr.Image = global::Quatania.PaletteCivil.Properties.Resources.ETTOTR;
            this.b_ettotr.Location = new System.Drawing.Point(3, 73);
            this.b_ettotr.Name = "b_ettotr";
            this.b_ettotr.Size = new System.Drawing.Size(144, 64);
            this.b_ettotr.TabIndex = 1;
            this.b_ettotr.Text = "ETTOMETRICHE";
            this.b_ettotr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_ettotr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_ettotr.UseVisualStyleBackColor = false;
            // 
            // b_cdnsez
            // 
            this.b_cdnsez.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cdnsez, 2);
            this.b_cdnsez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdnsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdnsez.ForeColor = System.Drawing.Color.Green;
            this.b_cdnsez.Image = global::Quatania.PaletteCivil.Properties.Resources.CALCROT;
            this.b_cdnsez.Location = new System.Drawing.Point(3, 143);
            this.b_cdnsez.Name = "b_cdnsez";
            this.b_cdnsez.Size = new System.Drawing.Size(144, 64);
            this.b_cdnsez.TabIndex = 3;
            this.b_cdnsez.Text = "NOME SEZIONI";
            this.b_cdnsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdnsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdnsez.UseVisualStyleBackColor = false;
            // 
            // b_generalayout
            // 
            this.b_generalayout.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_generalayout, 2);
            this.b_generalayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_generalayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_generalayout.Location = new System.Drawing.Point(153, 213);
            this.b_generalayout.Name = "b_generalayout";
            this.b_generalayout.Size = new System.Drawing.Size(144, 64);
            this.b_generalayout.TabIndex = 4;
            this.b_generalayout.Text = "GENERA LAYOUT";
            this.b_generalayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_generalayout.UseVisualStyleBackColor = false;
            // 
            // b_creatav
            // 
            this.b_creatav.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_creatav, 2);
            this.b_creatav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_creatav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_creatav.Location = new System.Drawing.Point(3, 213);
            this.b_creatav.Name = "b_creatav";
            this.b_creatav.Size = new System.Drawing.Size(144, 64);
            this.b_creatav.TabIndex = 5;
            this.b_creatav.Text = "CONTORNO TAVOLA";
            this.b_creatav.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_creatav.UseVisualStyleBackColor = false;
            // 
            // b_delettotr
            // 
            this.b_delettotr.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_delettotr, 2);
            this.b_delettotr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_delettotr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_delettotr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_delettotr.Image = global::Quatania.PaletteCivil.Properties.Resources.DELETTOTR;
            this.b_delettotr.Location = new System.Drawing.Point(153, 73);
            this.b_delettotr.Name = "b_delettotr";
            this.b_delettotr.Size = new System.Drawing.Size(144, 64);
            this.b_delettotr.TabIndex = 6;
            this.b_delettotr.Text = "CANCELLA";
            this.b_delettotr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_delettotr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_delettotr.UseVisualStyleBackColor = false;
            // 
            // b_cdlabel
            // 
            this.b_cdlabel.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cdlabel, 2);
            this.b_cdlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdlabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdlabel.ForeColor = System.Drawing.Color.Green;
            this.b_cdlabel.Image = global::Quatania.PaletteCivil.Properties.Resources.CALCPROF;
            this.b_cdlabel.Location = new System.Drawing.Point(153, 143);
            this.b_cdlabel.Name = "b_cdlabel";
            this.b_cdlabel.Size = new System.Drawing.Size(144, 64);
            this.b_cdlabel.TabIndex = 7;
            this.b_cdlabel.Text = "ETICHETTE";
            this.b_cdlabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdlabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdlabel.UseVisualStyleBackColor = false;
            // 
            // b_delquotatr
            // 
            this.b_delquotatr.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_delquotatr, 2);
            this.b_delquotatr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_delquotatr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_delquotatr.ForeColor = System.Drawing.Color.Blue;
            this.b_delquotatr.Image = global::Quatania.PaletteCivil.Properties.Resources.DELQUOTATR;
            this.b_delquotatr.Location = new System.Drawing.Point(153, 3);
            this.b_delquotatr.Name = "b_delquotatr";
            this.b_delquotatr.Size = new System.Drawing.Size(144, 64);
            this.b_delquotatr.TabIndex = 8;
            this.b_delquotatr.Text = "CANCELLA";
            this.b_delquotatr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_delquotatr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_delquotatr.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_vestizione
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_vestizione";
            this.Size = new System.Drawing.Size(300, 280);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_quotatr;
        private System.Windows.Forms.Button b_ettotr;
        private System.Windows.Forms.Button b_cdnsez;
        private System.Windows.Forms.Button b_generalayout;
        private System.Windows.Forms.Button b_creatav;
        private System.Windows.Forms.Button b_delettotr;
        private System.Windows.Forms.Button b_delquotatr;
        private System.Windows.Forms.Button b_cdlabel;
    }
}
