namespace Quatania.PaletteCivil
{
    partial class uc_cmd_BimGenerale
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
            this.b_cdbimpqman = new System.Windows.Forms.Button();
            this.b_cddef3dobj = new System.Windows.Forms.Button();
            this.b_cdsweepsez = new System.Windows.Forms.Button();
            this.b_cdinsert3dobj = new System.Windows.Forms.Button();
            this.b_cdbimpqset = new System.Windows.Forms.Button();
            this.b_cdbimclas = new System.Windows.Forms.Button();
            this.b_cd3dobj = new System.Windows.Forms.Button();
            this.b_cdbimmat = new System.Windows.Forms.Button();
            this.b_cdbimvol = new System.Windows.Forms.Button();
            this.b_cddef3dobjs = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.Controls.Add(this.b_cdbimpqman, 0, 3);
            this.tbl_cmd.Controls.Add(this.b_cddef3dobj, 1, 2);
            this.tbl_cmd.Controls.Add(this.b_cdsweepsez, 0, 4);
            this.tbl_cmd.Controls.Add(this.b_cdinsert3dobj, 1, 4);
            this.tbl_cmd.Controls.Add(this.b_cdbimpqset, 1, 3);
            this.tbl_cmd.Controls.Add(this.b_cdbimclas, 1, 1);
            this.tbl_cmd.Controls.Add(this.b_cd3dobj, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_cdbimmat, 0, 1);
            this.tbl_cmd.Controls.Add(this.b_cdbimvol, 0, 5);
            this.tbl_cmd.Controls.Add(this.b_cddef3dobjs, 0, 2);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 6;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 420);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_cdbimpqman
            // 
            this.b_cdbimpqman.BackColor = System.Drawing.Color.White;
            this.b_cdbimpqman.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdbimpqman.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdbimpqman.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdbimpqman.ForeColor = System.Drawing.Color.Red;
            this.b_cdbimpqman.Image = global::Quatania.PaletteCivil.Properties.Resources.cdbimpqman;
            this.b_cdbimpqman.Location = new System.Drawing.Point(3, 210);
            this.b_cdbimpqman.Name = "b_cdbimpqman";
            this.b_cdbimpqman.Size = new System.Drawing.Size(144, 63);
            this.b_cdbimpqman.TabIndex = 1;
            this.b_cdbimpqman.Text = "PROPRIETÀ e QUANTITÀ";
            this.b_cdbimpqman.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdbimpqman.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdbimpqman.UseVisualStyleBackColor = false;
            // 
            // b_cddef3dobj
            // 
            this.b_cddef3dobj.BackColor = System.Drawing.Color.White;
            this.b_cddef3dobj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cddef3dobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cddef3dobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cddef3dobj.ForeColor = System.Drawing.Color.Green;
            this.b_cddef3dobj.Image = global::Quatania.PaletteCivil.Properties.Resources.cddef3dobj;
            this.b_cddef3dobj.Location = new System.Drawing.Point(153, 141);
            this.b_cddef3dobj.Name = "b_cddef3dobj";
            this.b_cddef3dobj.Size = new System.Drawing.Size(144, 63);
            this.b_cddef3dobj.TabIndex = 2;
            this.b_cddef3dobj.Text = "DEFINIZIONE SINGOLA";
            this.b_cddef3dobj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cddef3dobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cddef3dobj.UseVisualStyleBackColor = false;
            // 
            // b_cdsweepsez
            // 
            this.b_cdsweepsez.BackColor = System.Drawing.Color.White;
            this.b_cdsweepsez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdsweepsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdsweepsez.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdsweepsez.ForeColor = System.Drawing.Color.Purple;
            this.b_cdsweepsez.Image = global::Quatania.PaletteCivil.Properties.Resources.cdsweepsez;
            this.b_cdsweepsez.Location = new System.Drawing.Point(3, 279);
            this.b_cdsweepsez.Name = "b_cdsweepsez";
            this.b_cdsweepsez.Size = new System.Drawing.Size(144, 63);
            this.b_cdsweepsez.TabIndex = 5;
            this.b_cdsweepsez.Text = "OGGETTI 3D LINEARI";
            this.b_cdsweepsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdsweepsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdsweepsez.UseVisualStyleBackColor = false;
            // 
            // b_cdinsert3dobj
            // 
            this.b_cdinsert3dobj.BackColor = System.Drawing.Color.White;
            this.b_cdinsert3dobj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdinsert3dobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdinsert3dobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdinsert3dobj.ForeColor = System.Drawing.Color.Purple;
            this.b_cdinsert3dobj.Image = global::Quatania.PaletteCivil.Properties.Resources.cdinsert3dobj;
            this.b_cdinsert3dobj.Location = new System.Drawing.Point(153, 279);
            this.b_cdinsert3dobj.Name = "b_cdinsert3dobj";
            this.b_cdinsert3dobj.Size = new System.Drawing.Size(144, 63);
            this.b_cdinsert3dobj.TabIndex = 6;
            this.b_cdinsert3dobj.Text = "OGGETTI 3D PUNTUALI";
            this.b_cdinsert3dobj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdinsert3dobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdinsert3dobj.UseVisualStyleBackColor = false;
            // 
            // b_cdbimpqset
            // 
            this.b_cdbimpqset.BackColor = System.Drawing.Color.White;
            this.b_cdbimpqset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdbimpqset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdbimpqset.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdbimpqset.ForeColor = System.Drawing.Color.Red;
            this.b_cdbimpqset.Image = global::Quatania.PaletteCivil.Properties.Resources.cdbimpqset;
            this.b_cdbimpqset.Location = new System.Drawing.Point(153, 210);
            this.b_cdbimpqset.Name = "b_cdbimpqset";
            this.b_cdbimpqset.Size = new System.Drawing.Size(144, 63);
            this.b_cdbimpqset.TabIndex = 7;
            this.b_cdbimpqset.Text = "ASSEGNA/MODIFICA";
            this.b_cdbimpqset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdbimpqset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdbimpqset.UseVisualStyleBackColor = false;
            // 
            // b_cdbimclas
            // 
            this.b_cdbimclas.BackColor = System.Drawing.Color.White;
            this.b_cdbimclas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdbimclas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdbimclas.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdbimclas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_cdbimclas.Image = global::Quatania.PaletteCivil.Properties.Resources.cdbimclass;
            this.b_cdbimclas.Location = new System.Drawing.Point(153, 72);
            this.b_cdbimclas.Name = "b_cdbimclas";
            this.b_cdbimclas.Size = new System.Drawing.Size(144, 63);
            this.b_cdbimclas.TabIndex = 8;
            this.b_cdbimclas.Text = "CLASSIFICAZIONI";
            this.b_cdbimclas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_cdbimclas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_cdbimclas.UseVisualStyleBackColor = false;
            // 
            // b_cd3dobj
            // 
            this.b_cd3dobj.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cd3dobj, 2);
            this.b_cd3dobj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cd3dobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cd3dobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cd3dobj.ForeColor = System.Drawing.Color.Blue;
            this.b_cd3dobj.Image = global::Quatania.PaletteCivil.Properties.Resources.cd3dobj;
            this.b_cd3dobj.Location = new System.Drawing.Point(3, 3);
            this.b_cd3dobj.Name = "b_cd3dobj";
            this.b_cd3dobj.Size = new System.Drawing.Size(294, 63);
            this.b_cd3dobj.TabIndex = 0;
            this.b_cd3dobj.Text = "PROGETTO CIVIL Design -> OGGETTI 3D";
            this.b_cd3dobj.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_cd3dobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_cd3dobj.UseVisualStyleBackColor = false;
            // 
            // b_cdbimmat
            // 
            this.b_cdbimmat.BackColor = System.Drawing.Color.White;
            this.b_cdbimmat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdbimmat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdbimmat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_cdbimmat.Image = global::Quatania.PaletteCivil.Properties.Resources.cdbimmat;
            this.b_cdbimmat.Location = new System.Drawing.Point(3, 72);
            this.b_cdbimmat.Name = "b_cdbimmat";
            this.b_cdbimmat.Size = new System.Drawing.Size(144, 63);
            this.b_cdbimmat.TabIndex = 9;
            this.b_cdbimmat.Text = "MATERIALI";
            this.b_cdbimmat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_cdbimmat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_cdbimmat.UseVisualStyleBackColor = false;
            // 
            // b_cdbimvol
            // 
            this.b_cdbimvol.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cdbimvol, 2);
            this.b_cdbimvol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdbimvol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdbimvol.ForeColor = System.Drawing.Color.Black;
            this.b_cdbimvol.Image = global::Quatania.PaletteCivil.Properties.Resources.cdbimvol;
            this.b_cdbimvol.Location = new System.Drawing.Point(3, 348);
            this.b_cdbimvol.Name = "b_cdbimvol";
            this.b_cdbimvol.Size = new System.Drawing.Size(294, 69);
            this.b_cdbimvol.TabIndex = 10;
            this.b_cdbimvol.Text = "STERRI e RIPORTI";
            this.b_cdbimvol.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdbimvol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdbimvol.UseVisualStyleBackColor = false;
            // 
            // b_cddef3dobjs
            // 
            this.b_cddef3dobjs.BackColor = System.Drawing.Color.White;
            this.b_cddef3dobjs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cddef3dobjs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cddef3dobjs.ForeColor = System.Drawing.Color.Green;
            this.b_cddef3dobjs.Image = global::Quatania.PaletteCivil.Properties.Resources.cddef3dobjs;
            this.b_cddef3dobjs.Location = new System.Drawing.Point(3, 141);
            this.b_cddef3dobjs.Name = "b_cddef3dobjs";
            this.b_cddef3dobjs.Size = new System.Drawing.Size(144, 63);
            this.b_cddef3dobjs.TabIndex = 11;
            this.b_cddef3dobjs.Text = "DEFINIZIONE GLOBALE";
            this.b_cddef3dobjs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cddef3dobjs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cddef3dobjs.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_BimGenerale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uc_cmd_BimGenerale";
            this.Size = new System.Drawing.Size(300, 420);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_cd3dobj;
        private System.Windows.Forms.Button b_cdbimpqman;
        private System.Windows.Forms.Button b_cddef3dobj;
        private System.Windows.Forms.Button b_cdinsert3dobj;
        private System.Windows.Forms.Button b_cdbimpqset;
        private System.Windows.Forms.Button b_cdbimclas;
        private System.Windows.Forms.Button b_cdbimmat;
        private System.Windows.Forms.Button b_cdbimvol;
        private System.Windows.Forms.Button b_cddef3dobjs;
        private System.Windows.Forms.Button b_cdsweepsez;
    }
}
