namespace TALVIVIO
{
    partial class FormProject3DObj
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView treeViewEL;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Button b_Help;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Button b_Annulla;
        private System.Windows.Forms.DataGridView DGV_el;
        private System.Windows.Forms.StatusStrip statusStripSettings;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mi_resolveinterf;
        private System.Windows.Forms.ToolStripMenuItem mi_fictNodes;
        private System.Windows.Forms.CheckBox ck_delete;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProject3DObj));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.treeViewEL = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.DGV_el = new System.Windows.Forms.DataGridView();
            this.statusStripSettings = new System.Windows.Forms.StatusStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mi_resolveinterf = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_fictNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.ck_delete = new System.Windows.Forms.CheckBox();
            this.b_Annulla = new System.Windows.Forms.Button();
            this.b_Help = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_el)).BeginInit();
            this.statusStripSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.ck_delete);
            this.splitContainer1.Panel2.Controls.Add(this.b_Annulla);
            this.splitContainer1.Panel2.Controls.Add(this.b_Help);
            this.splitContainer1.Panel2.Controls.Add(this.b_OK);
            this.splitContainer1.Size = new System.Drawing.Size(584, 361);
            this.splitContainer1.SplitterDistance = 320;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.treeViewEL);
            this.splitContainer2.Panel1MinSize = 300;
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2MinSize = 200;
            this.splitContainer2.Size = new System.Drawing.Size(584, 320);
            this.splitContainer2.SplitterDistance = 328;
            this.splitContainer2.TabIndex = 0;
            // 
            // treeViewEL
            // 
            this.treeViewEL.CheckBoxes = true;
            this.treeViewEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewEL.ImageIndex = 0;
            this.treeViewEL.ImageList = this.imageList1;
            this.treeViewEL.Location = new System.Drawing.Point(0, 0);
            this.treeViewEL.Name = "treeViewEL";
            this.treeViewEL.SelectedImageIndex = 0;
            this.treeViewEL.Size = new System.Drawing.Size(328, 320);
            this.treeViewEL.TabIndex = 0;
            this.treeViewEL.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewEL_AfterCheck);
            this.treeViewEL.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewEL_BeforeSelect);
            this.treeViewEL.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewEL_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "DTM.BMP");
            this.imageList1.Images.SetKeyName(1, "SEWER.bmp");
            this.imageList1.Images.SetKeyName(2, "CULVERT.bmp");
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.DGV_el);
            this.splitContainer3.Panel2.Controls.Add(this.statusStripSettings);
            this.splitContainer3.Size = new System.Drawing.Size(252, 320);
            this.splitContainer3.SplitterDistance = 280;
            this.splitContainer3.TabIndex = 1;
            // 
            // DGV_el
            // 
            this.DGV_el.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGV_el.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_el.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_el.Location = new System.Drawing.Point(0, 0);
            this.DGV_el.Name = "DGV_el";
            this.DGV_el.Size = new System.Drawing.Size(252, 280);
            this.DGV_el.TabIndex = 0;
            // 
            // statusStripSettings
            // 
            this.statusStripSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStripSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.statusStripSettings.Location = new System.Drawing.Point(0, 0);
            this.statusStripSettings.Name = "statusStripSettings";
            this.statusStripSettings.Size = new System.Drawing.Size(252, 36);
            this.statusStripSettings.TabIndex = 0;
            this.statusStripSettings.Text = "statusStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_resolveinterf,
            this.mi_fictNodes});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(88, 34);
            this.toolStripDropDownButton1.Text = "Impostazioni";
            // 
            // mi_resolveinterf
            // 
            this.mi_resolveinterf.Name = "mi_resolveinterf";
            this.mi_resolveinterf.Size = new System.Drawing.Size(216, 22);
            this.mi_resolveinterf.Text = "Risolvi innesti tubi-pozzetti";
            this.mi_resolveinterf.Click += new System.EventHandler(this.mi_resolveinterf_Click);
            // 
            // mi_fictNodes
            // 
            this.mi_fictNodes.Name = "mi_fictNodes";
            this.mi_fictNodes.Size = new System.Drawing.Size(216, 22);
            this.mi_fictNodes.Text = "Disegna nodi fittizi";
            this.mi_fictNodes.Click += new System.EventHandler(this.mi_fictNodes_Click);
            // 
            // ck_delete
            // 
            this.ck_delete.AutoSize = true;
            this.ck_delete.Location = new System.Drawing.Point(281, 11);
            this.ck_delete.Name = "ck_delete";
            this.ck_delete.Size = new System.Drawing.Size(121, 17);
            this.ck_delete.TabIndex = 1;
            this.ck_delete.Text = "Cancella Oggetti 3D";
            this.ck_delete.UseVisualStyleBackColor = true;
            this.ck_delete.CheckedChanged += new System.EventHandler(this.ck_delete_CheckedChanged);
            // 
            // b_Annulla
            // 
            this.b_Annulla.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Annulla.Location = new System.Drawing.Point(417, 5);
            this.b_Annulla.Name = "b_Annulla";
            this.b_Annulla.Size = new System.Drawing.Size(75, 27);
            this.b_Annulla.TabIndex = 0;
            this.b_Annulla.Text = "Annulla";
            this.b_Annulla.UseVisualStyleBackColor = true;
            // 
            // b_Help
            // 
            this.b_Help.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Help.Location = new System.Drawing.Point(498, 5);
            this.b_Help.Name = "b_Help";
            this.b_Help.Size = new System.Drawing.Size(75, 27);
            this.b_Help.TabIndex = 0;
            this.b_Help.Text = "?";
            this.b_Help.UseVisualStyleBackColor = true;
            this.b_Help.Click += new System.EventHandler(this.b_Help_Click);
            // 
            // b_OK
            // 
            this.b_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.b_OK.Location = new System.Drawing.Point(12, 5);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(186, 27);
            this.b_OK.TabIndex = 0;
            this.b_OK.Text = "DISEGNA Oggetti 3D";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // FormProject3DObj
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormProject3DObj";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormModel3dObjects_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_el)).EndInit();
            this.statusStripSettings.ResumeLayout(false);
            this.statusStripSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
