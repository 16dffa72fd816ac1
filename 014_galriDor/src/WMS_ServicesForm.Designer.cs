namespace galriDor
{
    partial class WMS_ServicesForm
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_services = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rtb_abstract = new System.Windows.Forms.RichTextBox();
            this.lb_capabilities = new System.Windows.Forms.ListBox();
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBarImage = new System.Windows.Forms.ProgressBar();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.l_numImg = new System.Windows.Forms.Label();
            this.l_folder = new System.Windows.Forms.Label();
            this.b_folder = new System.Windows.Forms.Button();
            this.tb_Height = new System.Windows.Forms.TextBox();
            this.tb_Width = new System.Windows.Forms.TextBox();
            this.tb_maxH = new System.Windows.Forms.TextBox();
            this.tb_maxW = new System.Windows.Forms.TextBox();
            this.cb_format = new System.Windows.Forms.ComboBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelH = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelW = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_epsg = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_right = new System.Windows.Forms.TextBox();
            this.tb_left = new System.Windows.Forms.TextBox();
            this.tb_down = new System.Windows.Forms.TextBox();
            this.tb_up = new System.Windows.Forms.TextBox();
            this.b_download = new System.Windows.Forms.Button();
            this.b_stop = new System.Windows.Forms.Button();
            this.m_Worker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.labelProgress);
            this.splitContainer1.Panel2.Controls.Add(this.progressBarImage);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.b_download);
            this.splitContainer1.Panel2.Controls.Add(this.b_stop);
            this.splitContainer1.Size = new System.Drawing.Size(521, 537);
            this.splitContainer1.SplitterDistance = 313;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Size = new System.Drawing.Size(521, 313);
            this.splitContainer2.SplitterDistance = 49;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cb_services);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(521, 39);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Service";
            // 
            // cb_services
            // 
            this.cb_services.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cb_services.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_services.DropDownWidth = 500;
            this.cb_services.FormattingEnabled = true;
            this.cb_services.Location = new System.Drawing.Point(79, 12);
            this.cb_services.Name = "cb_services";
            this.cb_services.Size = new System.Drawing.Size(436, 21);
            this.cb_services.TabIndex = 0;
            this.cb_services.SelectedIndexChanged += new System.EventHandler(this.cb_services_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rtb_abstract);
            this.groupBox2.Controls.Add(this.lb_capabilities);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(521, 260);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // rtb_abstract
            // 
            this.rtb_abstract.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtb_abstract.Location = new System.Drawing.Point(3, 169);
            this.rtb_abstract.Name = "rtb_abstract";
            this.rtb_abstract.ReadOnly = true;
            this.rtb_abstract.Size = new System.Drawing.Size(515, 88);
            this.rtb_abstract.TabIndex = 1;
            this.rtb_abstract.Text = "";
            // 
            // lb_capabilities
            // 
            this.lb_capabilities.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_capabilities.FormattingEnabled = true;
            this.lb_capabilities.Location = new System.Drawing.Point(3, 16);
            this.lb_capabilities.Name = "lb_capabilities";
            this.lb_capabilities.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_capabilities.Size = new System.Drawing.Size(515, 147);
            this.lb_capabilities.TabIndex = 0;
            this.lb_capabilities.SelectedIndexChanged += new System.EventHandler(this.lb_capabilities_SelectedIndexChanged);
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(380, 189);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(48, 13);
            this.labelProgress.TabIndex = 8;
            this.labelProgress.Text = "Progress";
            // 
            // progressBarImage
            // 
            this.progressBarImage.Location = new System.Drawing.Point(3, 184);
            this.progressBarImage.Name = "progressBarImage";
            this.progressBarImage.Size = new System.Drawing.Size(371, 23);
            this.progressBarImage.TabIndex = 7;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.l_numImg);
            this.groupBox4.Controls.Add(this.l_folder);
            this.groupBox4.Controls.Add(this.b_folder);
            this.groupBox4.Controls.Add(this.tb_Height);
            this.groupBox4.Controls.Add(this.tb_Width);
            this.groupBox4.Controls.Add(this.tb_maxH);
            this.groupBox4.Controls.Add(this.tb_maxW);
            this.groupBox4.Controls.Add(this.cb_format);
            this.groupBox4.Controls.Add(this.labelHeight);
            this.groupBox4.Controls.Add(this.labelWidth);
            this.groupBox4.Controls.Add(this.labelH);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.labelW);
            this.groupBox4.Location = new System.Drawing.Point(247, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(271, 162);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Map Data";
            // 
            // l_numImg
            // 
            this.l_numImg.AutoSize = true;
            this.l_numImg.Location = new System.Drawing.Point(111, 78);
            this.l_numImg.Name = "l_numImg";
            this.l_numImg.Size = new System.Drawing.Size(35, 13);
            this.l_numImg.TabIndex = 7;
            this.l_numImg.Text = "label4";
            // 
            // l_folder
            // 
            this.l_folder.AutoSize = true;
            this.l_folder.Location = new System.Drawing.Point(9, 42);
            this.l_folder.Name = "l_folder";
            this.l_folder.Size = new System.Drawing.Size(0, 13);
            this.l_folder.TabIndex = 6;
            // 
            // b_folder
            // 
            this.b_folder.Location = new System.Drawing.Point(78, 14);
            this.b_folder.Name = "b_folder";
            this.b_folder.Size = new System.Drawing.Size(37, 23);
            this.b_folder.TabIndex = 5;
            this.b_folder.Text = "...";
            this.b_folder.UseVisualStyleBackColor = true;
            this.b_folder.Click += new System.EventHandler(this.b_folder_Click);
            // 
            // tb_Height
            // 
            this.tb_Height.Location = new System.Drawing.Point(166, 87);
            this.tb_Height.Name = "tb_Height";
            this.tb_Height.Size = new System.Drawing.Size(100, 20);
            this.tb_Height.TabIndex = 4;
            this.tb_Height.Validating += new System.ComponentModel.CancelEventHandler(this.tb_ValidatingHeight);
            // 
            // tb_Width
            // 
            this.tb_Width.Location = new System.Drawing.Point(166, 63);
            this.tb_Width.Name = "tb_Width";
            this.tb_Width.Size = new System.Drawing.Size(100, 20);
            this.tb_Width.TabIndex = 3;
            this.tb_Width.Validating += new System.ComponentModel.CancelEventHandler(this.tb_ValidatingWidth);
            // 
            // tb_maxH
            // 
            this.tb_maxH.Location = new System.Drawing.Point(166, 136);
            this.tb_maxH.Name = "tb_maxH";
            this.tb_maxH.ReadOnly = true;
            this.tb_maxH.Size = new System.Drawing.Size(100, 20);
            this.tb_maxH.TabIndex = 2;
            // 
            // tb_maxW
            // 
            this.tb_maxW.Location = new System.Drawing.Point(166, 112);
            this.tb_maxW.Name = "tb_maxW";
            this.tb_maxW.ReadOnly = true;
            this.tb_maxW.Size = new System.Drawing.Size(100, 20);
            this.tb_maxW.TabIndex = 1;
            // 
            // cb_format
            // 
            this.cb_format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_format.FormattingEnabled = true;
            this.cb_format.Location = new System.Drawing.Point(166, 16);
            this.cb_format.Name = "cb_format";
            this.cb_format.Size = new System.Drawing.Size(100, 21);
            this.cb_format.TabIndex = 0;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(5, 90);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(100, 13);
            this.labelHeight.TabIndex = 0;
            this.labelHeight.Text = "Image Height [pixel]";
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(5, 66);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(97, 13);
            this.labelWidth.TabIndex = 0;
            this.labelWidth.Text = "Image Width [pixel]";
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(5, 139);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(136, 13);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Max Request Image Height";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Save folder";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(121, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Format";
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(5, 115);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(133, 13);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Max Request Image Width";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_epsg);
            this.groupBox3.Controls.Add(this.linkLabel1);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.tb_right);
            this.groupBox3.Controls.Add(this.tb_left);
            this.groupBox3.Controls.Add(this.tb_down);
            this.groupBox3.Controls.Add(this.tb_up);
            this.groupBox3.Location = new System.Drawing.Point(3, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(238, 163);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filter extents";
            // 
            // cb_epsg
            // 
            this.cb_epsg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_epsg.FormattingEnabled = true;
            this.cb_epsg.Location = new System.Drawing.Point(6, 18);
            this.cb_epsg.Name = "cb_epsg";
            this.cb_epsg.Size = new System.Drawing.Size(88, 21);
            this.cb_epsg.TabIndex = 2;
            this.cb_epsg.SelectedIndexChanged += new System.EventHandler(this.cb_epsg_SelectedIndexChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(196, 16);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(36, 13);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "EPSG";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(93, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "DOWN";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(50, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "LEFT";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(154, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "RIGHT";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(102, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "UP";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tb_right
            // 
            this.tb_right.Location = new System.Drawing.Point(116, 91);
            this.tb_right.Name = "tb_right";
            this.tb_right.Size = new System.Drawing.Size(100, 20);
            this.tb_right.TabIndex = 2;
            this.tb_right.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_right.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // tb_left
            // 
            this.tb_left.Location = new System.Drawing.Point(10, 91);
            this.tb_left.Name = "tb_left";
            this.tb_left.Size = new System.Drawing.Size(100, 20);
            this.tb_left.TabIndex = 1;
            this.tb_left.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_left.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // tb_down
            // 
            this.tb_down.Location = new System.Drawing.Point(62, 134);
            this.tb_down.Name = "tb_down";
            this.tb_down.Size = new System.Drawing.Size(100, 20);
            this.tb_down.TabIndex = 3;
            this.tb_down.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_down.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // tb_up
            // 
            this.tb_up.Location = new System.Drawing.Point(62, 49);
            this.tb_up.Name = "tb_up";
            this.tb_up.Size = new System.Drawing.Size(100, 20);
            this.tb_up.TabIndex = 0;
            this.tb_up.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_up.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // b_download
            // 
            this.b_download.Location = new System.Drawing.Point(383, 184);
            this.b_download.Name = "b_download";
            this.b_download.Size = new System.Drawing.Size(80, 23);
            this.b_download.TabIndex = 0;
            this.b_download.Text = "DOWNLOAD";
            this.b_download.UseVisualStyleBackColor = true;
            this.b_download.Click += new System.EventHandler(this.b_download_Click);
            // 
            // b_stop
            // 
            this.b_stop.Location = new System.Drawing.Point(468, 184);
            this.b_stop.Name = "b_stop";
            this.b_stop.Size = new System.Drawing.Size(47, 23);
            this.b_stop.TabIndex = 1;
            this.b_stop.Text = "STOP";
            this.b_stop.UseVisualStyleBackColor = true;
            this.b_stop.Click += new System.EventHandler(this.b_stop_Click);
            // 
            // m_Worker
            // 
            this.m_Worker.WorkerReportsProgress = true;
            this.m_Worker.WorkerSupportsCancellation = true;
            this.m_Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_Worker_DoWork);
            this.m_Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.m_Worker_ProgressChanged);
            this.m_Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_Worker_RunWorkerCompleted);
            // 
            // WMS_ServicesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(521, 537);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WMS_ServicesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Services";
            this.Load += new System.EventHandler(this.ServicesForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_services;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button b_download;
        private System.Windows.Forms.Button b_stop;
        private System.Windows.Forms.ListBox lb_capabilities;
        private System.Windows.Forms.TextBox tb_right;
        private System.Windows.Forms.TextBox tb_left;
        private System.Windows.Forms.TextBox tb_down;
        private System.Windows.Forms.TextBox tb_up;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TextBox tb_Height;
        private System.Windows.Forms.TextBox tb_Width;
        private System.Windows.Forms.TextBox tb_maxH;
        private System.Windows.Forms.TextBox tb_maxW;
        private System.Windows.Forms.ComboBox cb_format;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBarImage;
        private System.ComponentModel.BackgroundWorker m_Worker;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.RichTextBox rtb_abstract;
        private System.Windows.Forms.Label l_folder;
        private System.Windows.Forms.Button b_folder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label l_numImg;
        private System.Windows.Forms.ComboBox cb_epsg;
    }
}
