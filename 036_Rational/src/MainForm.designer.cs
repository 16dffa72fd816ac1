using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;


namespace Rational
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private Label label1;
        private TextBox tb_S;
        private Label l_cd;
        private TextBox tb_cd;
        private TextBox tb_i;
        private RadioButton rb_i;
        private RadioButton rb_cpp;
        private ComboBox cb_tc;
        private GroupBox gb_cpp;
        private TextBox tb_n;
        private TextBox tb_a;
        private Label label4;
        private Label label3;
        private GroupBox gb_tc;
        private Button b_info;
        private ComboBox cb_d;
        private ComboBox cb_M;
        private TextBox tb_Hm;
        private TextBox tb_im;
        private TextBox tb_ia;
        private TextBox tb_L;
        private Label l_d;
        private Label l_im;
        private Label l_M;
        private Label l_ia;
        private Label l_Hm;
        private Label l_l;
        private GroupBox groupBox3;
        private Label l_Q;
        private TextBox tb_ks;
        private Label l_ks;

        private CultureInfo ci = new CultureInfo("en-US");
        private GroupBox groupBox1;
        private Label label7;
        private TextBox tb_p10;
        private Label l_P10;
        private ComboBox cb_R;
        private Label label6;
        private Label label8;
        private TextBox tb_b;
        private Label l_b;
        private Label l_Qcx;
        private ComboBox cb_Tr;
        private ComboBox cb_zona;
        private Label l_CN;
        private TextBox tb_CN;
        private ToolTip toolTip = new ToolTip();
        private Button help_setra;
        private Button buttonSplit;
        private TextBox tb_PT;
        private TextBox tb_Pdieci;
        private TextBox tb_Rh;
        private Label l_PT;
        private Label l_Pdieci;
        private Label l_Rh;
        private RadioButton rbConc;
        private RadioButton rbLayer;
        private GroupBox gb_setra;
        private GroupBox groupBox2;
        private Label l_tc;
        private TextBox tb_CT;
        private Label labelCT;
        private GroupBox groupBox4;
        private Label l_Qsl;

        Calculate calc = new Calculate();

        /// <summary>
        /// Initializes the form for Q-SEM.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.label1 = new System.Windows.Forms.Label();
            this.tb_S = new System.Windows.Forms.TextBox();
            this.l_cd = new System.Windows.Forms.Label();
            this.tb_cd = new System.Windows.Forms.TextBox();
            this.tb_i = new System.Windows.Forms.TextBox();
            this.rb_i = new System.Windows.Forms.RadioButton();
            this.rb_cpp = new System.Windows.Forms.RadioButton();
            this.cb_tc = new System.Windows.Forms.ComboBox();
            this.gb_cpp = new System.Windows.Forms.GroupBox();
            this.tb_n = new System.Windows.Forms.TextBox();
            this.tb_a = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gb_tc = new System.Windows.Forms.GroupBox();
            this.gb_setra = new System.Windows.Forms.GroupBox();
            this.rbConc = new System.Windows.Forms.RadioButton();
            this.rbLayer = new System.Windows.Forms.RadioButton();
            this.tb_CT = new System.Windows.Forms.TextBox();
            this.tb_PT = new System.Windows.Forms.TextBox();
            this.tb_Pdieci = new System.Windows.Forms.TextBox();
            this.tb_Rh = new System.Windows.Forms.TextBox();
            this.labelCT = new System.Windows.Forms.Label();
            this.l_PT = new System.Windows.Forms.Label();
            this.l_Pdieci = new System.Windows.Forms.Label();
            this.l_Rh = new System.Windows.Forms.Label();
            this.b_info = new System.Windows.Forms.Button();
            this.cb_d = new System.Windows.Forms.ComboBox();
            this.cb_M = new System.Windows.Forms.ComboBox();
            this.tb_ks = new System.Windows.Forms.TextBox();
            this.tb_Hm = new System.Windows.Forms.TextBox();
            this.tb_CN = new System.Windows.Forms.TextBox();
            this.tb_im = new System.Windows.Forms.TextBox();
            this.tb_ia = new System.Windows.Forms.TextBox();
            this.tb_L = new System.Windows.Forms.TextBox();
            this.l_d = new System.Windows.Forms.Label();
            this.l_CN = new System.Windows.Forms.Label();
            this.l_im = new System.Windows.Forms.Label();
            this.l_M = new System.Windows.Forms.Label();
            this.l_ks = new System.Windows.Forms.Label();
            this.l_ia = new System.Windows.Forms.Label();
            this.l_Hm = new System.Windows.Forms.Label();
            this.l_l = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.l_Q = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.help_setra = new System.Windows.Forms.Button();
            this.cb_Tr = new System.Windows.Forms.ComboBox();
            this.cb_zona = new System.Windows.Forms.ComboBox();
            this.cb_R = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_b = new System.Windows.Forms.TextBox();
            this.tb_p10 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.l_b = new System.Windows.Forms.Label();
            this.l_Qcx = new System.Windows.Forms.Label();
            this.l_P10 = new System.Windows.Forms.Label();
            this.buttonSplit = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.l_tc = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.l_Qsl = new System.Windows.Forms.Label();
            this.gb_cpp.SuspendLayout();
            this.gb_tc.SuspendLayout();
            this.gb_setra.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Superficie [Kmq]";
            // 
            // tb_S
            // 
            this.tb_S.Location = new System.Drawing.Point(128, 12);
            this.tb_S.Name = "tb_S";
            this.tb_S.Size = new System.Drawing.Size(94, 20);
            this.tb_S.TabIndex = 0;
            this.tb_S.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_S.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_S.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // l_cd
            // 
            this.l_cd.AutoSize = true;
            this.l_cd.Location = new System.Drawing.Point(15, 44);
            this.l_cd.Name = "l_cd";
            this.l_cd.Size = new System.Drawing.Size(93, 13);
            this.l_cd.TabIndex = 0;
            this.l_cd.Text = "Cd ( C10 SETRA )";
            this.l_cd.DoubleClick += new System.EventHandler(this.l_cd_DoubleClick);
            // 
            // tb_cd
            // 
            this.tb_cd.Location = new System.Drawing.Point(128, 41);
            this.tb_cd.Name = "tb_cd";
            this.tb_cd.Size = new System.Drawing.Size(94, 20);
            this.tb_cd.TabIndex = 1;
            this.tb_cd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_cd.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_cd.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_i
            // 
            this.tb_i.Location = new System.Drawing.Point(134, 204);
            this.tb_i.Name = "tb_i";
            this.tb_i.Size = new System.Drawing.Size(94, 20);
            this.tb_i.TabIndex = 2;
            this.tb_i.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_i.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_i.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // rb_i
            // 
            this.rb_i.AutoSize = true;
            this.rb_i.Location = new System.Drawing.Point(18, 205);
            this.rb_i.Name = "rb_i";
            this.rb_i.Size = new System.Drawing.Size(110, 17);
            this.rb_i.TabIndex = 2;
            this.rb_i.TabStop = true;
            this.rb_i.Text = "Intensità [mm/ora]";
            this.rb_i.UseVisualStyleBackColor = true;
            this.rb_i.CheckedChanged += new System.EventHandler(this.rb_i_CheckedChanged);
            // 
            // rb_cpp
            // 
            this.rb_cpp.AutoSize = true;
            this.rb_cpp.Location = new System.Drawing.Point(7, -1);
            this.rb_cpp.Name = "rb_cpp";
            this.rb_cpp.Size = new System.Drawing.Size(46, 17);
            this.rb_cpp.TabIndex = 3;
            this.rb_cpp.TabStop = true;
            this.rb_cpp.Text = "CPP";
            this.rb_cpp.UseVisualStyleBackColor = true;
            this.rb_cpp.CheckedChanged += new System.EventHandler(this.rb_cpp_CheckedChanged);
            // 
            // cb_tc
            // 
            this.cb_tc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tc.FormattingEnabled = true;
            this.cb_tc.Location = new System.Drawing.Point(9, 22);
            this.cb_tc.Name = "cb_tc";
            this.cb_tc.Size = new System.Drawing.Size(322, 21);
            this.cb_tc.TabIndex = 0;
            this.cb_tc.SelectedIndexChanged += new System.EventHandler(this.cb_tc_SelectedIndexChanged);
            // 
            // gb_cpp
            // 
            this.gb_cpp.Controls.Add(this.tb_n);
            this.gb_cpp.Controls.Add(this.tb_a);
            this.gb_cpp.Controls.Add(this.label4);
            this.gb_cpp.Controls.Add(this.label3);
            this.gb_cpp.Controls.Add(this.rb_cpp);
            this.gb_cpp.Location = new System.Drawing.Point(16, 82);
            this.gb_cpp.Name = "gb_cpp";
            this.gb_cpp.Size = new System.Drawing.Size(213, 90);
            this.gb_cpp.TabIndex = 4;
            this.gb_cpp.TabStop = false;
            // 
            // tb_n
            // 
            this.tb_n.Location = new System.Drawing.Point(113, 54);
            this.tb_n.Name = "tb_n";
            this.tb_n.Size = new System.Drawing.Size(94, 20);
            this.tb_n.TabIndex = 1;
            this.tb_n.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_n.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_n.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_a
            // 
            this.tb_a.Location = new System.Drawing.Point(113, 19);
            this.tb_a.Name = "tb_a";
            this.tb_a.Size = new System.Drawing.Size(94, 20);
            this.tb_a.TabIndex = 0;
            this.tb_a.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_a.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_a.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "n";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "a [mm/ora^n]";
            // 
            // gb_tc
            // 
            this.gb_tc.Controls.Add(this.b_info);
            this.gb_tc.Controls.Add(this.cb_tc);
            this.gb_tc.Controls.Add(this.cb_d);
            this.gb_tc.Controls.Add(this.cb_M);
            this.gb_tc.Controls.Add(this.tb_ks);
            this.gb_tc.Controls.Add(this.tb_Hm);
            this.gb_tc.Controls.Add(this.tb_CN);
            this.gb_tc.Controls.Add(this.tb_im);
            this.gb_tc.Controls.Add(this.tb_ia);
            this.gb_tc.Controls.Add(this.tb_L);
            this.gb_tc.Controls.Add(this.l_d);
            this.gb_tc.Controls.Add(this.l_CN);
            this.gb_tc.Controls.Add(this.l_im);
            this.gb_tc.Controls.Add(this.l_M);
            this.gb_tc.Controls.Add(this.l_ks);
            this.gb_tc.Controls.Add(this.l_ia);
            this.gb_tc.Controls.Add(this.l_Hm);
            this.gb_tc.Controls.Add(this.l_l);
            this.gb_tc.Location = new System.Drawing.Point(248, 5);
            this.gb_tc.Name = "gb_tc";
            this.gb_tc.Size = new System.Drawing.Size(393, 167);
            this.gb_tc.TabIndex = 5;
            this.gb_tc.TabStop = false;
            this.gb_tc.Text = "Calcolo tempo di corrivazione";
            // 
            // gb_setra
            // 
            this.gb_setra.Controls.Add(this.rbConc);
            this.gb_setra.Controls.Add(this.rbLayer);
            this.gb_setra.Controls.Add(this.tb_CT);
            this.gb_setra.Controls.Add(this.tb_PT);
            this.gb_setra.Controls.Add(this.tb_Pdieci);
            this.gb_setra.Controls.Add(this.tb_Rh);
            this.gb_setra.Controls.Add(this.labelCT);
            this.gb_setra.Controls.Add(this.l_PT);
            this.gb_setra.Controls.Add(this.l_Pdieci);
            this.gb_setra.Controls.Add(this.l_Rh);
            this.gb_setra.Location = new System.Drawing.Point(248, 174);
            this.gb_setra.Name = "gb_setra";
            this.gb_setra.Size = new System.Drawing.Size(393, 78);
            this.gb_setra.TabIndex = 12;
            this.gb_setra.TabStop = false;
            this.gb_setra.Text = "Setra";
            // 
            // rbConc
            // 
            this.rbConc.AutoSize = true;
            this.rbConc.Location = new System.Drawing.Point(126, 49);
            this.rbConc.Name = "rbConc";
            this.rbConc.Size = new System.Drawing.Size(107, 17);
            this.rbConc.TabIndex = 4;
            this.rbConc.TabStop = true;
            this.rbConc.Text = "Defl. concentrato";
            this.rbConc.UseVisualStyleBackColor = true;
            this.rbConc.CheckedChanged += new System.EventHandler(this.rbConc_CheckedChanged);
            // 
            // rbLayer
            // 
            this.rbLayer.AutoSize = true;
            this.rbLayer.Location = new System.Drawing.Point(6, 49);
            this.rbLayer.Name = "rbLayer";
            this.rbLayer.Size = new System.Drawing.Size(109, 17);
            this.rbLayer.TabIndex = 3;
            this.rbLayer.TabStop = true;
            this.rbLayer.Text = "Scorr. superficiale";
            this.rbLayer.UseVisualStyleBackColor = true;
            this.rbLayer.CheckedChanged += new System.EventHandler(this.rbLayer_CheckedChanged);
            // 
            // tb_CT
            // 
            this.tb_CT.Location = new System.Drawing.Point(307, 46);
            this.tb_CT.Name = "tb_CT";
            this.tb_CT.ReadOnly = true;
            this.tb_CT.Size = new System.Drawing.Size(67, 20);
            this.tb_CT.TabIndex = 5;
            this.tb_CT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_CT.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_CT.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_PT
            // 
            this.tb_PT.Location = new System.Drawing.Point(307, 19);
            this.tb_PT.Name = "tb_PT";
            this.tb_PT.Size = new System.Drawing.Size(67, 20);
            this.tb_PT.TabIndex = 2;
            this.tb_PT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_PT.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_PT.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_Pdieci
            // 
            this.tb_Pdieci.Location = new System.Drawing.Point(178, 19);
            this.tb_Pdieci.Name = "tb_Pdieci";
            this.tb_Pdieci.Size = new System.Drawing.Size(67, 20);
            this.tb_Pdieci.TabIndex = 1;
            this.tb_Pdieci.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_Pdieci.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_Pdieci.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_Rh
            // 
            this.tb_Rh.Location = new System.Drawing.Point(47, 19);
            this.tb_Rh.Name = "tb_Rh";
            this.tb_Rh.Size = new System.Drawing.Size(67, 20);
            this.tb_Rh.TabIndex = 0;
            this.tb_Rh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_Rh.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_Rh.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // labelCT
            // 
            this.labelCT.AutoSize = true;
            this.labelCT.Location = new System.Drawing.Point(261, 49);
            this.labelCT.Name = "labelCT";
            this.labelCT.Size = new System.Drawing.Size(21, 13);
            this.labelCT.TabIndex = 0;
            this.labelCT.Text = "CT";
            // 
            // l_PT
            // 
            this.l_PT.AutoSize = true;
            this.l_PT.Location = new System.Drawing.Point(251, 22);
            this.l_PT.Name = "l_PT";
            this.l_PT.Size = new System.Drawing.Size(52, 13);
            this.l_PT.TabIndex = 0;
            this.l_PT.Text = "P(T) [mm]";
            // 
            // l_Pdieci
            // 
            this.l_Pdieci.AutoSize = true;
            this.l_Pdieci.Location = new System.Drawing.Point(123, 22);
            this.l_Pdieci.Name = "l_Pdieci";
            this.l_Pdieci.Size = new System.Drawing.Size(51, 13);
            this.l_Pdieci.TabIndex = 0;
            this.l_Pdieci.Text = "P10 [mm]";
            // 
            // l_Rh
            // 
            this.l_Rh.AutoSize = true;
            this.l_Rh.Location = new System.Drawing.Point(5, 22);
            this.l_Rh.Name = "l_Rh";
            this.l_Rh.Size = new System.Drawing.Size(38, 13);
            this.l_Rh.TabIndex = 0;
            this.l_Rh.Text = "Rh [m]";
            // 
            // b_info
            // 
            this.b_info.Image = Rational.Properties.Resources.info_icon;
            this.b_info.Location = new System.Drawing.Point(337, 10);
            this.b_info.Name = "b_info";
            this.b_info.Size = new System.Drawing.Size(41, 40);
            this.b_info.TabIndex = 1;
            this.b_info.UseVisualStyleBackColor = true;
            this.b_info.Click += new System.EventHandler(this.b_info_Click);
            // 
            // cb_d
            // 
            this.cb_d.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_d.FormattingEnabled = true;
            this.cb_d.Location = new System.Drawing.Point(228, 134);
            this.cb_d.Name = "cb_d";
            this.cb_d.Size = new System.Drawing.Size(148, 21);
            this.cb_d.TabIndex = 9;
            this.cb_d.SelectedIndexChanged += new System.EventHandler(this.cb_d_SelectedIndexChanged);
            // 
            // cb_M
            // 
            this.cb_M.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_M.FormattingEnabled = true;
            this.cb_M.Location = new System.Drawing.Point(50, 134);
            this.cb_M.Name = "cb_M";
            this.cb_M.Size = new System.Drawing.Size(148, 21);
            this.cb_M.TabIndex = 8;
            this.cb_M.SelectedIndexChanged += new System.EventHandler(this.cb_M_SelectedIndexChanged);
            // 
            // tb_ks
            // 
            this.tb_ks.Location = new System.Drawing.Point(212, 95);
            this.tb_ks.Name = "tb_ks";
            this.tb_ks.Size = new System.Drawing.Size(36, 20);
            this.tb_ks.TabIndex = 6;
            this.tb_ks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_ks.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_ks.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_Hm
            // 
            this.tb_Hm.Location = new System.Drawing.Point(50, 95);
            this.tb_Hm.Name = "tb_Hm";
            this.tb_Hm.Size = new System.Drawing.Size(67, 20);
            this.tb_Hm.TabIndex = 5;
            this.tb_Hm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_Hm.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_Hm.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_CN
            // 
            this.tb_CN.Location = new System.Drawing.Point(290, 95);
            this.tb_CN.Name = "tb_CN";
            this.tb_CN.Size = new System.Drawing.Size(88, 20);
            this.tb_CN.TabIndex = 7;
            this.tb_CN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_CN.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_CN.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_im
            // 
            this.tb_im.Location = new System.Drawing.Point(290, 55);
            this.tb_im.Name = "tb_im";
            this.tb_im.Size = new System.Drawing.Size(88, 20);
            this.tb_im.TabIndex = 4;
            this.tb_im.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_im.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_im.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_ia
            // 
            this.tb_ia.Location = new System.Drawing.Point(158, 55);
            this.tb_ia.Name = "tb_ia";
            this.tb_ia.Size = new System.Drawing.Size(90, 20);
            this.tb_ia.TabIndex = 3;
            this.tb_ia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_ia.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_ia.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // tb_L
            // 
            this.tb_L.Location = new System.Drawing.Point(50, 55);
            this.tb_L.Name = "tb_L";
            this.tb_L.Size = new System.Drawing.Size(67, 20);
            this.tb_L.TabIndex = 2;
            this.tb_L.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_L.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_L.Validated += new System.EventHandler(this.calcolaTC);
            // 
            // l_d
            // 
            this.l_d.AutoSize = true;
            this.l_d.Location = new System.Drawing.Point(209, 137);
            this.l_d.Name = "l_d";
            this.l_d.Size = new System.Drawing.Size(13, 13);
            this.l_d.TabIndex = 0;
            this.l_d.Text = "d";
            // 
            // l_CN
            // 
            this.l_CN.AutoSize = true;
            this.l_CN.Location = new System.Drawing.Point(262, 98);
            this.l_CN.Name = "l_CN";
            this.l_CN.Size = new System.Drawing.Size(22, 13);
            this.l_CN.TabIndex = 0;
            this.l_CN.Text = "CN";
            // 
            // l_im
            // 
            this.l_im.AutoSize = true;
            this.l_im.Location = new System.Drawing.Point(267, 58);
            this.l_im.Name = "l_im";
            this.l_im.Size = new System.Drawing.Size(17, 13);
            this.l_im.TabIndex = 0;
            this.l_im.Text = "im";
            // 
            // l_M
            // 
            this.l_M.AutoSize = true;
            this.l_M.Location = new System.Drawing.Point(14, 137);
            this.l_M.Name = "l_M";
            this.l_M.Size = new System.Drawing.Size(16, 13);
            this.l_M.TabIndex = 0;
            this.l_M.Text = "M";
            // 
            // l_ks
            // 
            this.l_ks.AutoSize = true;
            this.l_ks.Location = new System.Drawing.Point(137, 98);
            this.l_ks.Name = "l_ks";
            this.l_ks.Size = new System.Drawing.Size(69, 13);
            this.l_ks.TabIndex = 0;
            this.l_ks.Text = "Ks [m^1/3/s]";
            // 
            // l_ia
            // 
            this.l_ia.AutoSize = true;
            this.l_ia.Location = new System.Drawing.Point(137, 58);
            this.l_ia.Name = "l_ia";
            this.l_ia.Size = new System.Drawing.Size(15, 13);
            this.l_ia.TabIndex = 0;
            this.l_ia.Text = "ia";
            // 
            // l_Hm
            // 
            this.l_Hm.AutoSize = true;
            this.l_Hm.Location = new System.Drawing.Point(6, 98);
            this.l_Hm.Name = "l_Hm";
            this.l_Hm.Size = new System.Drawing.Size(40, 13);
            this.l_Hm.TabIndex = 0;
            this.l_Hm.Text = "Hm [m]";
            // 
            // l_l
            // 
            this.l_l.AutoSize = true;
            this.l_l.Location = new System.Drawing.Point(6, 58);
            this.l_l.Name = "l_l";
            this.l_l.Size = new System.Drawing.Size(36, 13);
            this.l_l.TabIndex = 0;
            this.l_l.Text = "L [km]";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.l_Q);
            this.groupBox3.Location = new System.Drawing.Point(235, 256);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(199, 75);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Q Metodo Razionale [mc/s]";
            // 
            // l_Q
            // 
            this.l_Q.BackColor = System.Drawing.Color.LemonChiffon;
            this.l_Q.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.l_Q.Font = new System.Drawing.Font("Modern No. 20", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Q.ForeColor = System.Drawing.Color.Red;
            this.l_Q.Location = new System.Drawing.Point(7, 18);
            this.l_Q.Name = "l_Q";
            this.l_Q.Size = new System.Drawing.Size(184, 45);
            this.l_Q.TabIndex = 0;
            this.l_Q.Text = "Q = 0.000 mc/s";
            this.l_Q.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.help_setra);
            this.groupBox1.Controls.Add(this.cb_Tr);
            this.groupBox1.Controls.Add(this.cb_zona);
            this.groupBox1.Controls.Add(this.cb_R);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tb_b);
            this.groupBox1.Controls.Add(this.tb_p10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.l_b);
            this.groupBox1.Controls.Add(this.l_Qcx);
            this.groupBox1.Controls.Add(this.l_P10);
            this.groupBox1.Location = new System.Drawing.Point(16, 365);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(625, 112);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Formula di Transizione e Crupedix (SETRA)";
            // 
            // help_setra
            // 
            this.help_setra.Image = Rational.Properties.Resources.info_icon;
            this.help_setra.Location = new System.Drawing.Point(374, 17);
            this.help_setra.Name = "help_setra";
            this.help_setra.Size = new System.Drawing.Size(32, 32);
            this.help_setra.TabIndex = 6;
            this.help_setra.UseVisualStyleBackColor = true;
            this.help_setra.Click += new System.EventHandler(this.help_setra_Click);
            // 
            // cb_Tr
            // 
            this.cb_Tr.FormattingEnabled = true;
            this.cb_Tr.Location = new System.Drawing.Point(78, 75);
            this.cb_Tr.Name = "cb_Tr";
            this.cb_Tr.Size = new System.Drawing.Size(100, 21);
            this.cb_Tr.TabIndex = 10;
            this.cb_Tr.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleCBValidating);
            this.cb_Tr.Validated += new System.EventHandler(this.CalculateQcxTransition);
            // 
            // cb_zona
            // 
            this.cb_zona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_zona.FormattingEnabled = true;
            this.cb_zona.Location = new System.Drawing.Point(508, 27);
            this.cb_zona.Name = "cb_zona";
            this.cb_zona.Size = new System.Drawing.Size(100, 21);
            this.cb_zona.TabIndex = 12;
            this.cb_zona.SelectedIndexChanged += new System.EventHandler(this.CalculateQcxTransition);
            this.cb_zona.Validated += new System.EventHandler(this.CalculateQcxTransition);
            // 
            // cb_R
            // 
            this.cb_R.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_R.FormattingEnabled = true;
            this.cb_R.Location = new System.Drawing.Point(219, 75);
            this.cb_R.Name = "cb_R";
            this.cb_R.Size = new System.Drawing.Size(187, 21);
            this.cb_R.TabIndex = 11;
            this.cb_R.SelectedIndexChanged += new System.EventHandler(this.CalculateQcxTransition);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Tr (anni)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(441, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Zona";
            // 
            // tb_b
            // 
            this.tb_b.Location = new System.Drawing.Point(268, 28);
            this.tb_b.Name = "tb_b";
            this.tb_b.Size = new System.Drawing.Size(100, 20);
            this.tb_b.TabIndex = 9;
            this.tb_b.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_b.Validated += new System.EventHandler(this.CalculateQcxTransition);
            // 
            // tb_p10
            // 
            this.tb_p10.Location = new System.Drawing.Point(78, 27);
            this.tb_p10.Name = "tb_p10";
            this.tb_p10.Size = new System.Drawing.Size(100, 20);
            this.tb_p10.TabIndex = 9;
            this.tb_p10.Validating += new System.ComponentModel.CancelEventHandler(this.DoubleValidating);
            this.tb_p10.Validated += new System.EventHandler(this.CalculateQcxTransition);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(189, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "R";
            // 
            // l_b
            // 
            this.l_b.AutoSize = true;
            this.l_b.Location = new System.Drawing.Point(196, 31);
            this.l_b.Name = "l_b";
            this.l_b.Size = new System.Drawing.Size(64, 13);
            this.l_b.TabIndex = 4;
            this.l_b.Text = "Q100 / Q10";
            // 
            // l_Qcx
            // 
            this.l_Qcx.BackColor = System.Drawing.Color.LemonChiffon;
            this.l_Qcx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.l_Qcx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Qcx.ForeColor = System.Drawing.Color.Blue;
            this.l_Qcx.Location = new System.Drawing.Point(435, 58);
            this.l_Qcx.Name = "l_Qcx";
            this.l_Qcx.Size = new System.Drawing.Size(173, 47);
            this.l_Qcx.TabIndex = 6;
            this.l_Qcx.Text = "Q - mc/s";
            this.l_Qcx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_P10
            // 
            this.l_P10.AutoSize = true;
            this.l_P10.Location = new System.Drawing.Point(13, 30);
            this.l_P10.Name = "l_P10";
            this.l_P10.Size = new System.Drawing.Size(51, 13);
            this.l_P10.TabIndex = 4;
            this.l_P10.Text = "P10 [mm]";
            // 
            // buttonSplit
            // 
            this.buttonSplit.Location = new System.Drawing.Point(16, 336);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new System.Drawing.Size(625, 23);
            this.buttonSplit.TabIndex = 8;
            this.buttonSplit.Text = "v";
            this.buttonSplit.UseVisualStyleBackColor = true;
            this.buttonSplit.Click += new System.EventHandler(this.buttonSplit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.l_tc);
            this.groupBox2.Location = new System.Drawing.Point(15, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(213, 74);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tempo di corrivazione [ore]";
            // 
            // l_tc
            // 
            this.l_tc.BackColor = System.Drawing.Color.LemonChiffon;
            this.l_tc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.l_tc.Font = new System.Drawing.Font("Modern No. 20", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_tc.ForeColor = System.Drawing.Color.Blue;
            this.l_tc.Location = new System.Drawing.Point(9, 18);
            this.l_tc.Name = "l_tc";
            this.l_tc.Size = new System.Drawing.Size(196, 45);
            this.l_tc.TabIndex = 1;
            this.l_tc.Text = "Tc = 0.0 h";
            this.l_tc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.l_Qsl);
            this.groupBox4.Location = new System.Drawing.Point(442, 256);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(199, 75);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Q Metodo Serbatoio Lineare [mc/s]";
            // 
            // l_Qsl
            // 
            this.l_Qsl.BackColor = System.Drawing.Color.LemonChiffon;
            this.l_Qsl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.l_Qsl.Font = new System.Drawing.Font("Modern No. 20", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Qsl.ForeColor = System.Drawing.Color.Red;
            this.l_Qsl.Location = new System.Drawing.Point(7, 18);
            this.l_Qsl.Name = "l_Qsl";
            this.l_Qsl.Size = new System.Drawing.Size(184, 45);
            this.l_Qsl.TabIndex = 0;
            this.l_Qsl.Text = "Q = 0.000 mc/s";
            this.l_Qsl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 362);
            this.Controls.Add(this.gb_setra);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSplit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gb_tc);
            this.Controls.Add(this.tb_S);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.l_cd);
            this.Controls.Add(this.tb_cd);
            this.Controls.Add(this.rb_i);
            this.Controls.Add(this.tb_i);
            this.Controls.Add(this.gb_cpp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Q-SEM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.gb_cpp.ResumeLayout(false);
            this.gb_cpp.PerformLayout();
            this.gb_tc.ResumeLayout(false);
            this.gb_tc.PerformLayout();
            this.gb_setra.ResumeLayout(false);
            this.gb_setra.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
