namespace QuavaLio
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Shows hy8.FolderHY8, set in the constructor and after choosing a folder.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel toolStripLabelPath;
        private System.Windows.Forms.ToolStripButton toolStripButtonFolder;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        /// <summary>
        /// Its designer AutoSizeColumnsMode AllCells is replaced with Fill in Initialize_DGV_Site.
        /// </summary>
        private System.Windows.Forms.DataGridView DGV_Site;
        private System.Windows.Forms.GroupBox groupBoxSite;
        /// <summary>
        /// Its designer AutoSizeColumnsMode AllCells is replaced with Fill in
        /// Initialize_DGV_Culvert.
        /// </summary>
        private System.Windows.Forms.DataGridView DGV_Culvert;
        private System.Windows.Forms.GroupBox groupBoxCulvert;
        /// <summary>
        /// Its text is replaced in the constructor when the culvert is in custom mode.
        /// </summary>
        private System.Windows.Forms.ToolStripButton b_LaunchHY8;
        private System.Windows.Forms.ToolStripButton b_settings;
        private System.Windows.Forms.ToolStripButton b_save;
        /// <summary>
        /// Its design-time text is replaced with the alignment data in the constructor.
        /// </summary>
        private System.Windows.Forms.Label l_Tracciato;
        private System.Windows.Forms.ToolStripButton b_help;
        //
        //
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.b_save = new System.Windows.Forms.ToolStripButton();
            this.b_settings = new System.Windows.Forms.ToolStripButton();
            this.b_help = new System.Windows.Forms.ToolStripButton();
            this.b_LaunchHY8 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.groupBoxCulvert = new System.Windows.Forms.GroupBox();
            this.DGV_Culvert = new System.Windows.Forms.DataGridView();
            this.groupBoxSite = new System.Windows.Forms.GroupBox();
            this.DGV_Site = new System.Windows.Forms.DataGridView();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelPath = new System.Windows.Forms.ToolStripLabel();
            this.l_Tracciato = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.groupBoxCulvert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Culvert)).BeginInit();
            this.groupBoxSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Site)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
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
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(784, 451);
            this.splitContainer1.SplitterDistance = 408;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer2.Size = new System.Drawing.Size(784, 408);
            this.splitContainer2.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.b_save,
            this.b_settings,
            this.b_help,
            this.b_LaunchHY8});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(784, 50);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // b_save
            // 
            this.b_save.AutoToolTip = false;
            this.b_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b_save.Image = ((System.Drawing.Image)(resources.GetObject("b_save.Image")));
            this.b_save.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.b_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.b_save.Name = "b_save";
            this.b_save.Size = new System.Drawing.Size(109, 47);
            this.b_save.Text = "Salva ed Esci";
            this.b_save.Click += new System.EventHandler(this.b_save_Click);
            // 
            // b_settings
            // 
            this.b_settings.AutoToolTip = false;
            this.b_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b_settings.Image = ((System.Drawing.Image)(resources.GetObject("b_settings.Image")));
            this.b_settings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.b_settings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.b_settings.Name = "b_settings";
            this.b_settings.Size = new System.Drawing.Size(111, 47);
            this.b_settings.Text = "Impostazioni";
            this.b_settings.Click += new System.EventHandler(this.b_settings_Click);
            // 
            // b_help
            // 
            this.b_help.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.b_help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.b_help.Image = ((System.Drawing.Image)(resources.GetObject("b_help.Image")));
            this.b_help.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.b_help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(36, 47);
            this.b_help.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.b_help.ToolTipText = "Help";
            // 
            // b_LaunchHY8
            // 
            this.b_LaunchHY8.AutoToolTip = false;
            this.b_LaunchHY8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b_LaunchHY8.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.b_LaunchHY8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b_LaunchHY8.Image = ((System.Drawing.Image)(resources.GetObject("b_LaunchHY8.Image")));
            this.b_LaunchHY8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.b_LaunchHY8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.b_LaunchHY8.Name = "b_LaunchHY8";
            this.b_LaunchHY8.Size = new System.Drawing.Size(70, 47);
            this.b_LaunchHY8.Text = "HY-8";
            this.b_LaunchHY8.Click += new System.EventHandler(this.b_LaunchHY8_Click);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.groupBoxCulvert);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.groupBoxSite);
            this.splitContainer4.Size = new System.Drawing.Size(784, 354);
            this.splitContainer4.SplitterDistance = 390;
            this.splitContainer4.TabIndex = 0;
            // 
            // groupBoxCulvert
            // 
            this.groupBoxCulvert.Controls.Add(this.DGV_Culvert);
            this.groupBoxCulvert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCulvert.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCulvert.Name = "groupBoxCulvert";
            this.groupBoxCulvert.Size = new System.Drawing.Size(390, 354);
            this.groupBoxCulvert.TabIndex = 1;
            this.groupBoxCulvert.TabStop = false;
            this.groupBoxCulvert.Text = "DATI TOMBINO";
            // 
            // DGV_Culvert
            // 
            this.DGV_Culvert.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DGV_Culvert.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DGV_Culvert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Culvert.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_Culvert.DefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_Culvert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_Culvert.Location = new System.Drawing.Point(3, 16);
            this.DGV_Culvert.Name = "DGV_Culvert";
            this.DGV_Culvert.Size = new System.Drawing.Size(384, 335);
            this.DGV_Culvert.TabIndex = 0;
            this.DGV_Culvert.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_Culvert_CellDoubleClick);
            this.DGV_Culvert.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.DGV_Culvert_CellStateChanged);
            this.DGV_Culvert.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_Culvert_CellValidating);
            this.DGV_Culvert.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGV_Culvert_EditingControlShowing);
            // 
            // groupBoxSite
            // 
            this.groupBoxSite.Controls.Add(this.DGV_Site);
            this.groupBoxSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSite.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSite.Name = "groupBoxSite";
            this.groupBoxSite.Size = new System.Drawing.Size(390, 354);
            this.groupBoxSite.TabIndex = 0;
            this.groupBoxSite.TabStop = false;
            this.groupBoxSite.Text = "DATI SITO";
            // 
            // DGV_Site
            // 
            this.DGV_Site.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DGV_Site.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DGV_Site.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Site.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_Site.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGV_Site.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_Site.Location = new System.Drawing.Point(3, 16);
            this.DGV_Site.Name = "DGV_Site";
            this.DGV_Site.Size = new System.Drawing.Size(384, 335);
            this.DGV_Site.TabIndex = 0;
            this.DGV_Site.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_Site_CellDoubleClick);
            this.DGV_Site.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.DGV_Site_CellStateChanged);
            this.DGV_Site.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_Site_CellValidating);
            this.DGV_Site.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGV_Site_EditingControlShowing);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.l_Tracciato);
            this.splitContainer3.Size = new System.Drawing.Size(784, 39);
            this.splitContainer3.SplitterDistance = 392;
            this.splitContainer3.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFolder,
            this.toolStripLabelPath});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(392, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonFolder
            // 
            this.toolStripButtonFolder.AutoToolTip = false;
            this.toolStripButtonFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFolder.Image")));
            this.toolStripButtonFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFolder.Name = "toolStripButtonFolder";
            this.toolStripButtonFolder.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonFolder.Text = "toolStripButton1";
            this.toolStripButtonFolder.Click += new System.EventHandler(this.toolStripButtonFolder_Click);
            // 
            // toolStripLabelPath
            // 
            this.toolStripLabelPath.Name = "toolStripLabelPath";
            this.toolStripLabelPath.Size = new System.Drawing.Size(31, 36);
            this.toolStripLabelPath.Text = "path";
            // 
            // l_Tracciato
            // 
            this.l_Tracciato.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.l_Tracciato.AutoSize = true;
            this.l_Tracciato.Location = new System.Drawing.Point(13, 17);
            this.l_Tracciato.Name = "l_Tracciato";
            this.l_Tracciato.Size = new System.Drawing.Size(35, 13);
            this.l_Tracciato.TabIndex = 0;
            this.l_Tracciato.Text = "label1";
            this.l_Tracciato.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 451);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 473);
            this.Name = "FormMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tombino - HY8";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.groupBoxCulvert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Culvert)).EndInit();
            this.groupBoxSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Site)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
