using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace PointCloudForm
{
    public partial class PointCloud_ImgForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UserControlImg userControlImg1;
        private NumericUpDown numericUpDown1;
        private TextBox textBox_xmouse;
        private TextBox textBox_ymouse;
        private Label labelpix;
        private Label labelline;
        private TextBox textBox_xtarget;
        private TextBox textBox_ytarget;
        private Label labeltarget;
        private Button buttonhelp;
        private Label labelzoom;
        private Button buttonOk;
        private Button buttonCanc;
        private RadioButton radioBut_target1;
        private RadioButton radioBut_target2;
        private Panel panel_target;
        private Panel panel_img;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_ImgForm));
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.textBox_xmouse = new System.Windows.Forms.TextBox();
            this.textBox_ymouse = new System.Windows.Forms.TextBox();
            this.labelpix = new System.Windows.Forms.Label();
            this.labelline = new System.Windows.Forms.Label();
            this.textBox_xtarget = new System.Windows.Forms.TextBox();
            this.textBox_ytarget = new System.Windows.Forms.TextBox();
            this.labeltarget = new System.Windows.Forms.Label();
            this.buttonhelp = new System.Windows.Forms.Button();
            this.labelzoom = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCanc = new System.Windows.Forms.Button();
            this.radioBut_target1 = new System.Windows.Forms.RadioButton();
            this.radioBut_target2 = new System.Windows.Forms.RadioButton();
            this.panel_target = new System.Windows.Forms.Panel();
            this.panel_img = new System.Windows.Forms.Panel();
            this.userControlImg1 = new PointCloudForm.UserControlImg();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.panel_target.SuspendLayout();
            this.panel_img.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Location = new System.Drawing.Point(61, 517);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(55, 20);
            this.numericUpDown1.TabIndex = 4;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // textBox_xmouse
            // 
            this.textBox_xmouse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_xmouse.Location = new System.Drawing.Point(172, 529);
            this.textBox_xmouse.Name = "textBox_xmouse";
            this.textBox_xmouse.ReadOnly = true;
            this.textBox_xmouse.Size = new System.Drawing.Size(71, 20);
            this.textBox_xmouse.TabIndex = 6;
            // 
            // textBox_ymouse
            // 
            this.textBox_ymouse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_ymouse.Location = new System.Drawing.Point(172, 502);
            this.textBox_ymouse.Name = "textBox_ymouse";
            this.textBox_ymouse.ReadOnly = true;
            this.textBox_ymouse.Size = new System.Drawing.Size(71, 20);
            this.textBox_ymouse.TabIndex = 7;
            // 
            // labelpix
            // 
            this.labelpix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelpix.AutoSize = true;
            this.labelpix.Location = new System.Drawing.Point(143, 529);
            this.labelpix.Name = "labelpix";
            this.labelpix.Size = new System.Drawing.Size(22, 13);
            this.labelpix.TabIndex = 8;
            this.labelpix.Text = "Col";
            // 
            // labelline
            // 
            this.labelline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelline.AutoSize = true;
            this.labelline.Location = new System.Drawing.Point(143, 502);
            this.labelline.Name = "labelline";
            this.labelline.Size = new System.Drawing.Size(29, 13);
            this.labelline.TabIndex = 9;
            this.labelline.Text = "Row";
            // 
            // textBox_xtarget
            // 
            this.textBox_xtarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_xtarget.Location = new System.Drawing.Point(302, 529);
            this.textBox_xtarget.Name = "textBox_xtarget";
            this.textBox_xtarget.ReadOnly = true;
            this.textBox_xtarget.Size = new System.Drawing.Size(71, 20);
            this.textBox_xtarget.TabIndex = 10;
            // 
            // textBox_ytarget
            // 
            this.textBox_ytarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_ytarget.Location = new System.Drawing.Point(302, 502);
            this.textBox_ytarget.Name = "textBox_ytarget";
            this.textBox_ytarget.ReadOnly = true;
            this.textBox_ytarget.Size = new System.Drawing.Size(71, 20);
            this.textBox_ytarget.TabIndex = 11;
            // 
            // labeltarget
            // 
            this.labeltarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labeltarget.AutoSize = true;
            this.labeltarget.Location = new System.Drawing.Point(255, 517);
            this.labeltarget.Name = "labeltarget";
            this.labeltarget.Size = new System.Drawing.Size(38, 13);
            this.labeltarget.TabIndex = 12;
            this.labeltarget.Text = "Target";
            // 
            // buttonhelp
            // 
            this.buttonhelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonhelp.Location = new System.Drawing.Point(752, 525);
            this.buttonhelp.Name = "buttonhelp";
            this.buttonhelp.Size = new System.Drawing.Size(62, 23);
            this.buttonhelp.TabIndex = 3;
            this.buttonhelp.Text = "?";
            this.buttonhelp.UseVisualStyleBackColor = true;
            this.buttonhelp.Click += new System.EventHandler(this.buttonhelp_Click);
            // 
            // labelzoom
            // 
            this.labelzoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelzoom.AutoSize = true;
            this.labelzoom.Location = new System.Drawing.Point(25, 521);
            this.labelzoom.Name = "labelzoom";
            this.labelzoom.Size = new System.Drawing.Size(34, 13);
            this.labelzoom.TabIndex = 15;
            this.labelzoom.Text = "Zoom";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(683, 525);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(62, 23);
            this.buttonOk.TabIndex = 16;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click_1);
            // 
            // buttonCanc
            // 
            this.buttonCanc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCanc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCanc.Location = new System.Drawing.Point(683, 498);
            this.buttonCanc.Name = "buttonCanc";
            this.buttonCanc.Size = new System.Drawing.Size(62, 23);
            this.buttonCanc.TabIndex = 17;
            this.buttonCanc.Text = "Annulla";
            this.buttonCanc.UseVisualStyleBackColor = true;
            this.buttonCanc.Click += new System.EventHandler(this.buttonCanc_Click_1);
            // 
            // radioBut_target1
            // 
            this.radioBut_target1.AutoSize = true;
            this.radioBut_target1.Location = new System.Drawing.Point(12, 6);
            this.radioBut_target1.Name = "radioBut_target1";
            this.radioBut_target1.Size = new System.Drawing.Size(58, 17);
            this.radioBut_target1.TabIndex = 18;
            this.radioBut_target1.TabStop = true;
            this.radioBut_target1.Text = "target1";
            this.radioBut_target1.UseVisualStyleBackColor = true;
            // 
            // radioBut_target2
            // 
            this.radioBut_target2.AutoSize = true;
            this.radioBut_target2.Location = new System.Drawing.Point(12, 29);
            this.radioBut_target2.Name = "radioBut_target2";
            this.radioBut_target2.Size = new System.Drawing.Size(58, 17);
            this.radioBut_target2.TabIndex = 19;
            this.radioBut_target2.TabStop = true;
            this.radioBut_target2.Text = "target2";
            this.radioBut_target2.UseVisualStyleBackColor = true;
            // 
            // panel_target
            // 
            this.panel_target.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_target.Controls.Add(this.radioBut_target1);
            this.panel_target.Controls.Add(this.radioBut_target2);
            this.panel_target.Location = new System.Drawing.Point(455, 499);
            this.panel_target.Name = "panel_target";
            this.panel_target.Size = new System.Drawing.Size(87, 52);
            this.panel_target.TabIndex = 20;
            // 
            // panel_img
            // 
            this.panel_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_img.Controls.Add(this.userControlImg1);
            this.panel_img.Location = new System.Drawing.Point(0, 0);
            this.panel_img.Name = "panel_img";
            this.panel_img.Size = new System.Drawing.Size(848, 483);
            this.panel_img.TabIndex = 21;
            // 
            // userControlImg1
            // 
            this.userControlImg1.AutoSize = true;
            this.userControlImg1.BackColor = System.Drawing.SystemColors.Control;
            this.userControlImg1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userControlImg1.DeleteDraw = false;
            this.userControlImg1.DrawPoint = false;
            this.userControlImg1.IsPickpoint = false;
            this.userControlImg1.Location = new System.Drawing.Point(0, 0);
            this.userControlImg1.MinimumSize = new System.Drawing.Size(300, 200);
            this.userControlImg1.Name = "userControlImg1";
            this.userControlImg1.Newline = true;
            this.userControlImg1.Pts = ((List<System.Drawing.Point>)(resources.GetObject("userControlImg1.Pts")));
            this.userControlImg1.ScalaDisegno = 1F;
            this.userControlImg1.Size = new System.Drawing.Size(848, 483);
            this.userControlImg1.TabIndex = 4;
            this.userControlImg1.XOriginImg = 0F;
            this.userControlImg1.XTarget = -1;
            this.userControlImg1.YOriginImg = 0F;
            this.userControlImg1.YTarget = -1;
            this.userControlImg1.Zfbmp = null;
            this.userControlImg1.EventLeftButtonClick += new PointCloudForm.UserControlImg.LeftButtonClick(this.userControlImg1_EventLeftButtonClick);
            this.userControlImg1.EventMouseImgWheel += new PointCloudForm.UserControlImg.MouseImgWheel(this.userControlImg1_EventMouseImgWheel);
            this.userControlImg1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userControlImg1_MouseDown);
            this.userControlImg1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.userControlImg1_MouseMove);
            this.userControlImg1.EventMouseMove += new PointCloudForm.UserControlImg.MouseMoveimg(this.userControlImg1_EventMouseMove);
            // 
            // PointCloud_ImgForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.CancelButton = this.buttonCanc;
            this.ClientSize = new System.Drawing.Size(848, 559);
            this.Controls.Add(this.panel_img);
            this.Controls.Add(this.panel_target);
            this.Controls.Add(this.buttonCanc);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelzoom);
            this.Controls.Add(this.buttonhelp);
            this.Controls.Add(this.labeltarget);
            this.Controls.Add(this.textBox_ytarget);
            this.Controls.Add(this.textBox_xtarget);
            this.Controls.Add(this.labelline);
            this.Controls.Add(this.labelpix);
            this.Controls.Add(this.textBox_ymouse);
            this.Controls.Add(this.textBox_xmouse);
            this.Controls.Add(this.numericUpDown1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointCloud_ImgForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Georeferenziazione Nuvola Punti";
            this.Load += new System.EventHandler(this.PointCloud_ImgForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.panel_target.ResumeLayout(false);
            this.panel_target.PerformLayout();
            this.panel_img.ResumeLayout(false);
            this.panel_img.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
