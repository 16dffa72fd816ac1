namespace Quatania.PaletteCivil
{
    partial class CDPaletteRoad
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDPaletteRoad));
            this.sc_main = new System.Windows.Forms.SplitContainer();
            this.sc_1 = new System.Windows.Forms.SplitContainer();
            this.ts_up = new System.Windows.Forms.ToolStrip();
            this.tsb_exit = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscb_tracciati = new System.Windows.Forms.ToolStripComboBox();
            this.tsb_update = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_setvarcd = new System.Windows.Forms.ToolStripButton();
            this.tsb_cdgestdin = new System.Windows.Forms.ToolStripButton();
            this.tsb_vistadef = new System.Windows.Forms.ToolStripButton();
            this.sc_commands = new System.Windows.Forms.SplitContainer();
            this.tv_commands = new System.Windows.Forms.TreeView();
            this.imgTree = new System.Windows.Forms.ImageList(this.components);
            this.gb_sezplan = new System.Windows.Forms.GroupBox();
            this.lv_sez = new System.Windows.Forms.ListView();
            this.cms_lv_sez = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsi_zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsi_zoomCartiglio = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsi_attivaSez = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsi_cdplsez1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListView = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sc_main)).BeginInit();
            this.sc_main.Panel1.SuspendLayout();
            this.sc_main.Panel2.SuspendLayout();
            this.sc_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_1)).BeginInit();
            this.sc_1.Panel1.SuspendLayout();
            this.sc_1.Panel2.SuspendLayout();
            this.sc_1.SuspendLayout();
            this.ts_up.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_commands)).BeginInit();
            this.sc_commands.Panel1.SuspendLayout();
            this.sc_commands.SuspendLayout();
            this.gb_sezplan.SuspendLayout();
            this.cms_lv_sez.SuspendLayout();
            this.SuspendLayout();
            // 
            // sc_main
            // 
            this.sc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_main.Location = new System.Drawing.Point(0, 0);
            this.sc_main.Name = "sc_main";
            this.sc_main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sc_main.Panel1.Controls.Add(this.sc_1);
            this.sc_main.Panel2.Controls.Add(this.gb_sezplan);
            this.sc_main.Size = new System.Drawing.Size(300, 700);
            this.sc_main.SplitterDistance = 500;
            this.sc_main.TabIndex = 0;
            // 
            // sc_1
            // 
            this.sc_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_1.IsSplitterFixed = true;
            this.sc_1.Location = new System.Drawing.Point(0, 0);
            this.sc_1.Name = "sc_1";
            this.sc_1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sc_1.Panel1.Controls.Add(this.ts_up);
            this.sc_1.Panel2.Controls.Add(this.sc_commands);
            this.sc_1.Size = new System.Drawing.Size(300, 500);
            this.sc_1.SplitterDistance = 32;
            this.sc_1.TabIndex = 0;
            // 
            // ts_up
            // 
            this.ts_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts_up.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_exit,
            this.toolStripLabel1,
            this.tscb_tracciati,
            this.tsb_update,
            this.toolStripSeparator1,
            this.tsb_setvarcd,
            this.tsb_cdgestdin,
            this.tsb_vistadef});
            this.ts_up.Location = new System.Drawing.Point(0, 0);
            this.ts_up.Name = "ts_up";
            this.ts_up.Size = new System.Drawing.Size(300, 32);
            this.ts_up.TabIndex = 0;
            this.ts_up.Text = "toolStrip1";
            // 
            // tsb_exit
            // 
            this.tsb_exit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_exit.Image = Properties.Resources.close;
            this.tsb_exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_exit.Name = "tsb_exit";
            this.tsb_exit.Size = new System.Drawing.Size(23, 29);
            this.tsb_exit.Text = "Chiudi";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(53, 29);
            this.toolStripLabel1.Text = "Tracciati";
            // 
            // tscb_tracciati
            // 
            this.tscb_tracciati.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscb_tracciati.DropDownWidth = 200;
            this.tscb_tracciati.Name = "tscb_tracciati";
            this.tscb_tracciati.Size = new System.Drawing.Size(100, 32);
            // 
            // tsb_update
            // 
            this.tsb_update.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_update.Image = Properties.Resources.update;
            this.tsb_update.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_update.Name = "tsb_update";
            this.tsb_update.Size = new System.Drawing.Size(23, 29);
            this.tsb_update.Text = "Aggiorna";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
            // 
            // tsb_setvarcd
            // 
            this.tsb_setvarcd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_setvarcd.Image = Properties.Resources.SETVARCD;
            this.tsb_setvarcd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_setvarcd.Name = "tsb_setvarcd";
            this.tsb_setvarcd.Size = new System.Drawing.Size(23, 29);
            this.tsb_setvarcd.Text = "Variabili";
            // 
            // tsb_cdgestdin
            // 
            this.tsb_cdgestdin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_cdgestdin.Image = ((System.Drawing.Image)(resources.GetObject("tsb_cdgestdin.Image")));
            this.tsb_cdgestdin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_cdgestdin.Name = "tsb_cdgestdin";
            this.tsb_cdgestdin.Size = new System.Drawing.Size(23, 29);
            this.tsb_cdgestdin.Text = "Gestione dinamicità";
            // 
            // tsb_vistadef
            // 
            this.tsb_vistadef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_vistadef.Image = Properties.Resources.VISTADEF;
            this.tsb_vistadef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_vistadef.Name = "tsb_vistadef";
            this.tsb_vistadef.Size = new System.Drawing.Size(23, 20);
            this.tsb_vistadef.Text = "Vista deformata";
            // 
            // sc_commands
            // 
            this.sc_commands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_commands.Location = new System.Drawing.Point(0, 0);
            this.sc_commands.Name = "sc_commands";
            this.sc_commands.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sc_commands.Panel1.Controls.Add(this.tv_commands);
            this.sc_commands.Panel2.AutoScroll = true;
            this.sc_commands.Panel2.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.sc_commands.Panel2MinSize = 0;
            this.sc_commands.Size = new System.Drawing.Size(300, 464);
            this.sc_commands.SplitterDistance = 250;
            this.sc_commands.TabIndex = 0;
            // 
            // tv_commands
            // 
            this.tv_commands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_commands.HideSelection = false;
            this.tv_commands.ImageIndex = 0;
            this.tv_commands.ImageList = this.imgTree;
            this.tv_commands.Location = new System.Drawing.Point(0, 0);
            this.tv_commands.Name = "tv_commands";
            this.tv_commands.SelectedImageIndex = 0;
            this.tv_commands.Size = new System.Drawing.Size(300, 250);
            this.tv_commands.TabIndex = 0;
            // 
            // imgTree
            // 
            this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
            this.imgTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTree.Images.SetKeyName(0, "comandi.png");
            this.imgTree.Images.SetKeyName(1, "generale.png");
            this.imgTree.Images.SetKeyName(2, "vestizione.png");
            this.imgTree.Images.SetKeyName(3, "analisi.png");
            this.imgTree.Images.SetKeyName(4, "PLSEZ.png");
            this.imgTree.Images.SetKeyName(5, "AREAGLOB.png");
            this.imgTree.Images.SetKeyName(6, "stampe.png");
            this.imgTree.Images.SetKeyName(7, "cdifc.png");
            this.imgTree.Images.SetKeyName(8, "utilita.png");
            // 
            // gb_sezplan
            // 
            this.gb_sezplan.Controls.Add(this.lv_sez);
            this.gb_sezplan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_sezplan.Location = new System.Drawing.Point(0, 0);
            this.gb_sezplan.Name = "gb_sezplan";
            this.gb_sezplan.Size = new System.Drawing.Size(300, 196);
            this.gb_sezplan.TabIndex = 0;
            this.gb_sezplan.TabStop = false;
            this.gb_sezplan.Text = "Sezioni planimetriche";
            // 
            // lv_sez
            // 
            this.lv_sez.ContextMenuStrip = this.cms_lv_sez;
            this.lv_sez.Cursor = System.Windows.Forms.Cursors.Default;
            this.lv_sez.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_sez.FullRowSelect = true;
            this.lv_sez.GridLines = true;
            this.lv_sez.HideSelection = false;
            this.lv_sez.Location = new System.Drawing.Point(3, 16);
            this.lv_sez.MultiSelect = false;
            this.lv_sez.Name = "lv_sez";
            this.lv_sez.Size = new System.Drawing.Size(294, 177);
            this.lv_sez.SmallImageList = this.imgListView;
            this.lv_sez.TabIndex = 0;
            this.lv_sez.UseCompatibleStateImageBehavior = false;
            this.lv_sez.View = System.Windows.Forms.View.Details;
            // 
            // cms_lv_sez
            // 
            this.cms_lv_sez.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsi_zoom,
            this.cmsi_zoomCartiglio,
            this.cmsi_attivaSez,
            this.cmsi_cdplsez1});
            this.cms_lv_sez.Name = "cms_lv_sez";
            this.cms_lv_sez.ShowImageMargin = false;
            this.cms_lv_sez.Size = new System.Drawing.Size(173, 92);
            // 
            // cmsi_zoom
            // 
            this.cmsi_zoom.Name = "cmsi_zoom";
            this.cmsi_zoom.Size = new System.Drawing.Size(172, 22);
            this.cmsi_zoom.Text = "Zoom Sezione";
            // 
            // cmsi_zoomCartiglio
            // 
            this.cmsi_zoomCartiglio.Name = "cmsi_zoomCartiglio";
            this.cmsi_zoomCartiglio.Size = new System.Drawing.Size(172, 22);
            this.cmsi_zoomCartiglio.Text = "Zoom Cartiglio Sezione";
            // 
            // cmsi_attivaSez
            // 
            this.cmsi_attivaSez.Name = "cmsi_attivaSez";
            this.cmsi_attivaSez.Size = new System.Drawing.Size(172, 22);
            this.cmsi_attivaSez.Text = "Attiva Sezione";
            // 
            // cmsi_cdplsez1
            // 
            this.cmsi_cdplsez1.Name = "cmsi_cdplsez1";
            this.cmsi_cdplsez1.Size = new System.Drawing.Size(172, 22);
            this.cmsi_cdplsez1.Text = "Modifica Sezione";
            // 
            // imgListView
            // 
            this.imgListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListView.ImageStream")));
            this.imgListView.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListView.Images.SetKeyName(0, "PLSEZ1.png");
            // 
            // CDPaletteRoad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.sc_main);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "CDPaletteRoad";
            this.Size = new System.Drawing.Size(300, 700);
            this.sc_main.Panel1.ResumeLayout(false);
            this.sc_main.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_main)).EndInit();
            this.sc_main.ResumeLayout(false);
            this.sc_1.Panel1.ResumeLayout(false);
            this.sc_1.Panel1.PerformLayout();
            this.sc_1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_1)).EndInit();
            this.sc_1.ResumeLayout(false);
            this.ts_up.ResumeLayout(false);
            this.ts_up.PerformLayout();
            this.sc_commands.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_commands)).EndInit();
            this.sc_commands.ResumeLayout(false);
            this.gb_sezplan.ResumeLayout(false);
            this.cms_lv_sez.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer sc_main;
        private System.Windows.Forms.SplitContainer sc_1;
        private System.Windows.Forms.ToolStrip ts_up;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsb_exit;
        private System.Windows.Forms.ToolStripButton tsb_cdgestdin;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscb_tracciati;
        private System.Windows.Forms.ToolStripButton tsb_setvarcd;
        private System.Windows.Forms.SplitContainer sc_commands;
        private System.Windows.Forms.TreeView tv_commands;
        private System.Windows.Forms.ImageList imgTree;
        private System.Windows.Forms.ToolStripButton tsb_update;
        private System.Windows.Forms.GroupBox gb_sezplan;
        private System.Windows.Forms.ListView lv_sez;
        private System.Windows.Forms.ImageList imgListView;
        private System.Windows.Forms.ContextMenuStrip cms_lv_sez;
        private System.Windows.Forms.ToolStripMenuItem cmsi_zoom;
        private System.Windows.Forms.ToolStripButton tsb_vistadef;
        private System.Windows.Forms.ToolStripMenuItem cmsi_zoomCartiglio;
        private System.Windows.Forms.ToolStripMenuItem cmsi_cdplsez1;
        private System.Windows.Forms.ToolStripMenuItem cmsi_attivaSez;
    }
}
