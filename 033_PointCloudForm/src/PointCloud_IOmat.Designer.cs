namespace PointCloudForm
{
    partial class PointCloud_IOmat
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_IOmat));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripOk = new System.Windows.Forms.ToolStripButton();
            this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStriphelp = new System.Windows.Forms.ToolStripButton();
            this.textBoxptfile = new System.Windows.Forms.TextBox();
            this.buttonselfile = new System.Windows.Forms.Button();
            this.dataGridViewmat = new System.Windows.Forms.DataGridView();
            this.point = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_selfile = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button_apply_mat = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewmat)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOk,
            this.toolStripCancel,
            this.toolStriphelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(500, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripOk
            // 
            this.toolStripOk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripOk.Image = ((System.Drawing.Image)(resources.GetObject("toolStripOk.Image")));
            this.toolStripOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOk.Name = "toolStripOk";
            this.toolStripOk.Size = new System.Drawing.Size(23, 22);
            this.toolStripOk.Text = "ok";
            this.toolStripOk.ToolTipText = "ok";
            this.toolStripOk.Click += new System.EventHandler(this.toolStripOk_Click);
            // 
            // toolStripCancel
            // 
            this.toolStripCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCancel.Image")));
            this.toolStripCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCancel.Name = "toolStripCancel";
            this.toolStripCancel.Size = new System.Drawing.Size(23, 22);
            this.toolStripCancel.Text = "Cancel";
            this.toolStripCancel.Click += new System.EventHandler(this.toolStripCancel_Click);
            // 
            // toolStriphelp
            // 
            this.toolStriphelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStriphelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStriphelp.Image")));
            this.toolStriphelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStriphelp.Name = "toolStriphelp";
            this.toolStriphelp.Size = new System.Drawing.Size(23, 22);
            this.toolStriphelp.Text = "?";
            // 
            // textBoxptfile
            // 
            this.textBoxptfile.Location = new System.Drawing.Point(136, 42);
            this.textBoxptfile.Name = "textBoxptfile";
            this.textBoxptfile.Size = new System.Drawing.Size(341, 20);
            this.textBoxptfile.TabIndex = 8;
            // 
            // buttonselfile
            // 
            this.buttonselfile.Location = new System.Drawing.Point(95, 42);
            this.buttonselfile.Name = "buttonselfile";
            this.buttonselfile.Size = new System.Drawing.Size(38, 21);
            this.buttonselfile.TabIndex = 9;
            this.buttonselfile.Text = "...";
            this.buttonselfile.UseVisualStyleBackColor = true;
            this.buttonselfile.Click += new System.EventHandler(this.buttonselfile_Click);
            // 
            // dataGridViewmat
            // 
            this.dataGridViewmat.AllowUserToAddRows = false;
            this.dataGridViewmat.AllowUserToDeleteRows = false;
            this.dataGridViewmat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewmat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewmat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.point,
            this.col1,
            this.col2,
            this.col3,
            this.Col4});
            this.dataGridViewmat.Location = new System.Drawing.Point(20, 78);
            this.dataGridViewmat.MinimumSize = new System.Drawing.Size(460, 112);
            this.dataGridViewmat.Name = "dataGridViewmat";
            this.dataGridViewmat.Size = new System.Drawing.Size(460, 112);
            this.dataGridViewmat.TabIndex = 10;
            // 
            // point
            // 
            this.point.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.point.Frozen = true;
            this.point.HeaderText = "Mat. ro. tra.";
            this.point.Name = "point";
            this.point.ReadOnly = true;
            this.point.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.point.Width = 70;
            // 
            // col1
            // 
            this.col1.FillWeight = 150.7174F;
            this.col1.HeaderText = "Col1";
            this.col1.Name = "col1";
            this.col1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col1.Width = 85;
            // 
            // col2
            // 
            this.col2.FillWeight = 4.39759F;
            this.col2.HeaderText = "Col2";
            this.col2.Name = "col2";
            this.col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col2.Width = 85;
            // 
            // col3
            // 
            this.col3.FillWeight = 12.92625F;
            this.col3.HeaderText = "Col3";
            this.col3.Name = "col3";
            this.col3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col3.Width = 85;
            // 
            // Col4
            // 
            this.Col4.HeaderText = "Col4";
            this.Col4.Name = "Col4";
            this.Col4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col4.Width = 85;
            // 
            // label_selfile
            // 
            this.label_selfile.AutoSize = true;
            this.label_selfile.Location = new System.Drawing.Point(16, 45);
            this.label_selfile.Name = "label_selfile";
            this.label_selfile.Size = new System.Drawing.Size(72, 13);
            this.label_selfile.TabIndex = 14;
            this.label_selfile.Text = "Seleziona file:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button_apply_mat
            // 
            this.button_apply_mat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_apply_mat.Location = new System.Drawing.Point(201, 206);
            this.button_apply_mat.Name = "button_apply_mat";
            this.button_apply_mat.Size = new System.Drawing.Size(98, 22);
            this.button_apply_mat.TabIndex = 15;
            this.button_apply_mat.Text = "Applica matrice";
            this.button_apply_mat.UseVisualStyleBackColor = true;
            this.button_apply_mat.Click += new System.EventHandler(this.button_apply_mat_Click);
            // 
            // PointCloud_IOmat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 237);
            this.Controls.Add(this.button_apply_mat);
            this.Controls.Add(this.label_selfile);
            this.Controls.Add(this.dataGridViewmat);
            this.Controls.Add(this.buttonselfile);
            this.Controls.Add(this.textBoxptfile);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointCloud_IOmat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importa matrice di rototraslazione";
            this.TopMost = true;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewmat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripOk;
        private System.Windows.Forms.ToolStripButton toolStripCancel;
        private System.Windows.Forms.ToolStripButton toolStriphelp;
        private System.Windows.Forms.TextBox textBoxptfile;
        private System.Windows.Forms.Button buttonselfile;
        private System.Windows.Forms.DataGridView dataGridViewmat;
        private System.Windows.Forms.Label label_selfile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn point;
        private System.Windows.Forms.DataGridViewTextBoxColumn col1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col4;
        private System.Windows.Forms.Button button_apply_mat;
    }
}
