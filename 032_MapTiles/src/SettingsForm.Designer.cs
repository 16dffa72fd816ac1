namespace MapTiles
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.ck_proxy = new System.Windows.Forms.CheckBox();
            this.b_cancel = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            this.ck_mapCross = new System.Windows.Forms.CheckBox();
            this.ck_use_cache = new System.Windows.Forms.CheckBox();
            this.ck_showGrid = new System.Windows.Forms.CheckBox();
            this.b_openCacheLocation = new System.Windows.Forms.Button();
            this.b_deleteCache = new System.Windows.Forms.Button();
            this.label_gver = new System.Windows.Forms.Label();
            this.tb_gsatv = new System.Windows.Forms.TextBox();
            this.gb_proxy = new System.Windows.Forms.GroupBox();
            this.tb_proxy = new System.Windows.Forms.TextBox();
            this.rb_manual = new System.Windows.Forms.RadioButton();
            this.rb_auto = new System.Windows.Forms.RadioButton();
            this.gb_proxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // ck_proxy
            // 
            this.ck_proxy.AutoSize = true;
            this.ck_proxy.Location = new System.Drawing.Point(6, 19);
            this.ck_proxy.Name = "ck_proxy";
            this.ck_proxy.Size = new System.Drawing.Size(122, 17);
            this.ck_proxy.TabIndex = 3;
            this.ck_proxy.Text = "Enable Proxy Server";
            this.ck_proxy.UseVisualStyleBackColor = true;
            this.ck_proxy.CheckedChanged += new System.EventHandler(this.ck_proxy_CheckedChanged);
            // 
            // b_cancel
            // 
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(108, 300);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 5;
            this.b_cancel.Text = "Cancel";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // b_OK
            // 
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Location = new System.Drawing.Point(27, 300);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 23);
            this.b_OK.TabIndex = 4;
            this.b_OK.Text = "OK";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // ck_mapCross
            // 
            this.ck_mapCross.AutoSize = true;
            this.ck_mapCross.Location = new System.Drawing.Point(12, 12);
            this.ck_mapCross.Name = "ck_mapCross";
            this.ck_mapCross.Size = new System.Drawing.Size(156, 17);
            this.ck_mapCross.TabIndex = 0;
            this.ck_mapCross.Text = "Enable Map Cross Indicator";
            this.ck_mapCross.UseVisualStyleBackColor = true;
            // 
            // ck_use_cache
            // 
            this.ck_use_cache.AutoSize = true;
            this.ck_use_cache.Location = new System.Drawing.Point(12, 56);
            this.ck_use_cache.Name = "ck_use_cache";
            this.ck_use_cache.Size = new System.Drawing.Size(176, 17);
            this.ck_use_cache.TabIndex = 2;
            this.ck_use_cache.Text = "Use cache for offline navigation";
            this.ck_use_cache.UseVisualStyleBackColor = true;
            // 
            // ck_showGrid
            // 
            this.ck_showGrid.AutoSize = true;
            this.ck_showGrid.Location = new System.Drawing.Point(12, 34);
            this.ck_showGrid.Name = "ck_showGrid";
            this.ck_showGrid.Size = new System.Drawing.Size(128, 17);
            this.ck_showGrid.TabIndex = 1;
            this.ck_showGrid.Text = "Show Tiles Grid Lines";
            this.ck_showGrid.UseVisualStyleBackColor = true;
            // 
            // b_openCacheLocation
            // 
            this.b_openCacheLocation.Location = new System.Drawing.Point(11, 220);
            this.b_openCacheLocation.Name = "b_openCacheLocation";
            this.b_openCacheLocation.Size = new System.Drawing.Size(186, 23);
            this.b_openCacheLocation.TabIndex = 6;
            this.b_openCacheLocation.Text = "Open cache location";
            this.b_openCacheLocation.UseVisualStyleBackColor = true;
            this.b_openCacheLocation.Click += new System.EventHandler(this.b_openCacheLocation_Click);
            // 
            // b_deleteCache
            // 
            this.b_deleteCache.Location = new System.Drawing.Point(11, 247);
            this.b_deleteCache.Name = "b_deleteCache";
            this.b_deleteCache.Size = new System.Drawing.Size(186, 23);
            this.b_deleteCache.TabIndex = 6;
            this.b_deleteCache.Text = "Delete cache";
            this.b_deleteCache.UseVisualStyleBackColor = true;
            this.b_deleteCache.Click += new System.EventHandler(this.b_deleteCache_Click);
            // 
            // label_gver
            // 
            this.label_gver.AutoSize = true;
            this.label_gver.Location = new System.Drawing.Point(9, 82);
            this.label_gver.Name = "label_gver";
            this.label_gver.Size = new System.Drawing.Size(119, 13);
            this.label_gver.TabIndex = 7;
            this.label_gver.Text = "Google Satellite Version";
            // 
            // tb_gsatv
            // 
            this.tb_gsatv.Location = new System.Drawing.Point(137, 79);
            this.tb_gsatv.Name = "tb_gsatv";
            this.tb_gsatv.Size = new System.Drawing.Size(61, 20);
            this.tb_gsatv.TabIndex = 8;
            // 
            // gb_proxy
            // 
            this.gb_proxy.Controls.Add(this.tb_proxy);
            this.gb_proxy.Controls.Add(this.rb_manual);
            this.gb_proxy.Controls.Add(this.rb_auto);
            this.gb_proxy.Controls.Add(this.ck_proxy);
            this.gb_proxy.Location = new System.Drawing.Point(11, 82);
            this.gb_proxy.Name = "gb_proxy";
            this.gb_proxy.Size = new System.Drawing.Size(186, 121);
            this.gb_proxy.TabIndex = 9;
            this.gb_proxy.TabStop = false;
            this.gb_proxy.Text = "Proxy server";
            // 
            // tb_proxy
            // 
            this.tb_proxy.Location = new System.Drawing.Point(6, 88);
            this.tb_proxy.Name = "tb_proxy";
            this.tb_proxy.Size = new System.Drawing.Size(171, 20);
            this.tb_proxy.TabIndex = 4;
            // 
            // rb_manual
            // 
            this.rb_manual.AutoSize = true;
            this.rb_manual.Location = new System.Drawing.Point(25, 65);
            this.rb_manual.Name = "rb_manual";
            this.rb_manual.Size = new System.Drawing.Size(126, 17);
            this.rb_manual.TabIndex = 0;
            this.rb_manual.TabStop = true;
            this.rb_manual.Text = "Manual address input";
            this.rb_manual.UseVisualStyleBackColor = true;
            this.rb_manual.CheckedChanged += new System.EventHandler(this.rb_manual_CheckedChanged);
            // 
            // rb_auto
            // 
            this.rb_auto.AutoSize = true;
            this.rb_auto.Location = new System.Drawing.Point(25, 42);
            this.rb_auto.Name = "rb_auto";
            this.rb_auto.Size = new System.Drawing.Size(147, 17);
            this.rb_auto.TabIndex = 0;
            this.rb_auto.TabStop = true;
            this.rb_auto.Text = "Automatic address search";
            this.rb_auto.UseVisualStyleBackColor = true;
            this.rb_auto.CheckedChanged += new System.EventHandler(this.rb_auto_CheckedChanged);
            // 
            // SettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(210, 335);
            this.Controls.Add(this.gb_proxy);
            this.Controls.Add(this.tb_gsatv);
            this.Controls.Add(this.label_gver);
            this.Controls.Add(this.b_deleteCache);
            this.Controls.Add(this.b_openCacheLocation);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.ck_use_cache);
            this.Controls.Add(this.ck_showGrid);
            this.Controls.Add(this.ck_mapCross);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.gb_proxy.ResumeLayout(false);
            this.gb_proxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ck_proxy;
        private System.Windows.Forms.Button b_cancel;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.CheckBox ck_mapCross;
        private System.Windows.Forms.CheckBox ck_use_cache;
        private System.Windows.Forms.CheckBox ck_showGrid;
        private System.Windows.Forms.Button b_openCacheLocation;
        private System.Windows.Forms.Button b_deleteCache;
        private System.Windows.Forms.Label label_gver;
        private System.Windows.Forms.TextBox tb_gsatv;
        private System.Windows.Forms.GroupBox gb_proxy;
        private System.Windows.Forms.TextBox tb_proxy;
        private System.Windows.Forms.RadioButton rb_manual;
        private System.Windows.Forms.RadioButton rb_auto;
    }
}
