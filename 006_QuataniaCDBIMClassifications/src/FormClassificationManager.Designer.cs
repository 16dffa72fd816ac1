namespace Quatania.CDBIM_Classifications
{
    partial class FormClassificationManager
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClassificationManager));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cb_class = new System.Windows.Forms.ComboBox();
            this.l_class = new System.Windows.Forms.Label();
            this.tsb = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbc_add = new System.Windows.Forms.ToolStripButton();
            this.tsbc_edit = new System.Windows.Forms.ToolStripButton();
            this.tsbc_delete = new System.Windows.Forms.ToolStripButton();
            this.tsbc_find = new System.Windows.Forms.ToolStripButton();
            this.tb_find = new System.Windows.Forms.ToolStripTextBox();
            this.tv_class = new System.Windows.Forms.TreeView();
            this.cms_tree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_tree_aggiungi = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.cb_stili = new System.Windows.Forms.ComboBox();
            this.l_stile = new System.Windows.Forms.Label();
            this.tsbc = new System.Windows.Forms.ToolStrip();
            this.tsb_exit = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsb_add = new System.Windows.Forms.ToolStripButton();
            this.tsb_delete = new System.Windows.Forms.ToolStripButton();
            this.tsb_addLayer = new System.Windows.Forms.ToolStripButton();
            this.lv_stile = new CustomListView.ListViewEx();
            this.cms_lv = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_lv_elimina = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_lv_duplica = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tsb.SuspendLayout();
            this.cms_tree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tsbc.SuspendLayout();
            this.cms_lv.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(884, 441);
            this.splitContainer1.SplitterDistance = 330;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.cb_class);
            this.splitContainer2.Panel1.Controls.Add(this.l_class);
            this.splitContainer2.Panel2.Controls.Add(this.tsb);
            this.splitContainer2.Panel2.Controls.Add(this.tv_class);
            this.splitContainer2.Size = new System.Drawing.Size(330, 441);
            this.splitContainer2.SplitterDistance = 42;
            this.splitContainer2.TabIndex = 0;
            // 
            // cb_class
            // 
            this.cb_class.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_class.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_class.FormattingEnabled = true;
            this.cb_class.Location = new System.Drawing.Point(146, 12);
            this.cb_class.Name = "cb_class";
            this.cb_class.Size = new System.Drawing.Size(179, 21);
            this.cb_class.TabIndex = 1;
            this.cb_class.SelectedIndexChanged += new System.EventHandler(this.cb_class_SelectedIndexChanged);
            // 
            // l_class
            // 
            this.l_class.AutoSize = true;
            this.l_class.Location = new System.Drawing.Point(9, 15);
            this.l_class.Name = "l_class";
            this.l_class.Size = new System.Drawing.Size(118, 13);
            this.l_class.TabIndex = 0;
            this.l_class.Text = "Classificazione corrente";
            // 
            // tsb
            // 
            this.tsb.AutoSize = false;
            this.tsb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbc_add,
            this.tsbc_edit,
            this.tsbc_delete,
            this.tsbc_find,
            this.tb_find});
            this.tsb.Location = new System.Drawing.Point(0, 363);
            this.tsb.Name = "tsb";
            this.tsb.Size = new System.Drawing.Size(330, 32);
            this.tsb.TabIndex = 1;
            this.tsb.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(87, 29);
            this.toolStripLabel1.Text = "Classificazione:";
            // 
            // tsbc_add
            // 
            this.tsbc_add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbc_add.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.add;
            this.tsbc_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbc_add.Name = "tsbc_add";
            this.tsbc_add.Size = new System.Drawing.Size(23, 29);
            this.tsbc_add.Text = "Aggiungi nuova classificazione";
            this.tsbc_add.Click += new System.EventHandler(this.tsbc_add_Click);
            // 
            // tsbc_edit
            // 
            this.tsbc_edit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbc_edit.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.edit;
            this.tsbc_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbc_edit.Name = "tsbc_edit";
            this.tsbc_edit.Size = new System.Drawing.Size(23, 29);
            this.tsbc_edit.Text = "Edita classificazione";
            this.tsbc_edit.Click += new System.EventHandler(this.tsbc_edit_Click);
            // 
            // tsbc_delete
            // 
            this.tsbc_delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbc_delete.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.delete;
            this.tsbc_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbc_delete.Name = "tsbc_delete";
            this.tsbc_delete.Size = new System.Drawing.Size(23, 29);
            this.tsbc_delete.Text = "Elimina classificazione";
            this.tsbc_delete.Click += new System.EventHandler(this.tsbc_delete_Click);
            // 
            // tsbc_find
            // 
            this.tsbc_find.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbc_find.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbc_find.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.find;
            this.tsbc_find.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbc_find.Name = "tsbc_find";
            this.tsbc_find.Size = new System.Drawing.Size(23, 29);
            this.tsbc_find.Text = "Trova";
            this.tsbc_find.Click += new System.EventHandler(this.tsbc_find_Click);
            // 
            // tb_find
            // 
            this.tb_find.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_find.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tb_find.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tb_find.Name = "tb_find";
            this.tb_find.Size = new System.Drawing.Size(120, 32);
            this.tb_find.Validating += new System.ComponentModel.CancelEventHandler(this.tb_find_Validating);
            // 
            // tv_class
            // 
            this.tv_class.AllowDrop = true;
            this.tv_class.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tv_class.ContextMenuStrip = this.cms_tree;
            this.tv_class.Location = new System.Drawing.Point(0, 0);
            this.tv_class.Name = "tv_class";
            this.tv_class.Size = new System.Drawing.Size(331, 362);
            this.tv_class.TabIndex = 0;
            this.tv_class.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tv_class_ItemDrag);
            this.tv_class.DragEnter += new System.Windows.Forms.DragEventHandler(this.tv_class_DragEnter);
            this.tv_class.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tv_class_MouseDown);
            // 
            // cms_tree
            // 
            this.cms_tree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_tree_aggiungi});
            this.cms_tree.Name = "cms_tree";
            this.cms_tree.Size = new System.Drawing.Size(170, 26);
            // 
            // cms_tree_aggiungi
            // 
            this.cms_tree_aggiungi.Name = "cms_tree_aggiungi";
            this.cms_tree_aggiungi.Size = new System.Drawing.Size(169, 22);
            this.cms_tree_aggiungi.Text = "Aggiungi allo stile";
            this.cms_tree_aggiungi.Click += new System.EventHandler(this.cms_tree_aggiungi_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.cb_stili);
            this.splitContainer3.Panel1.Controls.Add(this.l_stile);
            this.splitContainer3.Panel2.Controls.Add(this.tsbc);
            this.splitContainer3.Panel2.Controls.Add(this.lv_stile);
            this.splitContainer3.Size = new System.Drawing.Size(550, 441);
            this.splitContainer3.SplitterDistance = 42;
            this.splitContainer3.TabIndex = 0;
            // 
            // cb_stili
            // 
            this.cb_stili.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_stili.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_stili.FormattingEnabled = true;
            this.cb_stili.Location = new System.Drawing.Point(221, 12);
            this.cb_stili.Name = "cb_stili";
            this.cb_stili.Size = new System.Drawing.Size(322, 21);
            this.cb_stili.TabIndex = 1;
            this.cb_stili.SelectedIndexChanged += new System.EventHandler(this.cb_stili_SelectedIndexChanged);
            // 
            // l_stile
            // 
            this.l_stile.AutoSize = true;
            this.l_stile.Location = new System.Drawing.Point(10, 15);
            this.l_stile.Name = "l_stile";
            this.l_stile.Size = new System.Drawing.Size(102, 13);
            this.l_stile.TabIndex = 0;
            this.l_stile.Text = "Stile utente corrente";
            // 
            // tsbc
            // 
            this.tsbc.AutoSize = false;
            this.tsbc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsbc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_exit,
            this.toolStripLabel2,
            this.tsb_add,
            this.tsb_delete,
            this.tsb_addLayer});
            this.tsbc.Location = new System.Drawing.Point(0, 363);
            this.tsbc.Name = "tsbc";
            this.tsbc.Size = new System.Drawing.Size(550, 32);
            this.tsbc.TabIndex = 1;
            this.tsbc.Text = "toolStrip1";
            // 
            // tsb_exit
            // 
            this.tsb_exit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_exit.BackColor = System.Drawing.SystemColors.Control;
            this.tsb_exit.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.exit;
            this.tsb_exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_exit.Name = "tsb_exit";
            this.tsb_exit.Size = new System.Drawing.Size(93, 29);
            this.tsb_exit.Text = "Salva ed esci";
            this.tsb_exit.Click += new System.EventHandler(this.tsb_exit_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(32, 29);
            this.toolStripLabel2.Text = "Stile:";
            // 
            // tsb_add
            // 
            this.tsb_add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_add.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.add;
            this.tsb_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_add.Name = "tsb_add";
            this.tsb_add.Size = new System.Drawing.Size(23, 29);
            this.tsb_add.Text = "Aggiungi nuovo stile";
            this.tsb_add.Click += new System.EventHandler(this.tsb_add_Click);
            // 
            // tsb_delete
            // 
            this.tsb_delete.BackColor = System.Drawing.SystemColors.Control;
            this.tsb_delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_delete.Image = global::Quatania.CDBIM_Classifications.Properties.Resources.delete;
            this.tsb_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_delete.Name = "tsb_delete";
            this.tsb_delete.Size = new System.Drawing.Size(23, 29);
            this.tsb_delete.Text = "Elimina stile";
            this.tsb_delete.Click += new System.EventHandler(this.tsb_delete_Click);
            // 
            // tsb_addLayer
            // 
            this.tsb_addLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_addLayer.Image = ((System.Drawing.Image)(resources.GetObject("tsb_addLayer.Image")));
            this.tsb_addLayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_addLayer.Name = "tsb_addLayer";
            this.tsb_addLayer.Size = new System.Drawing.Size(23, 29);
            this.tsb_addLayer.Text = "Aggiungi layer allo stile";
            this.tsb_addLayer.Click += new System.EventHandler(this.tsb_addLayer_Click);
            // 
            // lv_stile
            // 
            this.lv_stile.AllowDrop = true;
            this.lv_stile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_stile.BackColor = System.Drawing.SystemColors.Info;
            this.lv_stile.ContextMenuStrip = this.cms_lv;
            this.lv_stile.FullRowSelect = true;
            this.lv_stile.GridLines = true;
            this.lv_stile.HideSelection = false;
            this.lv_stile.Location = new System.Drawing.Point(0, 0);
            this.lv_stile.Name = "lv_stile";
            this.lv_stile.ShowItemToolTips = true;
            this.lv_stile.Size = new System.Drawing.Size(547, 362);
            this.lv_stile.TabIndex = 0;
            this.lv_stile.UseCompatibleStateImageBehavior = false;
            this.lv_stile.View = System.Windows.Forms.View.Details;
            this.lv_stile.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv_stile_DragDrop);
            this.lv_stile.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv_stile_DragEnter);
            // 
            // cms_lv
            // 
            this.cms_lv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_lv_elimina,
            this.cms_lv_duplica});
            this.cms_lv.Name = "cms_lv";
            this.cms_lv.Size = new System.Drawing.Size(181, 70);
            this.cms_lv.Opening += new System.ComponentModel.CancelEventHandler(this.cms_lv_Opening);
            // 
            // cms_lv_elimina
            // 
            this.cms_lv_elimina.Name = "cms_lv_elimina";
            this.cms_lv_elimina.Size = new System.Drawing.Size(180, 22);
            this.cms_lv_elimina.Text = "Elimina";
            this.cms_lv_elimina.Click += new System.EventHandler(this.cms_lv_elimina_Click);
            // 
            // cms_lv_duplica
            // 
            this.cms_lv_duplica.Name = "cms_lv_duplica";
            this.cms_lv_duplica.Size = new System.Drawing.Size(180, 22);
            this.cms_lv_duplica.Text = "Duplica";
            this.cms_lv_duplica.Click += new System.EventHandler(this.cms_lv_duplica_Click);
            // 
            // FormClassificationManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(884, 441);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "FormClassificationManager";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestione classificazioni oggetti";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormClassificationManager_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClassificationManager_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FormClassificationManager_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tsb.ResumeLayout(false);
            this.tsb.PerformLayout();
            this.cms_tree.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.tsbc.ResumeLayout(false);
            this.tsbc.PerformLayout();
            this.cms_lv.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cb_class;
        private System.Windows.Forms.Label l_class;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView tv_class;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ComboBox cb_stili;
        private System.Windows.Forms.Label l_stile;
        private System.Windows.Forms.ToolStrip tsbc;
        private System.Windows.Forms.ToolStripButton tsb_delete;
        private System.Windows.Forms.ToolStripButton tsb_exit;
        private System.Windows.Forms.ToolStripButton tsb_add;
        private System.Windows.Forms.ContextMenuStrip cms_tree;
        private System.Windows.Forms.ToolStripMenuItem cms_tree_aggiungi;
        private System.Windows.Forms.ContextMenuStrip cms_lv;
        private System.Windows.Forms.ToolStripMenuItem cms_lv_elimina;
        private CustomListView.ListViewEx lv_stile;
        private System.Windows.Forms.ToolStripButton tsb_addLayer;
        private System.Windows.Forms.ToolStrip tsb;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbc_add;
        private System.Windows.Forms.ToolStripButton tsbc_edit;
        private System.Windows.Forms.ToolStripButton tsbc_delete;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox tb_find;
        private System.Windows.Forms.ToolStripButton tsbc_find;
        private System.Windows.Forms.ToolStripMenuItem cms_lv_duplica;
    }
}
