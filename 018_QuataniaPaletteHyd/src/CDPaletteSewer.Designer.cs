namespace Quatania.PaletteHyd
{
    partial class CDPaletteSewer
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

        #region Component Designer generated code

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDPaletteSewer));
            this.sc1 = new System.Windows.Forms.SplitContainer();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.b_Add = new System.Windows.Forms.Button();
            this.b_Edit = new System.Windows.Forms.Button();
            this.b_Swmm = new System.Windows.Forms.Button();
            this.b_Manage = new System.Windows.Forms.Button();
            this.b_Calc = new System.Windows.Forms.Button();
            this.toolStripUp = new System.Windows.Forms.ToolStrip();
            this.tsb_close = new System.Windows.Forms.ToolStripButton();
            this.l_rete = new System.Windows.Forms.ToolStripLabel();
            this.cb_reti = new System.Windows.Forms.ToolStripComboBox();
            this.tsb_settings = new System.Windows.Forms.ToolStripButton();
            this.l_tab = new System.Windows.Forms.Label();
            this.pGrid = new PropertyGridEx.PropertyGridEx();
            this.tsb_TabularGraph = new System.Windows.Forms.ToolStripButton();
            this.tsb_cdmodsew = new System.Windows.Forms.ToolStripButton();
            this.tsb_cddivcond = new System.Windows.Forms.ToolStripButton();
            this.sc_swmm = new System.Windows.Forms.SplitContainer();
            this.l_proj = new System.Windows.Forms.Label();
            this.toolStripSwmm = new System.Windows.Forms.ToolStrip();
            this.tsl_status = new System.Windows.Forms.ToolStripLabel();
            this.tsb_run = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_run = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_profile = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsdd_swmm = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_linkSWMM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_unlinkSWMM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_plot = new System.Windows.Forms.ToolStripButton();
            this.tsb_status_report = new System.Windows.Forms.ToolStripButton();
            this.gbGraph = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.sc1)).BeginInit();
            this.sc1.Panel1.SuspendLayout();
            this.sc1.Panel2.SuspendLayout();
            this.sc1.SuspendLayout();
            this.tlp.SuspendLayout();
            this.toolStripUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_swmm)).BeginInit();
            this.sc_swmm.Panel1.SuspendLayout();
            this.sc_swmm.Panel2.SuspendLayout();
            this.sc_swmm.SuspendLayout();
            this.toolStripSwmm.SuspendLayout();
            this.SuspendLayout();
            // 
            // sc1
            // 
            this.sc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc1.Location = new System.Drawing.Point(0, 0);
            this.sc1.Name = "sc1";
            this.sc1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sc1.Panel1
            // 
            this.sc1.Panel1.Controls.Add(this.tlp);
            this.sc1.Panel1MinSize = 110;
            // 
            // sc1.Panel2
            // 
            this.sc1.Panel2.AutoScroll = true;
            this.sc1.Panel2.BackColor = System.Drawing.Color.LightBlue;
            this.sc1.Panel2.Controls.Add(this.pGrid);
            this.sc1.Panel2.Controls.Add(this.sc_swmm);
            this.sc1.Panel2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.sc1.Size = new System.Drawing.Size(320, 750);
            this.sc1.SplitterDistance = 110;
            this.sc1.SplitterWidth = 1;
            this.sc1.TabIndex = 0;
            // 
            // tlp
            // 
            this.tlp.BackColor = System.Drawing.Color.AliceBlue;
            this.tlp.ColumnCount = 5;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp.Controls.Add(this.b_Add, 0, 1);
            this.tlp.Controls.Add(this.b_Edit, 1, 1);
            this.tlp.Controls.Add(this.b_Swmm, 4, 1);
            this.tlp.Controls.Add(this.b_Manage, 2, 1);
            this.tlp.Controls.Add(this.b_Calc, 3, 1);
            this.tlp.Controls.Add(this.toolStripUp, 0, 0);
            this.tlp.Controls.Add(this.l_tab, 0, 2);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp.Location = new System.Drawing.Point(0, 0);
            this.tlp.Margin = new System.Windows.Forms.Padding(0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 3;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp.Size = new System.Drawing.Size(320, 110);
            this.tlp.TabIndex = 0;
            // 
            // b_Add
            // 
            this.b_Add.AutoSize = true;
            this.b_Add.BackColor = System.Drawing.Color.AliceBlue;
            this.b_Add.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_Add.Image = ((System.Drawing.Image)(resources.GetObject("b_Add.Image")));
            this.b_Add.Location = new System.Drawing.Point(1, 31);
            this.b_Add.Margin = new System.Windows.Forms.Padding(1);
            this.b_Add.Name = "b_Add";
            this.b_Add.Size = new System.Drawing.Size(62, 48);
            this.b_Add.TabIndex = 3;
            this.b_Add.UseVisualStyleBackColor = false;
            // 
            // b_Edit
            // 
            this.b_Edit.AutoSize = true;
            this.b_Edit.BackColor = System.Drawing.Color.AliceBlue;
            this.b_Edit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_Edit.Image = ((System.Drawing.Image)(resources.GetObject("b_Edit.Image")));
            this.b_Edit.Location = new System.Drawing.Point(65, 31);
            this.b_Edit.Margin = new System.Windows.Forms.Padding(1);
            this.b_Edit.Name = "b_Edit";
            this.b_Edit.Size = new System.Drawing.Size(62, 48);
            this.b_Edit.TabIndex = 4;
            this.b_Edit.UseVisualStyleBackColor = false;
            // 
            // b_Swmm
            // 
            this.b_Swmm.AutoSize = true;
            this.b_Swmm.BackColor = System.Drawing.Color.AliceBlue;
            this.b_Swmm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Swmm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_Swmm.Image = ((System.Drawing.Image)(resources.GetObject("b_Swmm.Image")));
            this.b_Swmm.Location = new System.Drawing.Point(257, 31);
            this.b_Swmm.Margin = new System.Windows.Forms.Padding(1);
            this.b_Swmm.Name = "b_Swmm";
            this.b_Swmm.Size = new System.Drawing.Size(62, 48);
            this.b_Swmm.TabIndex = 7;
            this.b_Swmm.UseVisualStyleBackColor = false;
            // 
            // b_Manage
            // 
            this.b_Manage.AutoSize = true;
            this.b_Manage.BackColor = System.Drawing.Color.AliceBlue;
            this.b_Manage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Manage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_Manage.Image = ((System.Drawing.Image)(resources.GetObject("b_Manage.Image")));
            this.b_Manage.Location = new System.Drawing.Point(129, 31);
            this.b_Manage.Margin = new System.Windows.Forms.Padding(1);
            this.b_Manage.Name = "b_Manage";
            this.b_Manage.Size = new System.Drawing.Size(62, 48);
            this.b_Manage.TabIndex = 5;
            this.b_Manage.UseVisualStyleBackColor = false;
            // 
            // b_Calc
            // 
            this.b_Calc.AutoSize = true;
            this.b_Calc.BackColor = System.Drawing.Color.AliceBlue;
            this.b_Calc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_Calc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_Calc.Image = ((System.Drawing.Image)(resources.GetObject("b_Calc.Image")));
            this.b_Calc.Location = new System.Drawing.Point(193, 31);
            this.b_Calc.Margin = new System.Windows.Forms.Padding(1);
            this.b_Calc.Name = "b_Calc";
            this.b_Calc.Size = new System.Drawing.Size(62, 48);
            this.b_Calc.TabIndex = 8;
            this.b_Calc.UseVisualStyleBackColor = false;
            // 
            // toolStripUp
            // 
            this.toolStripUp.BackColor = System.Drawing.Color.LightBlue;
            this.toolStripUp.CanOverflow = false;
            this.tlp.SetColumnSpan(this.toolStripUp, 5);
            this.toolStripUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripUp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_close,
            this.l_rete,
            this.cb_reti,
            this.tsb_settings});
            this.toolStripUp.Location = new System.Drawing.Point(0, 0);
            this.toolStripUp.Name = "toolStripUp";
            this.toolStripUp.Size = new System.Drawing.Size(320, 30);
            this.toolStripUp.TabIndex = 2;
            this.toolStripUp.Text = "toolStrip2";
            // 
            // tsb_close
            // 
            this.tsb_close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_close.Image = ((System.Drawing.Image)(resources.GetObject("tsb_close.Image")));
            this.tsb_close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_close.Name = "tsb_close";
            this.tsb_close.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsb_close.Size = new System.Drawing.Size(23, 27);
            this.tsb_close.Text = "Chiudi";
            // 
            // l_rete
            // 
            this.l_rete.ForeColor = System.Drawing.Color.Blue;
            this.l_rete.Name = "l_rete";
            this.l_rete.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.l_rete.Size = new System.Drawing.Size(30, 27);
            this.l_rete.Text = "Reti:";
            // 
            // cb_reti
            // 
            this.cb_reti.AutoSize = false;
            this.cb_reti.BackColor = System.Drawing.Color.LightBlue;
            this.cb_reti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_reti.DropDownWidth = 130;
            this.cb_reti.Name = "cb_reti";
            this.cb_reti.Size = new System.Drawing.Size(150, 23);
            // 
            // tsb_settings
            // 
            this.tsb_settings.Image = ((System.Drawing.Image)(resources.GetObject("tsb_settings.Image")));
            this.tsb_settings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_settings.Name = "tsb_settings";
            this.tsb_settings.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsb_settings.Size = new System.Drawing.Size(95, 27);
            this.tsb_settings.Text = "Impostazioni";
            // 
            // l_tab
            // 
            this.l_tab.AutoSize = true;
            this.l_tab.BackColor = System.Drawing.Color.LightBlue;
            this.tlp.SetColumnSpan(this.l_tab, 5);
            this.l_tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_tab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_tab.ForeColor = System.Drawing.Color.Blue;
            this.l_tab.Location = new System.Drawing.Point(0, 80);
            this.l_tab.Margin = new System.Windows.Forms.Padding(0);
            this.l_tab.Name = "l_tab";
            this.l_tab.Size = new System.Drawing.Size(320, 30);
            this.l_tab.TabIndex = 9;
            this.l_tab.Text = "label1";
            this.l_tab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pGrid
            // 
            this.pGrid.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.pGrid.DocCommentDescription.AutoEllipsis = true;
            this.pGrid.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.pGrid.DocCommentDescription.Location = new System.Drawing.Point(3, 18);
            this.pGrid.DocCommentDescription.Name = "";
            this.pGrid.DocCommentDescription.Size = new System.Drawing.Size(275, 37);
            this.pGrid.DocCommentDescription.TabIndex = 1;
            this.pGrid.DocCommentImage = null;
            // 
            // 
            // 
            this.pGrid.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.pGrid.DocCommentTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.pGrid.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
            this.pGrid.DocCommentTitle.Name = "";
            this.pGrid.DocCommentTitle.Size = new System.Drawing.Size(275, 15);
            this.pGrid.DocCommentTitle.TabIndex = 0;
            this.pGrid.DocCommentTitle.UseMnemonic = false;
            this.pGrid.HelpBackColor = System.Drawing.Color.AliceBlue;
            this.pGrid.Location = new System.Drawing.Point(9, 20);
            this.pGrid.Name = "pGrid";
            this.pGrid.Size = new System.Drawing.Size(281, 182);
            this.pGrid.TabIndex = 0;
            // 
            // 
            // 
            this.pGrid.ToolStrip.AccessibleName = "Property Grid";
            this.pGrid.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.pGrid.ToolStrip.AllowMerge = false;
            this.pGrid.ToolStrip.AutoSize = false;
            this.pGrid.ToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.pGrid.ToolStrip.CanOverflow = false;
            this.pGrid.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.pGrid.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.pGrid.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_TabularGraph,
            this.tsb_cdmodsew,
            this.tsb_cddivcond});
            this.pGrid.ToolStrip.Location = new System.Drawing.Point(0, 1);
            this.pGrid.ToolStrip.Name = "";
            this.pGrid.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.pGrid.ToolStrip.Size = new System.Drawing.Size(281, 25);
            this.pGrid.ToolStrip.TabIndex = 1;
            this.pGrid.ToolStrip.TabStop = true;
            this.pGrid.ToolStrip.Text = "PropertyGridToolBar";
            this.pGrid.ViewBackColor = System.Drawing.Color.AliceBlue;
            // 
            // tsb_TabularGraph
            // 
            this.tsb_TabularGraph.Image = global::Quatania.PaletteHyd.Properties.Resources.plotSettings;
            this.tsb_TabularGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_TabularGraph.Name = "tsb_TabularGraph";
            this.tsb_TabularGraph.Size = new System.Drawing.Size(65, 22);
            this.tsb_TabularGraph.Text = "Grafico";
            // 
            // tsb_cdmodsew
            // 
            this.tsb_cdmodsew.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_cdmodsew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_cdmodsew.Image = global::Quatania.PaletteHyd.Properties.Resources.cdmodsew;
            this.tsb_cdmodsew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_cdmodsew.Name = "tsb_cdmodsew";
            this.tsb_cdmodsew.Size = new System.Drawing.Size(23, 22);
            this.tsb_cdmodsew.Text = "Modifica oggetto";
            // 
            // tsb_cddivcond
            // 
            this.tsb_cddivcond.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_cddivcond.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_cddivcond.Image = global::Quatania.PaletteHyd.Properties.Resources.cddivcond;
            this.tsb_cddivcond.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_cddivcond.Name = "tsb_cddivcond";
            this.tsb_cddivcond.Size = new System.Drawing.Size(23, 22);
            this.tsb_cddivcond.Text = "Dividi ramo";
            // 
            // sc_swmm
            // 
            this.sc_swmm.BackColor = System.Drawing.Color.AliceBlue;
            this.sc_swmm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sc_swmm.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_swmm.IsSplitterFixed = true;
            this.sc_swmm.Location = new System.Drawing.Point(8, 314);
            this.sc_swmm.Name = "sc_swmm";
            this.sc_swmm.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sc_swmm.Panel1
            // 
            this.sc_swmm.Panel1.Controls.Add(this.l_proj);
            this.sc_swmm.Panel1.Controls.Add(this.toolStripSwmm);
            // 
            // sc_swmm.Panel2
            // 
            this.sc_swmm.Panel2.Controls.Add(this.gbGraph);
            this.sc_swmm.Panel2.Padding = new System.Windows.Forms.Padding(2);
            this.sc_swmm.Size = new System.Drawing.Size(298, 307);
            this.sc_swmm.SplitterDistance = 60;
            this.sc_swmm.SplitterWidth = 1;
            this.sc_swmm.TabIndex = 0;
            // 
            // l_proj
            // 
            this.l_proj.BackColor = System.Drawing.Color.SkyBlue;
            this.l_proj.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.l_proj.ForeColor = System.Drawing.Color.Blue;
            this.l_proj.Location = new System.Drawing.Point(0, 42);
            this.l_proj.Name = "l_proj";
            this.l_proj.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.l_proj.Size = new System.Drawing.Size(296, 16);
            this.l_proj.TabIndex = 1;
            this.l_proj.Text = "Swmm INP";
            this.l_proj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSwmm
            // 
            this.toolStripSwmm.AutoSize = false;
            this.toolStripSwmm.BackColor = System.Drawing.Color.AliceBlue;
            this.toolStripSwmm.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSwmm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsl_status,
            this.tsb_run,
            this.tsb_profile,
            this.tsdd_swmm,
            this.tsb_plot,
            this.tsb_status_report});
            this.toolStripSwmm.Location = new System.Drawing.Point(0, 0);
            this.toolStripSwmm.Name = "toolStripSwmm";
            this.toolStripSwmm.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripSwmm.Size = new System.Drawing.Size(296, 40);
            this.toolStripSwmm.TabIndex = 0;
            // 
            // tsl_status
            // 
            this.tsl_status.Image = ((System.Drawing.Image)(resources.GetObject("tsl_status.Image")));
            this.tsl_status.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.tsl_status.Name = "tsl_status";
            this.tsl_status.Size = new System.Drawing.Size(16, 37);
            this.tsl_status.ToolTipText = "Simulation status";
            // 
            // tsb_run
            // 
            this.tsb_run.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_run});
            this.tsb_run.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tsb_run.Image = ((System.Drawing.Image)(resources.GetObject("tsb_run.Image")));
            this.tsb_run.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_run.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_run.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.tsb_run.Name = "tsb_run";
            this.tsb_run.Size = new System.Drawing.Size(29, 38);
            this.tsb_run.ToolTipText = "Simulazione";
            // 
            // tsmi_run
            // 
            this.tsmi_run.Image = ((System.Drawing.Image)(resources.GetObject("tsmi_run.Image")));
            this.tsmi_run.Name = "tsmi_run";
            this.tsmi_run.Size = new System.Drawing.Size(211, 22);
            this.tsmi_run.Text = "Avvia simulazione SWMM";
            // 
            // tsb_profile
            // 
            this.tsb_profile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tsb_profile.Image = ((System.Drawing.Image)(resources.GetObject("tsb_profile.Image")));
            this.tsb_profile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_profile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_profile.Margin = new System.Windows.Forms.Padding(1);
            this.tsb_profile.Name = "tsb_profile";
            this.tsb_profile.Size = new System.Drawing.Size(67, 38);
            this.tsb_profile.Text = "Profili";
            // 
            // tsdd_swmm
            // 
            this.tsdd_swmm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_linkSWMM,
            this.tsmi_unlinkSWMM});
            this.tsdd_swmm.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tsdd_swmm.Image = ((System.Drawing.Image)(resources.GetObject("tsdd_swmm.Image")));
            this.tsdd_swmm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdd_swmm.Name = "tsdd_swmm";
            this.tsdd_swmm.Size = new System.Drawing.Size(75, 37);
            this.tsdd_swmm.Text = "SWMM";
            // 
            // tsmi_linkSWMM
            // 
            this.tsmi_linkSWMM.Image = ((System.Drawing.Image)(resources.GetObject("tsmi_linkSWMM.Image")));
            this.tsmi_linkSWMM.Name = "tsmi_linkSWMM";
            this.tsmi_linkSWMM.Size = new System.Drawing.Size(209, 22);
            this.tsmi_linkSWMM.Text = "Collega progetto SWMM";
            // 
            // tsmi_unlinkSWMM
            // 
            this.tsmi_unlinkSWMM.Image = ((System.Drawing.Image)(resources.GetObject("tsmi_unlinkSWMM.Image")));
            this.tsmi_unlinkSWMM.Name = "tsmi_unlinkSWMM";
            this.tsmi_unlinkSWMM.Size = new System.Drawing.Size(209, 22);
            this.tsmi_unlinkSWMM.Text = "Scollega progetto SWMM";
            // 
            // tsb_plot
            // 
            this.tsb_plot.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_plot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_plot.Image = ((System.Drawing.Image)(resources.GetObject("tsb_plot.Image")));
            this.tsb_plot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_plot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_plot.Margin = new System.Windows.Forms.Padding(1, 1, 2, 1);
            this.tsb_plot.Name = "tsb_plot";
            this.tsb_plot.Size = new System.Drawing.Size(23, 38);
            this.tsb_plot.Text = "Impostazioni grafiche";
            // 
            // tsb_status_report
            // 
            this.tsb_status_report.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_status_report.Image = ((System.Drawing.Image)(resources.GetObject("tsb_status_report.Image")));
            this.tsb_status_report.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_status_report.Margin = new System.Windows.Forms.Padding(1);
            this.tsb_status_report.Name = "tsb_status_report";
            this.tsb_status_report.Size = new System.Drawing.Size(23, 38);
            this.tsb_status_report.Text = "Status Report";
            // 
            // gbGraph
            // 
            this.gbGraph.AutoSize = true;
            this.gbGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGraph.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gbGraph.Location = new System.Drawing.Point(2, 2);
            this.gbGraph.Name = "gbGraph";
            this.gbGraph.Size = new System.Drawing.Size(292, 240);
            this.gbGraph.TabIndex = 0;
            this.gbGraph.TabStop = false;
            this.gbGraph.Text = "Risultati Grafici";
            // 
            // CDPaletteSewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.sc1);
            this.Name = "CDPaletteSewer";
            this.Size = new System.Drawing.Size(320, 750);
            this.sc1.Panel1.ResumeLayout(false);
            this.sc1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc1)).EndInit();
            this.sc1.ResumeLayout(false);
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            this.toolStripUp.ResumeLayout(false);
            this.toolStripUp.PerformLayout();
            this.sc_swmm.Panel1.ResumeLayout(false);
            this.sc_swmm.Panel2.ResumeLayout(false);
            this.sc_swmm.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_swmm)).EndInit();
            this.sc_swmm.ResumeLayout(false);
            this.toolStripSwmm.ResumeLayout(false);
            this.toolStripSwmm.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer sc1;
        private System.Windows.Forms.TableLayoutPanel tlp;
        private System.Windows.Forms.SplitContainer sc_swmm;
        private System.Windows.Forms.Label l_proj;
        private System.Windows.Forms.ToolStrip toolStripSwmm;
        private System.Windows.Forms.ToolStripDropDownButton tsb_run;
        private System.Windows.Forms.ToolStripMenuItem tsmi_run;
        private System.Windows.Forms.ToolStripDropDownButton tsb_profile;
        private System.Windows.Forms.ToolStripButton tsb_plot;
        private System.Windows.Forms.ToolStrip toolStripUp;
        private System.Windows.Forms.ToolStripButton tsb_close;
        private System.Windows.Forms.ToolStripButton tsb_settings;
        private System.Windows.Forms.ToolStripLabel l_rete;
        private System.Windows.Forms.ToolStripComboBox cb_reti;
        private System.Windows.Forms.ToolStripDropDownButton tsdd_swmm;
        private System.Windows.Forms.ToolStripMenuItem tsmi_unlinkSWMM;
        private System.Windows.Forms.ToolStripMenuItem tsmi_linkSWMM;
        private System.Windows.Forms.GroupBox gbGraph;
        private System.Windows.Forms.ToolStripLabel tsl_status;
        private System.Windows.Forms.ToolStripButton tsb_status_report;
        private System.Windows.Forms.Button b_Add;
        private System.Windows.Forms.Button b_Edit;
        private System.Windows.Forms.Button b_Swmm;
        private System.Windows.Forms.Button b_Manage;
        private System.Windows.Forms.Button b_Calc;
        private PropertyGridEx.PropertyGridEx pGrid;
        private System.Windows.Forms.Label l_tab;
        private System.Windows.Forms.ToolStripButton tsb_cdmodsew;
        private System.Windows.Forms.ToolStripButton tsb_cddivcond;
        private System.Windows.Forms.ToolStripButton tsb_TabularGraph;
    }
}
