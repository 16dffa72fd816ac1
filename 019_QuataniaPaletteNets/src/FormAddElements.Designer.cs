using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    partial class FormAddElements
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

        #region Codice generato da Progettazione Windows Form

        private Panel container;
        private SplitContainer sc_up;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.container = new System.Windows.Forms.Panel();
            this.sc_up = new System.Windows.Forms.SplitContainer();
            this.sc_junc = new System.Windows.Forms.SplitContainer();
            this.gb_IN = new System.Windows.Forms.GroupBox();
            this.cb_tipoIN = new System.Windows.Forms.ComboBox();
            this.b_prop_IN = new System.Windows.Forms.Button();
            this.cb_blocco_IN = new System.Windows.Forms.ComboBox();
            this.tb_H_IN = new System.Windows.Forms.TextBox();
            this.tb_Q_IN = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_nome_IN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.l_Q_IN = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gb_OUT = new System.Windows.Forms.GroupBox();
            this.cb_tipoOUT = new System.Windows.Forms.ComboBox();
            this.b_prop_OUT = new System.Windows.Forms.Button();
            this.cb_blocco_OUT = new System.Windows.Forms.ComboBox();
            this.tb_H_OUT = new System.Windows.Forms.TextBox();
            this.tb_nome_OUT = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_Q_OUT = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.l_Q_OUT = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.sc_down = new System.Windows.Forms.SplitContainer();
            this.gb_LINK = new System.Windows.Forms.GroupBox();
            this.b_prop_LINK = new System.Windows.Forms.Button();
            this.cb_tipolinea = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_offset_OUT = new System.Windows.Forms.TextBox();
            this.tb_offset_IN = new System.Windows.Forms.TextBox();
            this.tb_lung = new System.Windows.Forms.TextBox();
            this.sc_buttons = new System.Windows.Forms.SplitContainer();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.sc_up)).BeginInit();
            this.sc_up.Panel1.SuspendLayout();
            this.sc_up.Panel2.SuspendLayout();
            this.sc_up.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_junc)).BeginInit();
            this.sc_junc.Panel1.SuspendLayout();
            this.sc_junc.Panel2.SuspendLayout();
            this.sc_junc.SuspendLayout();
            this.gb_IN.SuspendLayout();
            this.gb_OUT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_down)).BeginInit();
            this.sc_down.Panel1.SuspendLayout();
            this.sc_down.Panel2.SuspendLayout();
            this.sc_down.SuspendLayout();
            this.gb_LINK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_buttons)).BeginInit();
            this.sc_buttons.Panel1.SuspendLayout();
            this.sc_buttons.Panel2.SuspendLayout();
            this.sc_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // container
            // 
            this.container.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.container.Location = new System.Drawing.Point(0, 0);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(200, 100);
            this.container.TabIndex = 0;
            // 
            // sc_up
            // 
            this.sc_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_up.IsSplitterFixed = true;
            this.sc_up.Location = new System.Drawing.Point(0, 0);
            this.sc_up.Name = "sc_up";
            this.sc_up.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sc_up.Panel1
            // 
            this.sc_up.Panel1.Controls.Add(this.sc_junc);
            this.sc_up.Panel1MinSize = 165;
            // 
            // sc_up.Panel2
            // 
            this.sc_up.Panel2.Controls.Add(this.sc_down);
            this.sc_up.Size = new System.Drawing.Size(335, 335);
            this.sc_up.SplitterDistance = 165;
            this.sc_up.SplitterWidth = 1;
            this.sc_up.TabIndex = 0;
            // 
            // sc_junc
            // 
            this.sc_junc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_junc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_junc.IsSplitterFixed = true;
            this.sc_junc.Location = new System.Drawing.Point(0, 0);
            this.sc_junc.Name = "sc_junc";
            // 
            // sc_junc.Panel1
            // 
            this.sc_junc.Panel1.Controls.Add(this.gb_IN);
            this.sc_junc.Panel1MinSize = 168;
            // 
            // sc_junc.Panel2
            // 
            this.sc_junc.Panel2.Controls.Add(this.gb_OUT);
            this.sc_junc.Size = new System.Drawing.Size(335, 165);
            this.sc_junc.SplitterDistance = 168;
            this.sc_junc.SplitterWidth = 1;
            this.sc_junc.TabIndex = 0;
            // 
            // gb_IN
            // 
            this.gb_IN.Controls.Add(this.cb_tipoIN);
            this.gb_IN.Controls.Add(this.b_prop_IN);
            this.gb_IN.Controls.Add(this.cb_blocco_IN);
            this.gb_IN.Controls.Add(this.tb_H_IN);
            this.gb_IN.Controls.Add(this.tb_Q_IN);
            this.gb_IN.Controls.Add(this.label2);
            this.gb_IN.Controls.Add(this.label7);
            this.gb_IN.Controls.Add(this.tb_nome_IN);
            this.gb_IN.Controls.Add(this.label3);
            this.gb_IN.Controls.Add(this.l_Q_IN);
            this.gb_IN.Controls.Add(this.label1);
            this.gb_IN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_IN.Location = new System.Drawing.Point(0, 0);
            this.gb_IN.Name = "gb_IN";
            this.gb_IN.Size = new System.Drawing.Size(168, 165);
            this.gb_IN.TabIndex = 0;
            this.gb_IN.TabStop = false;
            this.gb_IN.Text = "NODO IN";
            // 
            // cb_tipoIN
            // 
            this.cb_tipoIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_tipoIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipoIN.FormattingEnabled = true;
            this.cb_tipoIN.Location = new System.Drawing.Point(54, 133);
            this.cb_tipoIN.Name = "cb_tipoIN";
            this.cb_tipoIN.Size = new System.Drawing.Size(74, 21);
            this.cb_tipoIN.TabIndex = 5;
            // 
            // b_prop_IN
            // 
            this.b_prop_IN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_prop_IN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_prop_IN.Image = global::Quatania.PaletteNets.Properties.Resources.properties20;
            this.b_prop_IN.Location = new System.Drawing.Point(134, 131);
            this.b_prop_IN.Name = "b_prop_IN";
            this.b_prop_IN.Size = new System.Drawing.Size(25, 25);
            this.b_prop_IN.TabIndex = 4;
            this.b_prop_IN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_prop_IN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_prop_IN.UseVisualStyleBackColor = true;
            // 
            // cb_blocco_IN
            // 
            this.cb_blocco_IN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_blocco_IN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_blocco_IN.FormattingEnabled = true;
            this.cb_blocco_IN.Location = new System.Drawing.Point(54, 104);
            this.cb_blocco_IN.Name = "cb_blocco_IN";
            this.cb_blocco_IN.Size = new System.Drawing.Size(105, 21);
            this.cb_blocco_IN.TabIndex = 3;
            // 
            // tb_H_IN
            // 
            this.tb_H_IN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_H_IN.Location = new System.Drawing.Point(54, 78);
            this.tb_H_IN.Name = "tb_H_IN";
            this.tb_H_IN.Size = new System.Drawing.Size(105, 20);
            this.tb_H_IN.TabIndex = 2;
            this.tb_H_IN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_Q_IN
            // 
            this.tb_Q_IN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Q_IN.Location = new System.Drawing.Point(54, 52);
            this.tb_Q_IN.Name = "tb_Q_IN";
            this.tb_Q_IN.Size = new System.Drawing.Size(105, 20);
            this.tb_Q_IN.TabIndex = 1;
            this.tb_Q_IN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Tipo";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Blocco";
            // 
            // tb_nome_IN
            // 
            this.tb_nome_IN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_nome_IN.Location = new System.Drawing.Point(54, 25);
            this.tb_nome_IN.Name = "tb_nome_IN";
            this.tb_nome_IN.Size = new System.Drawing.Size(105, 20);
            this.tb_nome_IN.TabIndex = 0;
            this.tb_nome_IN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "H [m]";
            // 
            // l_Q_IN
            // 
            this.l_Q_IN.AutoSize = true;
            this.l_Q_IN.Location = new System.Drawing.Point(8, 55);
            this.l_Q_IN.Name = "l_Q_IN";
            this.l_Q_IN.Size = new System.Drawing.Size(18, 13);
            this.l_Q_IN.TabIndex = 0;
            this.l_Q_IN.Text = "Qt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nome";
            // 
            // gb_OUT
            // 
            this.gb_OUT.Controls.Add(this.cb_tipoOUT);
            this.gb_OUT.Controls.Add(this.b_prop_OUT);
            this.gb_OUT.Controls.Add(this.cb_blocco_OUT);
            this.gb_OUT.Controls.Add(this.tb_H_OUT);
            this.gb_OUT.Controls.Add(this.tb_nome_OUT);
            this.gb_OUT.Controls.Add(this.label5);
            this.gb_OUT.Controls.Add(this.tb_Q_OUT);
            this.gb_OUT.Controls.Add(this.label4);
            this.gb_OUT.Controls.Add(this.l_Q_OUT);
            this.gb_OUT.Controls.Add(this.label8);
            this.gb_OUT.Controls.Add(this.label6);
            this.gb_OUT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_OUT.Location = new System.Drawing.Point(0, 0);
            this.gb_OUT.Name = "gb_OUT";
            this.gb_OUT.Size = new System.Drawing.Size(166, 165);
            this.gb_OUT.TabIndex = 0;
            this.gb_OUT.TabStop = false;
            this.gb_OUT.Text = "NODO OUT";
            // 
            // cb_tipoOUT
            // 
            this.cb_tipoOUT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_tipoOUT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipoOUT.FormattingEnabled = true;
            this.cb_tipoOUT.Location = new System.Drawing.Point(54, 133);
            this.cb_tipoOUT.Name = "cb_tipoOUT";
            this.cb_tipoOUT.Size = new System.Drawing.Size(73, 21);
            this.cb_tipoOUT.TabIndex = 5;
            // 
            // b_prop_OUT
            // 
            this.b_prop_OUT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_prop_OUT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_prop_OUT.Image = global::Quatania.PaletteNets.Properties.Resources.properties20;
            this.b_prop_OUT.Location = new System.Drawing.Point(133, 131);
            this.b_prop_OUT.Name = "b_prop_OUT";
            this.b_prop_OUT.Size = new System.Drawing.Size(25, 25);
            this.b_prop_OUT.TabIndex = 4;
            this.b_prop_OUT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_prop_OUT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_prop_OUT.UseVisualStyleBackColor = true;
            // 
            // cb_blocco_OUT
            // 
            this.cb_blocco_OUT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_blocco_OUT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_blocco_OUT.FormattingEnabled = true;
            this.cb_blocco_OUT.Location = new System.Drawing.Point(54, 104);
            this.cb_blocco_OUT.Name = "cb_blocco_OUT";
            this.cb_blocco_OUT.Size = new System.Drawing.Size(104, 21);
            this.cb_blocco_OUT.TabIndex = 3;
            // 
            // tb_H_OUT
            // 
            this.tb_H_OUT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_H_OUT.Location = new System.Drawing.Point(54, 78);
            this.tb_H_OUT.Name = "tb_H_OUT";
            this.tb_H_OUT.Size = new System.Drawing.Size(104, 20);
            this.tb_H_OUT.TabIndex = 2;
            this.tb_H_OUT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_nome_OUT
            // 
            this.tb_nome_OUT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_nome_OUT.Location = new System.Drawing.Point(54, 25);
            this.tb_nome_OUT.Name = "tb_nome_OUT";
            this.tb_nome_OUT.Size = new System.Drawing.Size(104, 20);
            this.tb_nome_OUT.TabIndex = 0;
            this.tb_nome_OUT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Tipo";
            // 
            // tb_Q_OUT
            // 
            this.tb_Q_OUT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Q_OUT.Location = new System.Drawing.Point(54, 52);
            this.tb_Q_OUT.Name = "tb_Q_OUT";
            this.tb_Q_OUT.Size = new System.Drawing.Size(104, 20);
            this.tb_Q_OUT.TabIndex = 1;
            this.tb_Q_OUT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Nome";
            // 
            // l_Q_OUT
            // 
            this.l_Q_OUT.AutoSize = true;
            this.l_Q_OUT.Location = new System.Drawing.Point(8, 55);
            this.l_Q_OUT.Name = "l_Q_OUT";
            this.l_Q_OUT.Size = new System.Drawing.Size(18, 13);
            this.l_Q_OUT.TabIndex = 0;
            this.l_Q_OUT.Text = "Qt";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Blocco";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "H [m]";
            // 
            // sc_down
            // 
            this.sc_down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_down.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sc_down.IsSplitterFixed = true;
            this.sc_down.Location = new System.Drawing.Point(0, 0);
            this.sc_down.Name = "sc_down";
            this.sc_down.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sc_down.Panel1
            // 
            this.sc_down.Panel1.Controls.Add(this.gb_LINK);
            // 
            // sc_down.Panel2
            // 
            this.sc_down.Panel2.Controls.Add(this.sc_buttons);
            this.sc_down.Size = new System.Drawing.Size(335, 169);
            this.sc_down.SplitterDistance = 138;
            this.sc_down.SplitterWidth = 1;
            this.sc_down.TabIndex = 0;
            // 
            // gb_LINK
            // 
            this.gb_LINK.Controls.Add(this.b_prop_LINK);
            this.gb_LINK.Controls.Add(this.cb_tipolinea);
            this.gb_LINK.Controls.Add(this.label11);
            this.gb_LINK.Controls.Add(this.label10);
            this.gb_LINK.Controls.Add(this.label12);
            this.gb_LINK.Controls.Add(this.label9);
            this.gb_LINK.Controls.Add(this.tb_offset_OUT);
            this.gb_LINK.Controls.Add(this.tb_offset_IN);
            this.gb_LINK.Controls.Add(this.tb_lung);
            this.gb_LINK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_LINK.Location = new System.Drawing.Point(0, 0);
            this.gb_LINK.Name = "gb_LINK";
            this.gb_LINK.Size = new System.Drawing.Size(335, 138);
            this.gb_LINK.TabIndex = 0;
            this.gb_LINK.TabStop = false;
            this.gb_LINK.Text = "RAMO";
            // 
            // b_prop_LINK
            // 
            this.b_prop_LINK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_prop_LINK.Image = global::Quatania.PaletteNets.Properties.Resources.properties32;
            this.b_prop_LINK.Location = new System.Drawing.Point(230, 19);
            this.b_prop_LINK.Name = "b_prop_LINK";
            this.b_prop_LINK.Size = new System.Drawing.Size(97, 73);
            this.b_prop_LINK.TabIndex = 4;
            this.b_prop_LINK.Text = "Proprietà";
            this.b_prop_LINK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_prop_LINK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_prop_LINK.UseVisualStyleBackColor = true;
            // 
            // cb_tipolinea
            // 
            this.cb_tipolinea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipolinea.FormattingEnabled = true;
            this.cb_tipolinea.Location = new System.Drawing.Point(103, 101);
            this.cb_tipolinea.Name = "cb_tipolinea";
            this.cb_tipolinea.Size = new System.Drawing.Size(224, 21);
            this.cb_tipolinea.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 76);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Offset OUT [m]";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Offset IN [m]";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 105);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Tipo Linea";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Lunghezza 2D [m]";
            // 
            // tb_offset_OUT
            // 
            this.tb_offset_OUT.Location = new System.Drawing.Point(103, 72);
            this.tb_offset_OUT.Name = "tb_offset_OUT";
            this.tb_offset_OUT.Size = new System.Drawing.Size(119, 20);
            this.tb_offset_OUT.TabIndex = 2;
            this.tb_offset_OUT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_offset_IN
            // 
            this.tb_offset_IN.Location = new System.Drawing.Point(103, 45);
            this.tb_offset_IN.Name = "tb_offset_IN";
            this.tb_offset_IN.Size = new System.Drawing.Size(119, 20);
            this.tb_offset_IN.TabIndex = 1;
            this.tb_offset_IN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_lung
            // 
            this.tb_lung.Location = new System.Drawing.Point(103, 19);
            this.tb_lung.Name = "tb_lung";
            this.tb_lung.Size = new System.Drawing.Size(119, 20);
            this.tb_lung.TabIndex = 0;
            this.tb_lung.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sc_buttons
            // 
            this.sc_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_buttons.Location = new System.Drawing.Point(0, 0);
            this.sc_buttons.Name = "sc_buttons";
            // 
            // sc_buttons.Panel1
            // 
            this.sc_buttons.Panel1.Controls.Add(this.b_ok);
            // 
            // sc_buttons.Panel2
            // 
            this.sc_buttons.Panel2.Controls.Add(this.b_cancel);
            this.sc_buttons.Size = new System.Drawing.Size(335, 30);
            this.sc_buttons.SplitterDistance = 167;
            this.sc_buttons.TabIndex = 0;
            // 
            // b_ok
            // 
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ok.Image = global::Quatania.PaletteNets.Properties.Resources.ok;
            this.b_ok.Location = new System.Drawing.Point(0, 0);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(167, 30);
            this.b_ok.TabIndex = 0;
            this.b_ok.UseVisualStyleBackColor = false;
            // 
            // b_cancel
            // 
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancel.Image = global::Quatania.PaletteNets.Properties.Resources.cancel;
            this.b_cancel.Location = new System.Drawing.Point(0, 0);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(164, 30);
            this.b_cancel.TabIndex = 1;
            this.b_cancel.UseVisualStyleBackColor = false;
            // 
            // FormAddElements
            // 
            this.AcceptButton = this.b_ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.CancelButton = this.b_cancel;
            this.ClientSize = new System.Drawing.Size(335, 335);
            this.Controls.Add(this.sc_up);
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddElements";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Aggiungi elementi rete";
            this.sc_up.Panel1.ResumeLayout(false);
            this.sc_up.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_up)).EndInit();
            this.sc_up.ResumeLayout(false);
            this.sc_junc.Panel1.ResumeLayout(false);
            this.sc_junc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_junc)).EndInit();
            this.sc_junc.ResumeLayout(false);
            this.gb_IN.ResumeLayout(false);
            this.gb_IN.PerformLayout();
            this.gb_OUT.ResumeLayout(false);
            this.gb_OUT.PerformLayout();
            this.sc_down.Panel1.ResumeLayout(false);
            this.sc_down.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_down)).EndInit();
            this.sc_down.ResumeLayout(false);
            this.gb_LINK.ResumeLayout(false);
            this.gb_LINK.PerformLayout();
            this.sc_buttons.Panel1.ResumeLayout(false);
            this.sc_buttons.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_buttons)).EndInit();
            this.sc_buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private SplitContainer sc_down;
        private Button b_cancel;
        private Button b_ok;
        private SplitContainer sc_junc;
        private GroupBox gb_IN;
        private GroupBox gb_OUT;
        private TextBox tb_H_IN;
        private TextBox tb_Q_IN;
        private TextBox tb_nome_IN;
        private Label label3;
        private Label l_Q_IN;
        private Label label1;
        private TextBox tb_H_OUT;
        private TextBox tb_nome_OUT;
        private TextBox tb_Q_OUT;
        private Label label4;
        private Label l_Q_OUT;
        private Label label6;
        private Label label7;
        private Label label8;
        private ComboBox cb_blocco_IN;
        private ComboBox cb_blocco_OUT;
        private GroupBox gb_LINK;
        private Label label11;
        private Label label10;
        private Label label9;
        private TextBox tb_offset_OUT;
        private TextBox tb_offset_IN;
        private TextBox tb_lung;
        private ComboBox cb_tipolinea;
        private Label label12;
        private Button b_prop_IN;
        private Button b_prop_OUT;
        private Button b_prop_LINK;
        private SplitContainer sc_buttons;
        private ComboBox cb_tipoIN;
        private Label label2;
        private ComboBox cb_tipoOUT;
        private Label label5;
    }
}
