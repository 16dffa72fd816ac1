namespace Quatania.PaletteCivil
{
    partial class uc_cmd_generale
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

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_cd3dsa = new System.Windows.Forms.Button();
            this.b_cdplsez = new System.Windows.Forms.Button();
            this.b_cdplsez1 = new System.Windows.Forms.Button();
            this.b_calcrot = new System.Windows.Forms.Button();
            this.b_3dsezaut = new System.Windows.Forms.Button();
            this.b_calcsez = new System.Windows.Forms.Button();
            this.b_calcprof = new System.Windows.Forms.Button();
            this.b_cdmpoly = new System.Windows.Forms.Button();
            this.b_cdsetroad = new System.Windows.Forms.Button();
            this.b_trsel = new System.Windows.Forms.Button();
            this.b_zoom = new System.Windows.Forms.Button();
            this.b_trselpoly = new System.Windows.Forms.Button();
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
            this.tbl_cmd.Controls.Add(this.b_cd3dsa, 2, 4);
            this.tbl_cmd.Controls.Add(this.b_cdplsez, 0, 2);
            this.tbl_cmd.Controls.Add(this.b_cdplsez1, 1, 2);
            this.tbl_cmd.Controls.Add(this.b_calcrot, 0, 3);
            this.tbl_cmd.Controls.Add(this.b_3dsezaut, 0, 4);
            this.tbl_cmd.Controls.Add(this.b_calcsez, 2, 2);
            this.tbl_cmd.Controls.Add(this.b_calcprof, 3, 2);
            this.tbl_cmd.Controls.Add(this.b_cdmpoly, 3, 0);
            this.tbl_cmd.Controls.Add(this.b_cdsetroad, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_trsel, 1, 0);
            this.tbl_cmd.Controls.Add(this.b_zoom, 3, 1);
            this.tbl_cmd.Controls.Add(this.b_trselpoly, 1, 1);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 5;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 300);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_cd3dsa
            // 
            this.b_cd3dsa.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cd3dsa, 2);
            this.b_cd3dsa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cd3dsa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cd3dsa.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cd3dsa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.b_cd3dsa.Image = global::Quatania.PaletteCivil.Properties.Resources.CD3DSA;
            this.b_cd3dsa.Location = new System.Drawing.Point(153, 252);
            this.b_cd3dsa.Name = "b_cd3dsa";
            this.b_cd3dsa.Size = new System.Drawing.Size(144, 45);
            this.b_cd3dsa.TabIndex = 12;
            this.b_cd3dsa.Text = "PROGETTO 3D Controllato";
            this.b_cd3dsa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_cd3dsa.UseVisualStyleBackColor = false;
            // 
            // b_cdplsez
            // 
            this.b_cdplsez.BackColor = System.Drawing.Color.White;
            this.b_cdplsez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdplsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdplsez.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdplsez.ForeColor = System.Drawing.Color.Green;
            this.b_cdplsez.Image = global::Quatania.PaletteCivil.Properties.Resources.PLSEZ;
            this.b_cdplsez.Location = new System.Drawing.Point(3, 103);
            this.b_cdplsez.Name = "b_cdplsez";
            this.b_cdplsez.Size = new System.Drawing.Size(69, 93);
            this.b_cdplsez.TabIndex = 1;
            this.b_cdplsez.Text = "SEZIONI";
            this.b_cdplsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdplsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdplsez.UseVisualStyleBackColor = false;
            // 
            // b_cdplsez1
            // 
            this.b_cdplsez1.BackColor = System.Drawing.Color.White;
            this.b_cdplsez1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdplsez1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdplsez1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdplsez1.ForeColor = System.Drawing.Color.Green;
            this.b_cdplsez1.Image = global::Quatania.PaletteCivil.Properties.Resources.PLSEZ1;
            this.b_cdplsez1.Location = new System.Drawing.Point(78, 103);
            this.b_cdplsez1.Name = "b_cdplsez1";
            this.b_cdplsez1.Size = new System.Drawing.Size(69, 93);
            this.b_cdplsez1.TabIndex = 2;
            this.b_cdplsez1.Text = "SEZIONE SINGOLA";
            this.b_cdplsez1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdplsez1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdplsez1.UseVisualStyleBackColor = false;
            // 
            // b_calcrot
            // 
            this.b_calcrot.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_calcrot, 4);
            this.b_calcrot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_calcrot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_calcrot.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_calcrot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.b_calcrot.Image = global::Quatania.PaletteCivil.Properties.Resources.CALCROT;
            this.b_calcrot.Location = new System.Drawing.Point(3, 202);
            this.b_calcrot.Name = "b_calcrot";
            this.b_calcrot.Size = new System.Drawing.Size(294, 44);
            this.b_calcrot.TabIndex = 3;
            this.b_calcrot.Text = "Calcola ROTAZIONI e ALLARGAMENTI";
            this.b_calcrot.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_calcrot.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_calcrot.UseVisualStyleBackColor = false;
            // 
            // b_3dsezaut
            // 
            this.b_3dsezaut.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_3dsezaut, 2);
            this.b_3dsezaut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_3dsezaut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_3dsezaut.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_3dsezaut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.b_3dsezaut.Image = global::Quatania.PaletteCivil.Properties.Resources.SEZAUT3D;
            this.b_3dsezaut.Location = new System.Drawing.Point(3, 252);
            this.b_3dsezaut.Name = "b_3dsezaut";
            this.b_3dsezaut.Size = new System.Drawing.Size(144, 45);
            this.b_3dsezaut.TabIndex = 5;
            this.b_3dsezaut.Text = "PROGETTO 3D Automatico";
            this.b_3dsezaut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_3dsezaut.UseVisualStyleBackColor = false;
            // 
            // b_calcsez
            // 
            this.b_calcsez.BackColor = System.Drawing.Color.White;
            this.b_calcsez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_calcsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_calcsez.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_calcsez.ForeColor = System.Drawing.Color.Green;
            this.b_calcsez.Image = global::Quatania.PaletteCivil.Properties.Resources.CALCSEZ;
            this.b_calcsez.Location = new System.Drawing.Point(153, 103);
            this.b_calcsez.Name = "b_calcsez";
            this.b_calcsez.Size = new System.Drawing.Size(69, 93);
            this.b_calcsez.TabIndex = 6;
            this.b_calcsez.Text = "ESTRAI SEZIONI";
            this.b_calcsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_calcsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_calcsez.UseVisualStyleBackColor = false;
            // 
            // b_calcprof
            // 
            this.b_calcprof.BackColor = System.Drawing.Color.White;
            this.b_calcprof.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_calcprof.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_calcprof.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_calcprof.ForeColor = System.Drawing.Color.Green;
            this.b_calcprof.Image = global::Quatania.PaletteCivil.Properties.Resources.CALCPROF;
            this.b_calcprof.Location = new System.Drawing.Point(228, 103);
            this.b_calcprof.Name = "b_calcprof";
            this.b_calcprof.Size = new System.Drawing.Size(69, 93);
            this.b_calcprof.TabIndex = 7;
            this.b_calcprof.Text = "ESTRAI PROFILO";
            this.b_calcprof.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_calcprof.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_calcprof.UseVisualStyleBackColor = false;
            // 
            // b_cdmpoly
            // 
            this.b_cdmpoly.BackColor = System.Drawing.Color.White;
            this.b_cdmpoly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdmpoly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdmpoly.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdmpoly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_cdmpoly.Location = new System.Drawing.Point(228, 3);
            this.b_cdmpoly.Name = "b_cdmpoly";
            this.b_cdmpoly.Size = new System.Drawing.Size(69, 44);
            this.b_cdmpoly.TabIndex = 8;
            this.b_cdmpoly.Text = "Edita dati";
            this.b_cdmpoly.UseVisualStyleBackColor = false;
            // 
            // b_cdsetroad
            // 
            this.b_cdsetroad.BackColor = System.Drawing.Color.White;
            this.b_cdsetroad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdsetroad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdsetroad.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_cdsetroad.ForeColor = System.Drawing.Color.Blue;
            this.b_cdsetroad.Image = global::Quatania.PaletteCivil.Properties.Resources.IMPNORM;
            this.b_cdsetroad.Location = new System.Drawing.Point(3, 3);
            this.b_cdsetroad.Name = "b_cdsetroad";
            this.tbl_cmd.SetRowSpan(this.b_cdsetroad, 2);
            this.b_cdsetroad.Size = new System.Drawing.Size(69, 94);
            this.b_cdsetroad.TabIndex = 0;
            this.b_cdsetroad.Text = "NORME";
            this.b_cdsetroad.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdsetroad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdsetroad.UseVisualStyleBackColor = false;
            // 
            // b_trsel
            // 
            this.b_trsel.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_trsel, 2);
            this.b_trsel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_trsel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_trsel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_trsel.Image = global::Quatania.PaletteCivil.Properties.Resources.TRSEL;
            this.b_trsel.Location = new System.Drawing.Point(78, 3);
            this.b_trsel.Name = "b_trsel";
            this.b_trsel.Size = new System.Drawing.Size(144, 44);
            this.b_trsel.TabIndex = 9;
            this.b_trsel.Text = "CREA TRACCIATO";
            this.b_trsel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_trsel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_trsel.UseVisualStyleBackColor = false;
            // 
            // b_zoom
            // 
            this.b_zoom.BackColor = System.Drawing.Color.White;
            this.b_zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_zoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_zoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_zoom.Location = new System.Drawing.Point(228, 53);
            this.b_zoom.Name = "b_zoom";
            this.b_zoom.Size = new System.Drawing.Size(69, 44);
            this.b_zoom.TabIndex = 10;
            this.b_zoom.Text = "Zoom";
            this.b_zoom.UseVisualStyleBackColor = false;
            // 
            // b_trselpoly
            // 
            this.b_trselpoly.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_trselpoly, 2);
            this.b_trselpoly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_trselpoly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_trselpoly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.b_trselpoly.Location = new System.Drawing.Point(78, 53);
            this.b_trselpoly.Name = "b_trselpoly";
            this.b_trselpoly.Size = new System.Drawing.Size(144, 44);
            this.b_trselpoly.TabIndex = 11;
            this.b_trselpoly.Text = "TRACCIATO da polilinea";
            this.b_trselpoly.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_generale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uc_cmd_generale";
            this.Size = new System.Drawing.Size(300, 300);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_cdsetroad;
        private System.Windows.Forms.Button b_cdplsez;
        private System.Windows.Forms.Button b_cdplsez1;
        private System.Windows.Forms.Button b_calcrot;
        private System.Windows.Forms.Button b_calcsez;
        private System.Windows.Forms.Button b_calcprof;
        private System.Windows.Forms.Button b_cdmpoly;
        private System.Windows.Forms.Button b_trsel;
        private System.Windows.Forms.Button b_zoom;
        private System.Windows.Forms.Button b_trselpoly;
        private System.Windows.Forms.Button b_cd3dsa;
        private System.Windows.Forms.Button b_3dsezaut;
    }
}
