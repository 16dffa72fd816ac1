namespace Quatania.PaletteCivil
{
    partial class uc_cmd_BimUtilita
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_cd3dftomesh = new System.Windows.Forms.Button();
            this.b_cd3dftosolidthick = new System.Windows.Forms.Button();
            this.b_cd3dftosolid = new System.Windows.Forms.Button();
            this.b_cdloft = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99998F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
            this.tbl_cmd.Controls.Add(this.b_cdloft, 0, 3);
            this.tbl_cmd.Controls.Add(this.b_cd3dftomesh, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_cd3dftosolidthick, 0, 2);
            this.tbl_cmd.Controls.Add(this.b_cd3dftosolid, 0, 1);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 4;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 210);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_cd3dftomesh
            // 
            this.b_cd3dftomesh.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cd3dftomesh, 2);
            this.b_cd3dftomesh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cd3dftomesh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cd3dftomesh.ForeColor = System.Drawing.Color.Blue;
            this.b_cd3dftomesh.Location = new System.Drawing.Point(3, 3);
            this.b_cd3dftomesh.Name = "b_cd3dftomesh";
            this.b_cd3dftomesh.Size = new System.Drawing.Size(294, 46);
            this.b_cd3dftomesh.TabIndex = 0;
            this.b_cd3dftomesh.Text = "3D FACE -> MESH";
            this.b_cd3dftomesh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cd3dftomesh.UseVisualStyleBackColor = false;
            // 
            // b_cd3dftosolidthick
            // 
            this.b_cd3dftosolidthick.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cd3dftosolidthick, 2);
            this.b_cd3dftosolidthick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cd3dftosolidthick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cd3dftosolidthick.ForeColor = System.Drawing.Color.Blue;
            this.b_cd3dftosolidthick.Location = new System.Drawing.Point(3, 107);
            this.b_cd3dftosolidthick.Name = "b_cd3dftosolidthick";
            this.b_cd3dftosolidthick.Size = new System.Drawing.Size(294, 46);
            this.b_cd3dftosolidthick.TabIndex = 1;
            this.b_cd3dftosolidthick.Text = "3D FACE -> SOLIDO con SPESSORE";
            this.b_cd3dftosolidthick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cd3dftosolidthick.UseVisualStyleBackColor = false;

            this.b_cd3dftosolid.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cd3dftosolid, 2);
            this.b_cd3dftosolid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cd3dftosolid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cd3dftosolid.ForeColor = System.Drawing.Color.Blue;
            this.b_cd3dftosolid.Location = new System.Drawing.Point(3, 55);
            this.b_cd3dftosolid.Name = "b_cd3dftosolid";
            this.b_cd3dftosolid.Size = new System.Drawing.Size(294, 46);
            this.b_cd3dftosolid.TabIndex = 2;
            this.b_cd3dftosolid.Text = "3D FACE -> SOLIDO";
            this.b_cd3dftosolid.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cd3dftosolid.UseVisualStyleBackColor = false;

            this.b_cdloft.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cdloft, 2);
            this.b_cdloft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdloft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdloft.ForeColor = System.Drawing.Color.Blue;
            this.b_cdloft.Location = new System.Drawing.Point(3, 159);
            this.b_cdloft.Name = "b_cdloft";
            this.b_cdloft.Size = new System.Drawing.Size(294, 48);
            this.b_cdloft.TabIndex = 3;
            this.b_cdloft.Text = "SEZIONI 3D -> OGGETTI 3D";
            this.b_cdloft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdloft.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_BimUtilita
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_BimUtilita";
            this.Size = new System.Drawing.Size(300, 210);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_cd3dftomesh;
        private System.Windows.Forms.Button b_cd3dftosolidthick;
        private System.Windows.Forms.Button b_cd3dftosolid;
        private System.Windows.Forms.Button b_cdloft;
    }
}
