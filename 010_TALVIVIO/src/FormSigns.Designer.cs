namespace TALVIVIO
{
    partial class FormSigns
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSigns));
            this.sp1 = new System.Windows.Forms.SplitContainer();
            this.tvSign = new System.Windows.Forms.TreeView();
            this.imageListSign = new System.Windows.Forms.ImageList(this.components);
            this.b_help = new System.Windows.Forms.Button();
            this.gbV = new System.Windows.Forms.GroupBox();
            this.gbPreav = new System.Windows.Forms.GroupBox();
            this.tb_is = new System.Windows.Forms.TextBox();
            this.tb_ws = new System.Windows.Forms.TextBox();
            this.tb_hl = new System.Windows.Forms.TextBox();
            this.l_2sup = new System.Windows.Forms.Label();
            this.l_int2sup = new System.Windows.Forms.Label();
            this.l_hlib = new System.Windows.Forms.Label();
            this.l_dtmV = new System.Windows.Forms.Label();
            this.cb_layersV = new System.Windows.Forms.ComboBox();
            this.cb_supporti = new System.Windows.Forms.ComboBox();
            this.l_support = new System.Windows.Forms.Label();
            this.gbH = new System.Windows.Forms.GroupBox();
            this.cb_layersH = new System.Windows.Forms.ComboBox();
            this.l_dtm = new System.Windows.Forms.Label();
            this.b_cancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.sp1)).BeginInit();
            this.sp1.Panel1.SuspendLayout();
            this.sp1.Panel2.SuspendLayout();
            this.sp1.SuspendLayout();
            this.gbV.SuspendLayout();
            this.gbPreav.SuspendLayout();
            this.gbH.SuspendLayout();
            this.SuspendLayout();
            // 
            // sp1
            // 
            this.sp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sp1.IsSplitterFixed = true;
            this.sp1.Location = new System.Drawing.Point(0, 0);
            this.sp1.Name = "sp1";
            // 
            // sp1.Panel1
            // 
            this.sp1.Panel1.Controls.Add(this.tvSign);
            // 
            // sp1.Panel2
            // 
            this.sp1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sp1.Panel2.Controls.Add(this.b_help);
            this.sp1.Panel2.Controls.Add(this.gbV);
            this.sp1.Panel2.Controls.Add(this.gbH);
            this.sp1.Panel2.Controls.Add(this.b_cancel);
            this.sp1.Panel2.Controls.Add(this.button1);
            this.sp1.Size = new System.Drawing.Size(774, 441);
            this.sp1.SplitterDistance = 380;
            this.sp1.SplitterWidth = 1;
            this.sp1.TabIndex = 0;
            // 
            // tvSign
            // 
            this.tvSign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvSign.ImageIndex = 0;
            this.tvSign.ImageList = this.imageListSign;
            this.tvSign.Location = new System.Drawing.Point(0, 0);
            this.tvSign.Name = "tvSign";
            this.tvSign.SelectedImageIndex = 0;
            this.tvSign.Size = new System.Drawing.Size(380, 441);
            this.tvSign.TabIndex = 0;
            // 
            // imageListSign
            // 
            this.imageListSign.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSign.ImageStream")));
            this.imageListSign.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSign.Images.SetKeyName(0, "sign0.png");
            this.imageListSign.Images.SetKeyName(1, "signH.png");
            this.imageListSign.Images.SetKeyName(2, "signH_ISCR.png");
            this.imageListSign.Images.SetKeyName(3, "signH_SIMBOLI.png");
            this.imageListSign.Images.SetKeyName(4, "signH_ZEB.png");
            this.imageListSign.Images.SetKeyName(5, "signV.png");
            this.imageListSign.Images.SetKeyName(6, "signV_pre.png");
            this.imageListSign.Images.SetKeyName(7, "signV_div.png");
            this.imageListSign.Images.SetKeyName(8, "signV_obb.png");
            this.imageListSign.Images.SetKeyName(9, "signV_alb.png");
            this.imageListSign.Images.SetKeyName(10, "signV_util.png");
            this.imageListSign.Images.SetKeyName(11, "signV_ucors.png");
            this.imageListSign.Images.SetKeyName(12, "signV_vcors.png");
            this.imageListSign.Images.SetKeyName(13, "signV_temp.png");
            this.imageListSign.Images.SetKeyName(14, "signV_com.png");
            this.imageListSign.Images.SetKeyName(15, "signV_dir.png");
            this.imageListSign.Images.SetKeyName(16, "signV_ide.png");
            this.imageListSign.Images.SetKeyName(17, "signV_int.png");
            this.imageListSign.Images.SetKeyName(18, "signV_pav.png");
            // 
            // b_help
            // 
            this.b_help.Location = new System.Drawing.Point(354, 406);
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(34, 23);
            this.b_help.TabIndex = 5;
            this.b_help.Text = "?";
            this.b_help.UseVisualStyleBackColor = true;
            // 
            // gbV
            // 
            this.gbV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbV.Controls.Add(this.gbPreav);
            this.gbV.Controls.Add(this.l_dtmV);
            this.gbV.Controls.Add(this.cb_layersV);
            this.gbV.Controls.Add(this.cb_supporti);
            this.gbV.Controls.Add(this.l_support);
            this.gbV.Location = new System.Drawing.Point(14, 106);
            this.gbV.Name = "gbV";
            this.gbV.Size = new System.Drawing.Size(369, 270);
            this.gbV.TabIndex = 4;
            this.gbV.TabStop = false;
            this.gbV.Text = "Segnaletica VERTICALE";
            // 
            // gbPreav
            // 
            this.gbPreav.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPreav.Controls.Add(this.tb_is);
            this.gbPreav.Controls.Add(this.tb_ws);
            this.gbPreav.Controls.Add(this.tb_hl);
            this.gbPreav.Controls.Add(this.l_2sup);
            this.gbPreav.Controls.Add(this.l_int2sup);
            this.gbPreav.Controls.Add(this.l_hlib);
            this.gbPreav.Location = new System.Drawing.Point(12, 108);
            this.gbPreav.Name = "gbPreav";
            this.gbPreav.Size = new System.Drawing.Size(350, 143);
            this.gbPreav.TabIndex = 3;
            this.gbPreav.TabStop = false;
            this.gbPreav.Text = "Segnali di preavviso (componibili)";
            // 
            // tb_is
            // 
            this.tb_is.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_is.Location = new System.Drawing.Point(258, 105);
            this.tb_is.Name = "tb_is";
            this.tb_is.Size = new System.Drawing.Size(86, 20);
            this.tb_is.TabIndex = 1;
            // 
            // tb_ws
            // 
            this.tb_ws.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ws.Location = new System.Drawing.Point(258, 66);
            this.tb_ws.Name = "tb_ws";
            this.tb_ws.Size = new System.Drawing.Size(86, 20);
            this.tb_ws.TabIndex = 1;
            // 
            // tb_hl
            // 
            this.tb_hl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_hl.Location = new System.Drawing.Point(258, 26);
            this.tb_hl.Name = "tb_hl";
            this.tb_hl.Size = new System.Drawing.Size(86, 20);
            this.tb_hl.TabIndex = 1;
            // 
            // l_2sup
            // 
            this.l_2sup.AutoSize = true;
            this.l_2sup.Location = new System.Drawing.Point(6, 69);
            this.l_2sup.Name = "l_2sup";
            this.l_2sup.Size = new System.Drawing.Size(225, 13);
            this.l_2sup.TabIndex = 0;
            this.l_2sup.Text = "Uso di 2 supporti se larghezza segnale > di [m]";
            // 
            // l_int2sup
            // 
            this.l_int2sup.AutoSize = true;
            this.l_int2sup.Location = new System.Drawing.Point(6, 108);
            this.l_int2sup.Name = "l_int2sup";
            this.l_int2sup.Size = new System.Drawing.Size(216, 13);
            this.l_int2sup.TabIndex = 0;
            this.l_int2sup.Text = "Interasse supporti (nel caso di 2 supporti) [m]";
            // 
            // l_hlib
            // 
            this.l_hlib.AutoSize = true;
            this.l_hlib.Location = new System.Drawing.Point(6, 29);
            this.l_hlib.Name = "l_hlib";
            this.l_hlib.Size = new System.Drawing.Size(182, 13);
            this.l_hlib.TabIndex = 0;
            this.l_hlib.Text = "Altezza libera da terra dei supporti [m]";
            // 
            // l_dtmV
            // 
            this.l_dtmV.AutoSize = true;
            this.l_dtmV.Location = new System.Drawing.Point(9, 28);
            this.l_dtmV.Name = "l_dtmV";
            this.l_dtmV.Size = new System.Drawing.Size(122, 13);
            this.l_dtmV.TabIndex = 0;
            this.l_dtmV.Text = "Layer DTM di proiezione";
            // 
            // cb_layersV
            // 
            this.cb_layersV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_layersV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_layersV.DropDownWidth = 200;
            this.cb_layersV.FormattingEnabled = true;
            this.cb_layersV.Location = new System.Drawing.Point(175, 25);
            this.cb_layersV.Name = "cb_layersV";
            this.cb_layersV.Size = new System.Drawing.Size(188, 21);
            this.cb_layersV.TabIndex = 2;
            // 
            // cb_supporti
            // 
            this.cb_supporti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_supporti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_supporti.DropDownWidth = 250;
            this.cb_supporti.FormattingEnabled = true;
            this.cb_supporti.Location = new System.Drawing.Point(175, 61);
            this.cb_supporti.Name = "cb_supporti";
            this.cb_supporti.Size = new System.Drawing.Size(188, 21);
            this.cb_supporti.TabIndex = 2;
            // 
            // l_support
            // 
            this.l_support.AutoSize = true;
            this.l_support.Location = new System.Drawing.Point(9, 64);
            this.l_support.Name = "l_support";
            this.l_support.Size = new System.Drawing.Size(90, 13);
            this.l_support.TabIndex = 0;
            this.l_support.Text = "Supporto segnale";
            // 
            // gbH
            // 
            this.gbH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbH.Controls.Add(this.cb_layersH);
            this.gbH.Controls.Add(this.l_dtm);
            this.gbH.Location = new System.Drawing.Point(17, 22);
            this.gbH.Name = "gbH";
            this.gbH.Size = new System.Drawing.Size(367, 65);
            this.gbH.TabIndex = 3;
            this.gbH.TabStop = false;
            this.gbH.Text = "Segnaletica ORIZZONTALE";
            // 
            // cb_layersH
            // 
            this.cb_layersH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_layersH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_layersH.DropDownWidth = 200;
            this.cb_layersH.FormattingEnabled = true;
            this.cb_layersH.Location = new System.Drawing.Point(173, 28);
            this.cb_layersH.Name = "cb_layersH";
            this.cb_layersH.Size = new System.Drawing.Size(188, 21);
            this.cb_layersH.TabIndex = 2;
            // 
            // l_dtm
            // 
            this.l_dtm.AutoSize = true;
            this.l_dtm.Location = new System.Drawing.Point(6, 31);
            this.l_dtm.Name = "l_dtm";
            this.l_dtm.Size = new System.Drawing.Size(122, 13);
            this.l_dtm.TabIndex = 0;
            this.l_dtm.Text = "Layer DTM di proiezione";
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(293, 406);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(55, 23);
            this.b_cancel.TabIndex = 1;
            this.b_cancel.Text = "Annulla";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(232, 406);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(55, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FormSigns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 441);
            this.Controls.Add(this.sp1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(790, 480);
            this.Name = "FormSigns";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Segnaletica BIM";
            this.sp1.Panel1.ResumeLayout(false);
            this.sp1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sp1)).EndInit();
            this.sp1.ResumeLayout(false);
            this.gbV.ResumeLayout(false);
            this.gbV.PerformLayout();
            this.gbPreav.ResumeLayout(false);
            this.gbPreav.PerformLayout();
            this.gbH.ResumeLayout(false);
            this.gbH.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer sp1;
        private System.Windows.Forms.Button b_cancel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label l_dtm;
        private System.Windows.Forms.TreeView tvSign;
        private System.Windows.Forms.ImageList imageListSign;
        private System.Windows.Forms.ComboBox cb_layersH;
        private System.Windows.Forms.ComboBox cb_layersV;
        private System.Windows.Forms.Label l_dtmV;
        private System.Windows.Forms.Label l_support;
        private System.Windows.Forms.ComboBox cb_supporti;
        private System.Windows.Forms.GroupBox gbH;
        private System.Windows.Forms.GroupBox gbV;
        private System.Windows.Forms.GroupBox gbPreav;
        private System.Windows.Forms.Label l_2sup;
        private System.Windows.Forms.Label l_int2sup;
        private System.Windows.Forms.Label l_hlib;
        private System.Windows.Forms.TextBox tb_is;
        private System.Windows.Forms.TextBox tb_ws;
        private System.Windows.Forms.TextBox tb_hl;
        private System.Windows.Forms.Button b_help;
    }
}
