using System.ComponentModel;
using GMap.NET.WindowsForms;

namespace MapTiles
{
    partial class MapTilesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label l_lat;
        private System.Windows.Forms.Label l_lon;
        private System.Windows.Forms.TextBox tb_latmin;
        private System.Windows.Forms.TextBox tb_lonmin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_latmax;
        private System.Windows.Forms.TextBox tb_lonmax;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GMap.NET.WindowsForms.GMapControl gMap;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button b_ViewRect;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button b_save;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trackbar_zoom;
        private System.Windows.Forms.Label l_zoom_value;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton menuProviders;
        private System.Windows.Forms.ToolStripButton toolStripSplitButtonSettings;
        private System.Windows.Forms.ToolStripButton toolStripButtonInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tb_search;
        private System.Windows.Forms.SplitContainer splitContainerMap;
        private System.Windows.Forms.StatusStrip statusStripMap;
        private System.Windows.Forms.ToolStripStatusLabel l_mapCoords;
        private System.Windows.Forms.Button b_select_area;
        private System.Windows.Forms.ToolTip toolTipZoom;
        private System.Windows.Forms.ComboBox cb_img_size;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label l_AreaTiles;
        private System.Windows.Forms.Label l_imgNumber;
        private System.Windows.Forms.ToolStripButton b_searchGO;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton b_elev;
        private System.Windows.Forms.ToolStripButton b_GetCurretViewBounds;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapTilesForm));
            this.l_lat = new System.Windows.Forms.Label();
            this.l_lon = new System.Windows.Forms.Label();
            this.tb_latmin = new System.Windows.Forms.TextBox();
            this.tb_lonmin = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_latmax = new System.Windows.Forms.TextBox();
            this.tb_lonmax = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.menuProviders = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSplitButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tb_search = new System.Windows.Forms.ToolStripTextBox();
            this.b_searchGO = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.b_elev = new System.Windows.Forms.ToolStripButton();
            this.b_GetCurretViewBounds = new System.Windows.Forms.ToolStripButton("Select current view", null, this.b_GetCurretViewBounds_Click, "b_GetCurretViewBounds");
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.l_imgNumber = new System.Windows.Forms.Label();
            this.l_AreaTiles = new System.Windows.Forms.Label();
            this.cb_img_size = new System.Windows.Forms.ComboBox();
            this.b_save = new System.Windows.Forms.Button();
            this.l_zoom_value = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.trackbar_zoom = new System.Windows.Forms.TrackBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.b_select_area = new System.Windows.Forms.Button();
            this.b_ViewRect = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitContainerMap = new System.Windows.Forms.SplitContainer();
            this.gMap = new GMap.NET.WindowsForms.GMapControl();
            this.statusStripMap = new System.Windows.Forms.StatusStrip();
            this.l_mapCoords = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTipZoom = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_zoom)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMap)).BeginInit();
            this.splitContainerMap.Panel1.SuspendLayout();
            this.splitContainerMap.Panel2.SuspendLayout();
            this.splitContainerMap.SuspendLayout();
            this.statusStripMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_lat
            // 
            this.l_lat.AutoSize = true;
            this.l_lat.Location = new System.Drawing.Point(7, 27);
            this.l_lat.Name = "l_lat";
            this.l_lat.Size = new System.Drawing.Size(22, 13);
            this.l_lat.TabIndex = 0;
            this.l_lat.Text = "Lat";
            // 
            // l_lon
            // 
            this.l_lon.AutoSize = true;
            this.l_lon.Location = new System.Drawing.Point(6, 56);
            this.l_lon.Name = "l_lon";
            this.l_lon.Size = new System.Drawing.Size(25, 13);
            this.l_lon.TabIndex = 0;
            this.l_lon.Text = "Lon";
            // 
            // tb_latmin
            // 
            this.tb_latmin.Location = new System.Drawing.Point(35, 24);
            this.tb_latmin.Name = "tb_latmin";
            this.tb_latmin.Size = new System.Drawing.Size(98, 20);
            this.tb_latmin.TabIndex = 0;
            this.tb_latmin.Validating += new System.ComponentModel.CancelEventHandler(this.LatLonValidating);
            // 
            // tb_lonmin
            // 
            this.tb_lonmin.Location = new System.Drawing.Point(34, 53);
            this.tb_lonmin.Name = "tb_lonmin";
            this.tb_lonmin.Size = new System.Drawing.Size(98, 20);
            this.tb_lonmin.TabIndex = 1;
            this.tb_lonmin.Validating += new System.ComponentModel.CancelEventHandler(this.LatLonValidating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lat";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Lon";
            // 
            // tb_latmax
            // 
            this.tb_latmax.Location = new System.Drawing.Point(34, 24);
            this.tb_latmax.Name = "tb_latmax";
            this.tb_latmax.Size = new System.Drawing.Size(98, 20);
            this.tb_latmax.TabIndex = 0;
            this.tb_latmax.Validating += new System.ComponentModel.CancelEventHandler(this.LatLonValidating);
            // 
            // tb_lonmax
            // 
            this.tb_lonmax.Location = new System.Drawing.Point(35, 53);
            this.tb_lonmax.Name = "tb_lonmax";
            this.tb_lonmax.Size = new System.Drawing.Size(98, 20);
            this.tb_lonmax.TabIndex = 1;
            this.tb_lonmax.Validating += new System.ComponentModel.CancelEventHandler(this.LatLonValidating);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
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
            this.splitContainer1.Panel2.Controls.Add(this.splitContainerMap);
            this.splitContainer1.Size = new System.Drawing.Size(1008, 761);
            this.splitContainer1.SplitterDistance = 158;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 6;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Size = new System.Drawing.Size(1008, 158);
            this.splitContainer2.SplitterDistance = 40;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProviders,
            this.toolStripSplitButtonSettings,
            this.toolStripButtonInfo,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.tb_search,
            this.b_searchGO,
            this.toolStripSeparator2,
            this.b_elev,
            this.b_GetCurretViewBounds});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1008, 39);
            this.toolStrip1.TabIndex = 0;
            // 
            // menuProviders
            // 
            this.menuProviders.Image = global::MapTiles.Properties.Resources.providers;
            this.menuProviders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuProviders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuProviders.Name = "menuProviders";
            this.menuProviders.Size = new System.Drawing.Size(128, 36);
            this.menuProviders.Text = "Map Providers";
            // 
            // toolStripSplitButtonSettings
            // 
            this.toolStripSplitButtonSettings.Image = global::MapTiles.Properties.Resources.settings;
            this.toolStripSplitButtonSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonSettings.Name = "toolStripSplitButtonSettings";
            this.toolStripSplitButtonSettings.Size = new System.Drawing.Size(85, 36);
            this.toolStripSplitButtonSettings.Text = "Settings";
            this.toolStripSplitButtonSettings.Click += new System.EventHandler(this.toolStripSplitButtonSettings_Click);
            // 
            // toolStripButtonInfo
            // 
            this.toolStripButtonInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInfo.Image = global::MapTiles.Properties.Resources.info;
            this.toolStripButtonInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInfo.Name = "toolStripButtonInfo";
            this.toolStripButtonInfo.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonInfo.Text = "Info";
            this.toolStripButtonInfo.Click += new System.EventHandler(this.toolStripButtonInfo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = global::MapTiles.Properties.Resources.search;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(74, 36);
            this.toolStripLabel1.Text = "Search";
            // 
            // tb_search
            // 
            this.tb_search.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tb_search.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tb_search.Name = "tb_search";
            this.tb_search.Size = new System.Drawing.Size(250, 39);
            this.tb_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_search_KeyDown);
            // 
            // b_searchGO
            // 
            this.b_searchGO.BackColor = System.Drawing.SystemColors.Control;
            this.b_searchGO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.b_searchGO.Image = ((System.Drawing.Image)(resources.GetObject("b_searchGO.Image")));
            this.b_searchGO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.b_searchGO.Margin = new System.Windows.Forms.Padding(5);
            this.b_searchGO.Name = "b_searchGO";
            this.b_searchGO.Size = new System.Drawing.Size(28, 29);
            this.b_searchGO.Text = "GO";
            this.b_searchGO.Click += new System.EventHandler(this.b_searchGO_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // b_elev
            // 
            this.b_elev.Image = global::MapTiles.Properties.Resources.points;
            this.b_elev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.b_elev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.b_elev.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.b_elev.Name = "b_elev";
            this.b_elev.Size = new System.Drawing.Size(262, 36);
            this.b_elev.Text = "Import area points  from HGT (SRTM) files";
            this.b_elev.Click += new System.EventHandler(this.b_elev_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.l_imgNumber);
            this.groupBox4.Controls.Add(this.l_AreaTiles);
            this.groupBox4.Controls.Add(this.cb_img_size);
            this.groupBox4.Controls.Add(this.b_save);
            this.groupBox4.Controls.Add(this.l_zoom_value);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.trackbar_zoom);
            this.groupBox4.Location = new System.Drawing.Point(398, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(607, 112);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Save Images";
            // 
            // l_imgNumber
            // 
            this.l_imgNumber.AutoSize = true;
            this.l_imgNumber.Location = new System.Drawing.Point(12, 93);
            this.l_imgNumber.Name = "l_imgNumber";
            this.l_imgNumber.Size = new System.Drawing.Size(59, 13);
            this.l_imgNumber.TabIndex = 7;
            this.l_imgNumber.Text = "N° Images ";
            // 
            // l_AreaTiles
            // 
            this.l_AreaTiles.AutoSize = true;
            this.l_AreaTiles.Location = new System.Drawing.Point(12, 71);
            this.l_AreaTiles.Name = "l_AreaTiles";
            this.l_AreaTiles.Size = new System.Drawing.Size(50, 13);
            this.l_AreaTiles.TabIndex = 7;
            this.l_AreaTiles.Text = "N° Tiles: ";
            // 
            // cb_img_size
            // 
            this.cb_img_size.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_img_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_img_size.FormattingEnabled = true;
            this.cb_img_size.Location = new System.Drawing.Point(346, 85);
            this.cb_img_size.Name = "cb_img_size";
            this.cb_img_size.Size = new System.Drawing.Size(121, 21);
            this.cb_img_size.TabIndex = 6;
            this.cb_img_size.SelectedIndexChanged += new System.EventHandler(this.cb_img_size_SelectedIndexChanged);
            // 
            // b_save
            // 
            this.b_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_save.BackColor = System.Drawing.SystemColors.Control;
            this.b_save.FlatAppearance.BorderColor = System.Drawing.Color.Gold;
            this.b_save.FlatAppearance.BorderSize = 2;
            this.b_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b_save.Location = new System.Drawing.Point(487, 67);
            this.b_save.Name = "b_save";
            this.b_save.Size = new System.Drawing.Size(108, 42);
            this.b_save.TabIndex = 5;
            this.b_save.Text = "Save Images";
            this.b_save.UseVisualStyleBackColor = false;
            this.b_save.Click += new System.EventHandler(this.b_save_Click);
            // 
            // l_zoom_value
            // 
            this.l_zoom_value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.l_zoom_value.Location = new System.Drawing.Point(157, 18);
            this.l_zoom_value.Name = "l_zoom_value";
            this.l_zoom_value.Size = new System.Drawing.Size(215, 16);
            this.l_zoom_value.TabIndex = 4;
            this.l_zoom_value.Text = "19";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(344, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Maximum image size (px)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Zoom level for saving images: ";
            // 
            // trackbar_zoom
            // 
            this.trackbar_zoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackbar_zoom.AutoSize = false;
            this.trackbar_zoom.Location = new System.Drawing.Point(9, 36);
            this.trackbar_zoom.Maximum = 19;
            this.trackbar_zoom.Minimum = 1;
            this.trackbar_zoom.Name = "trackbar_zoom";
            this.trackbar_zoom.Size = new System.Drawing.Size(586, 24);
            this.trackbar_zoom.TabIndex = 3;
            this.trackbar_zoom.Value = 1;
            this.trackbar_zoom.Scroll += new System.EventHandler(this.trackbar_zoom_Scroll);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.b_select_area);
            this.groupBox1.Controls.Add(this.b_ViewRect);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(3, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 111);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Area";
            // 
            // b_select_area
            // 
            this.b_select_area.BackColor = System.Drawing.SystemColors.Control;
            this.b_select_area.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.b_select_area.FlatAppearance.BorderSize = 2;
            this.b_select_area.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b_select_area.Location = new System.Drawing.Point(306, 30);
            this.b_select_area.Name = "b_select_area";
            this.b_select_area.Size = new System.Drawing.Size(72, 30);
            this.b_select_area.TabIndex = 4;
            this.b_select_area.Text = "Select Area";
            this.b_select_area.UseVisualStyleBackColor = false;
            this.b_select_area.Click += new System.EventHandler(this.b_select_area_Click);
            // 
            // b_ViewRect
            // 
            this.b_ViewRect.BackColor = System.Drawing.SystemColors.Control;
            this.b_ViewRect.FlatAppearance.BorderColor = System.Drawing.Color.Blue;
            this.b_ViewRect.FlatAppearance.BorderSize = 2;
            this.b_ViewRect.Location = new System.Drawing.Point(306, 63);
            this.b_ViewRect.Name = "b_ViewRect";
            this.b_ViewRect.Size = new System.Drawing.Size(72, 30);
            this.b_ViewRect.TabIndex = 4;
            this.b_ViewRect.Text = "Zoom Area";
            this.b_ViewRect.UseVisualStyleBackColor = false;
            this.b_ViewRect.Click += new System.EventHandler(this.b_ViewRect_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tb_latmin);
            this.groupBox3.Controls.Add(this.l_lat);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.tb_lonmax);
            this.groupBox3.Location = new System.Drawing.Point(159, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(141, 81);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Bottom Right Point";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tb_lonmin);
            this.groupBox2.Controls.Add(this.tb_latmax);
            this.groupBox2.Controls.Add(this.l_lon);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(9, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(144, 81);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Top Left Point";
            // 
            // splitContainerMap
            // 
            this.splitContainerMap.BackColor = System.Drawing.Color.White;
            this.splitContainerMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMap.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerMap.IsSplitterFixed = true;
            this.splitContainerMap.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMap.Name = "splitContainerMap";
            this.splitContainerMap.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMap.Panel1
            // 
            this.splitContainerMap.Panel1.Controls.Add(this.gMap);
            this.splitContainerMap.Panel1MinSize = 23;
            // 
            // splitContainerMap.Panel2
            // 
            this.splitContainerMap.Panel2.Controls.Add(this.statusStripMap);
            this.splitContainerMap.Panel2MinSize = 23;
            this.splitContainerMap.Size = new System.Drawing.Size(1008, 602);
            this.splitContainerMap.SplitterDistance = 576;
            this.splitContainerMap.SplitterWidth = 1;
            this.splitContainerMap.TabIndex = 1;
            // 
            // gMap
            // 
            this.gMap.Bearing = 0F;
            this.gMap.CanDragMap = true;
            this.gMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gMap.EmptyTileColor = System.Drawing.Color.Navy;
            this.gMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.gMap.GrayScaleMode = false;
            this.gMap.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShowHelperLines;
            this.gMap.Location = new System.Drawing.Point(0, 0);
            this.gMap.MarkersEnabled = true;
            this.gMap.MaxZoom = 18;
            this.gMap.MinZoom = 1;
            this.gMap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.gMap.Name = "gMap";
            this.gMap.NegativeMode = false;
            this.gMap.PolygonsEnabled = true;
            this.gMap.RetryLoadTile = 0;
            this.gMap.RoutesEnabled = true;
            this.gMap.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.gMap.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gMap.ShowTileGridLines = false;
            this.gMap.Size = new System.Drawing.Size(1008, 576);
            this.gMap.TabIndex = 0;
            this.gMap.Zoom = 5D;
            this.gMap.Paint += new System.Windows.Forms.PaintEventHandler(this.gMap_Paint);
            this.gMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gMap_MouseDown);
            this.gMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gMap_MouseMove);
            this.gMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gMap_MouseUp);
            // 
            // statusStripMap
            // 
            this.statusStripMap.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.l_mapCoords});
            this.statusStripMap.Location = new System.Drawing.Point(0, 3);
            this.statusStripMap.Name = "statusStripMap";
            this.statusStripMap.Size = new System.Drawing.Size(1008, 22);
            this.statusStripMap.TabIndex = 0;
            this.statusStripMap.Text = "statusStrip1";
            // 
            // l_mapCoords
            // 
            this.l_mapCoords.Name = "l_mapCoords";
            this.l_mapCoords.Size = new System.Drawing.Size(118, 17);
            this.l_mapCoords.Text = "toolStripStatusLabel1";
            // 
            // toolTipZoom
            // 
            this.toolTipZoom.AutoPopDelay = 5000;
            this.toolTipZoom.InitialDelay = 1000;
            this.toolTipZoom.ReshowDelay = 500;
            this.toolTipZoom.ShowAlways = true;
            // 
            // MapTilesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "MapTilesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MapTiles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapTilesForm_FormClosing);
            this.Load += new System.EventHandler(this.MapTilesForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbar_zoom)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.splitContainerMap.Panel1.ResumeLayout(false);
            this.splitContainerMap.Panel2.ResumeLayout(false);
            this.splitContainerMap.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMap)).EndInit();
            this.splitContainerMap.ResumeLayout(false);
            this.statusStripMap.ResumeLayout(false);
            this.statusStripMap.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
