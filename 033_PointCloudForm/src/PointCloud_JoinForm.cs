/*
 * A three-step window for joining two point clouds. Step 1 hosts UserControlJoinA to open or
 * create a registration. Step 2 shows the destination and origin scans as images side by side,
 * where clicks collect points. Step 3 hosts UserControlJoinC with saving enabled. _currentUControl
 * records the step, and button_next_Click and button_prev_Click swap controls in and out of the
 * two panels of splitContainer1, toggling the step-2 widgets through SetVisibleControls. Each
 * image click is mapped to scan-table coordinates and turned into a 3D point read from the scan
 * file, which is appended to the matching JoinData.Pts of the shared _registration.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using Dizfs_namespaceMgd;

namespace PointCloudForm
{
	public class PointCloud_JoinForm : System.Windows.Forms.Form
	{
		#region class-local variables
		public string _modelName = "";
		private IDizionarioMgd _diz;
		/// <summary>
		/// Registration shown in steps 2 and 3. In step 1 it is compared by reference with
		/// _joinA_ucon.Reg to detect that a different registration object was picked.
		/// </summary>
		Registration _registration = null;

		/// <summary>
		/// Indexes into _registration.PcDatas of the destination and origin entries, set in
		/// button_next_Click. The origin is taken as the entry next to the destination.
		/// </summary>
		private int _destIndex = 0;
		private int _originIndex = 0;

		UserControlJoinA _joinA_ucon = null;		
		/// <summary>
		/// Destination image control and the open stream behind its bitmap. The two are disposed as
		/// a pair in Dispose and when another registration replaces them.
		/// </summary>
		UserControlImg _dest = null;					
		FileStream _dest_fs = null;
		UserControlImg _origin = null;					
		FileStream _origin_fs = null;
		/// <summary>
		/// Used for both sides, only as the converter that AddImage calls to produce each bitmap
		/// file.
		/// </summary>
		UserControlJoinB _joinB_dest_ucon = new UserControlJoinB(FormatType.none);
		UserControlJoinC _joinC_ucon = null;

		/// <summary>
		/// Wizard step: 1 = registration chooser, 2 = the two image panels, 3 = UserControlJoinC.
		/// The toolbar handlers and Next/Prev all branch on it.
		/// </summary>
		int _currentUControl;

		/// <summary>
		/// Set in step 1 from the Extension of the first entry. It selects the scan-file suffix,
		/// the header read and the memory estimate.
		/// </summary>
		FormatType _format_type;
		#endregion

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_open;
        private System.Windows.Forms.ToolStripButton toolStripButton_cancel;
        private System.Windows.Forms.ToolStripButton toolStripButton_help;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_next;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button button_prev;
		private System.Windows.Forms.Label label_dest;
		private System.Windows.Forms.Label label_orig;
        private System.Windows.Forms.Label label_pt;
		private System.Windows.Forms.Button button_delptdest;
		private System.Windows.Forms.Button button_delptorigin;
        private System.Windows.Forms.ToolStripButton toolStripBut_create;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_reg;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_reg;
        private System.Windows.Forms.ToolStripButton toolStripBut_save;
		private System.Windows.Forms.TextBox textBox_dest;
		private System.Windows.Forms.TextBox textBox_source;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.NumericUpDown numericUpDown_dest;
		private System.Windows.Forms.NumericUpDown numericUpDown_orig;
		private System.Windows.Forms.Label label_zoomdest;
		private System.Windows.Forms.Label label_zoomorig;
        private System.Windows.Forms.ToolStripButton toolStripBut_saveas;

		
		#region constructor/init methods
		public PointCloud_JoinForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// _diz must be assigned before translate(), which passes each caption through
			// _diz.TrMsg.
			_diz = (IDizionarioMgd) IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			translate();
            

			// *joining points --
			_joinA_ucon = new UserControlJoinA(toolStripTextBox_reg);
			_joinA_ucon.Dock = DockStyle.Fill;
			splitContainer1.Panel1.Controls.Add(_joinA_ucon);
			// The form opens on step 1 with only Panel1 visible, and Prev is disabled because
			// there is no earlier step.
			_currentUControl = 1;
			splitContainer1.Panel1Collapsed = false;
			splitContainer1.Panel2Collapsed = true;
			button_next.Enabled = true;
			button_prev.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
      
        // release memory
			if (_dest != null)
			if (_dest.Zfbmp != null)
			{
				// The bitmap was loaded with Image.FromStream, which needs its stream open for as
				// long as the bitmap lives, so the stream is released only together with the
				// bitmap.
				_dest.Zfbmp.Dispose();
				_dest_fs.Dispose();
			}

			if (_origin != null)
			if (_origin.Zfbmp != null)
			{
				_origin.Zfbmp.Dispose();
				_origin_fs.Dispose();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_JoinForm));
			this.button_next = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_open = new System.Windows.Forms.ToolStripButton();
			this.toolStripBut_create = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_cancel = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_help = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel_reg = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_reg = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripBut_save = new System.Windows.Forms.ToolStripButton();
			this.toolStripBut_saveas = new System.Windows.Forms.ToolStripButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button_prev = new System.Windows.Forms.Button();
			this.label_dest = new System.Windows.Forms.Label();
			this.label_orig = new System.Windows.Forms.Label();
			this.label_pt = new System.Windows.Forms.Label();
			this.button_delptdest = new System.Windows.Forms.Button();
			this.button_delptorigin = new System.Windows.Forms.Button();
			this.textBox_dest = new System.Windows.Forms.TextBox();
			this.textBox_source = new System.Windows.Forms.TextBox();
			this.numericUpDown_dest = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_orig = new System.Windows.Forms.NumericUpDown();
			this.label_zoomdest = new System.Windows.Forms.Label();
			this.label_zoomorig = new System.Windows.Forms.Label();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dest)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_orig)).BeginInit();
			this.SuspendLayout();
			// 
			// button_next
			// 
			this.button_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_next.Location = new System.Drawing.Point(498, 425);
			this.button_next.Name = "button_next";
			this.button_next.Size = new System.Drawing.Size(51, 22);
			this.button_next.TabIndex = 18;
			this.button_next.Text = "Next >";
			this.button_next.UseVisualStyleBackColor = true;
			this.button_next.Click += new System.EventHandler(this.button_next_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton_open,
			this.toolStripBut_create,
			this.toolStripButton_cancel,
			this.toolStripButton_help,
			this.toolStripLabel_reg,
			this.toolStripTextBox_reg,
			this.toolStripSeparator1,
			this.toolStripBut_save,
			this.toolStripBut_saveas});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(994, 35);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton_open
			// 
			this.toolStripButton_open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_open.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_open.Image")));
			this.toolStripButton_open.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_open.Name = "toolStripButton_open";
			this.toolStripButton_open.Size = new System.Drawing.Size(23, 32);
			this.toolStripButton_open.Text = "Apri Registrazione...";
			this.toolStripButton_open.ToolTipText = "Apri Registrazione...";
			this.toolStripButton_open.Click += new System.EventHandler(this.toolStripButton_ok_Click);
			// 
			// toolStripBut_create
			// 
			this.toolStripBut_create.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBut_create.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_create.Image")));
			this.toolStripBut_create.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBut_create.Name = "toolStripBut_create";
			this.toolStripBut_create.Size = new System.Drawing.Size(23, 32);
			this.toolStripBut_create.Text = "Crea Registrazione...";
			this.toolStripBut_create.ToolTipText = "Crea Registrazione...";
			this.toolStripBut_create.Click += new System.EventHandler(this.toolStripBut_create_Click);
			// 
			// toolStripButton_cancel
			// 
			this.toolStripButton_cancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_cancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_cancel.Image")));
			this.toolStripButton_cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_cancel.Name = "toolStripButton_cancel";
			this.toolStripButton_cancel.Size = new System.Drawing.Size(23, 32);
			this.toolStripButton_cancel.ToolTipText = "Cancel";
			this.toolStripButton_cancel.Click += new System.EventHandler(this.toolStripButton_cancel_Click);
			// 
			// toolStripButton_help
			// 
			this.toolStripButton_help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_help.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_help.Image")));
			this.toolStripButton_help.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_help.Name = "toolStripButton_help";
			this.toolStripButton_help.Size = new System.Drawing.Size(23, 32);
			this.toolStripButton_help.ToolTipText = "?";
			this.toolStripButton_help.Click += new System.EventHandler(this.toolStripButton_help_Click);
			// 
			// toolStripLabel_reg
			// 
			this.toolStripLabel_reg.Name = "toolStripLabel_reg";
			this.toolStripLabel_reg.Size = new System.Drawing.Size(90, 32);
			this.toolStripLabel_reg.Text = "Registrazione:";
			// 
			// toolStripTextBox_reg
			// 
			this.toolStripTextBox_reg.Name = "toolStripTextBox_reg";
			this.toolStripTextBox_reg.Size = new System.Drawing.Size(150, 35);
			this.toolStripTextBox_reg.TextChanged += new System.EventHandler(this.toolStripTextBox_reg_TextChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripBut_save
			// 
			this.toolStripBut_save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBut_save.Enabled = false;
			this.toolStripBut_save.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_save.Image")));
			this.toolStripBut_save.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBut_save.Name = "toolStripBut_save";
			this.toolStripBut_save.Size = new System.Drawing.Size(23, 32);
			this.toolStripBut_save.Text = "Salva registrazione";
			this.toolStripBut_save.ToolTipText = "Salva registrazione";
			this.toolStripBut_save.Click += new System.EventHandler(this.toolStripBut_save_Click);
			// 
			// toolStripBut_saveas
			// 
			this.toolStripBut_saveas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBut_saveas.Enabled = false;
			this.toolStripBut_saveas.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_saveas.Image")));
			this.toolStripBut_saveas.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBut_saveas.Name = "toolStripBut_saveas";
			this.toolStripBut_saveas.Size = new System.Drawing.Size(23, 32);
			this.toolStripBut_saveas.Text = "Salva come...";
			this.toolStripBut_saveas.Click += new System.EventHandler(this.toolStripBut_saveas_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.splitContainer1);
			this.panel1.Location = new System.Drawing.Point(12, 75);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(970, 337);
			this.panel1.TabIndex = 2;
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Size = new System.Drawing.Size(970, 337);
			this.splitContainer1.SplitterDistance = 481;
			this.splitContainer1.TabIndex = 0;
			// 
			// button_prev
			// 
			this.button_prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_prev.Location = new System.Drawing.Point(441, 425);
			this.button_prev.Name = "button_prev";
			this.button_prev.Size = new System.Drawing.Size(51, 22);
			this.button_prev.TabIndex = 20;
			this.button_prev.Text = "< Prev";
			this.button_prev.UseVisualStyleBackColor = true;
			this.button_prev.Click += new System.EventHandler(this.button_prev_Click);
			// 
			// label_dest
			// 
			this.label_dest.AutoSize = true;
			this.label_dest.Location = new System.Drawing.Point(12, 50);
			this.label_dest.Name = "label_dest";
			this.label_dest.Size = new System.Drawing.Size(68, 13);
			this.label_dest.TabIndex = 21;
			this.label_dest.Text = "Destinazione";
			this.label_dest.Visible = false;
			// 
			// label_orig
			// 
			this.label_orig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label_orig.AutoSize = true;
			this.label_orig.Location = new System.Drawing.Point(941, 50);
			this.label_orig.Name = "label_orig";
			this.label_orig.Size = new System.Drawing.Size(40, 13);
			this.label_orig.TabIndex = 22;
			this.label_orig.Text = "Origine";
			this.label_orig.Visible = false;
			// 
			// label_pt
			// 
			this.label_pt.AutoSize = true;
			this.label_pt.Location = new System.Drawing.Point(254, 50);
			this.label_pt.Name = "label_pt";
			this.label_pt.Size = new System.Drawing.Size(179, 13);
			this.label_pt.TabIndex = 23;
			this.label_pt.Text = "Selezionare almeno 3 punti omologhi";
			this.label_pt.Visible = false;
			// 
			// button_delptdest
			// 
			this.button_delptdest.Location = new System.Drawing.Point(84, 43);
			this.button_delptdest.Name = "button_delptdest";
			this.button_delptdest.Size = new System.Drawing.Size(85, 22);
			this.button_delptdest.TabIndex = 24;
			this.button_delptdest.Text = "Cancella Punti";
			this.button_delptdest.UseVisualStyleBackColor = true;
			this.button_delptdest.Visible = false;
			this.button_delptdest.Click += new System.EventHandler(this.button_delptdest_Click);
			// 
			// button_delptorigin
			// 
			this.button_delptorigin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_delptorigin.Location = new System.Drawing.Point(850, 45);
			this.button_delptorigin.Name = "button_delptorigin";
			this.button_delptorigin.Size = new System.Drawing.Size(88, 22);
			this.button_delptorigin.TabIndex = 25;
			this.button_delptorigin.Text = "Cancella Punti";
			this.button_delptorigin.UseVisualStyleBackColor = true;
			this.button_delptorigin.Visible = false;
			this.button_delptorigin.Click += new System.EventHandler(this.button_delptorigin_Click);
			// 
			// textBox_dest
			// 
			this.textBox_dest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBox_dest.Location = new System.Drawing.Point(12, 427);
			this.textBox_dest.Name = "textBox_dest";
			this.textBox_dest.ReadOnly = true;
			this.textBox_dest.Size = new System.Drawing.Size(175, 20);
			this.textBox_dest.TabIndex = 26;
			this.textBox_dest.TabStop = false;
			this.textBox_dest.Visible = false;
			// 
			// textBox_source
			// 
			this.textBox_source.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_source.Location = new System.Drawing.Point(806, 427);
			this.textBox_source.Name = "textBox_source";
			this.textBox_source.ReadOnly = true;
			this.textBox_source.Size = new System.Drawing.Size(175, 20);
			this.textBox_source.TabIndex = 27;
			this.textBox_source.TabStop = false;
			this.textBox_source.Visible = false;
			// 
			// numericUpDown_dest
			// 
			this.numericUpDown_dest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numericUpDown_dest.DecimalPlaces = 1;
			this.numericUpDown_dest.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDown_dest.Location = new System.Drawing.Point(216, 427);
			this.numericUpDown_dest.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numericUpDown_dest.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDown_dest.Name = "numericUpDown_dest";
			this.numericUpDown_dest.Size = new System.Drawing.Size(45, 20);
			this.numericUpDown_dest.TabIndex = 28;
			this.numericUpDown_dest.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDown_dest.Visible = false;
			this.numericUpDown_dest.ValueChanged += new System.EventHandler(this.numericUpDown_dest_ValueChanged);
			// 
			// numericUpDown_orig
			// 
			this.numericUpDown_orig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_orig.DecimalPlaces = 1;
			this.numericUpDown_orig.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDown_orig.Location = new System.Drawing.Point(755, 427);
			this.numericUpDown_orig.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numericUpDown_orig.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDown_orig.Name = "numericUpDown_orig";
			this.numericUpDown_orig.Size = new System.Drawing.Size(42, 20);
			this.numericUpDown_orig.TabIndex = 29;
			this.numericUpDown_orig.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDown_orig.Visible = false;
			this.numericUpDown_orig.ValueChanged += new System.EventHandler(this.numericUpDown_orig_ValueChanged);
			// 
			// label_zoomdest
			// 
			this.label_zoomdest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_zoomdest.AutoSize = true;
			this.label_zoomdest.Location = new System.Drawing.Point(193, 432);
			this.label_zoomdest.Name = "label_zoomdest";
			this.label_zoomdest.Size = new System.Drawing.Size(17, 13);
			this.label_zoomdest.TabIndex = 30;
			this.label_zoomdest.Text = "Z:";
			this.label_zoomdest.Visible = false;
			// 
			// label_zoomorig
			// 
			this.label_zoomorig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_zoomorig.AutoSize = true;
			this.label_zoomorig.Location = new System.Drawing.Point(732, 432);
			this.label_zoomorig.Name = "label_zoomorig";
			this.label_zoomorig.Size = new System.Drawing.Size(17, 13);
			this.label_zoomorig.TabIndex = 31;
			this.label_zoomorig.Text = "Z:";
			this.label_zoomorig.Visible = false;
			// 
			// PointCloud_JoinForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(994, 462);
			this.Controls.Add(this.label_zoomorig);
			this.Controls.Add(this.label_zoomdest);
			this.Controls.Add(this.numericUpDown_orig);
			this.Controls.Add(this.numericUpDown_dest);
			this.Controls.Add(this.textBox_source);
			this.Controls.Add(this.textBox_dest);
			this.Controls.Add(this.button_delptorigin);
			this.Controls.Add(this.button_delptdest);
			this.Controls.Add(this.label_pt);
			this.Controls.Add(this.label_orig);
			this.Controls.Add(this.label_dest);
			this.Controls.Add(this.button_prev);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.button_next);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(800, 300);
			this.Name = "PointCloud_JoinForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unione di Nuvole Punti";
			this.TopMost = true;
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dest)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_orig)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion

		#region standard button HELP-OK-CANCEL methods

        private void toolStripButton_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripButton_help_Click(object sender, EventArgs e)
        {
            string currentpath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            currentpath += @"\Help\CDHelp.chm";

            // The help file is expected at Help\CDHelp.chm under the folder of the running
            // assembly. The topic name is passed through _diz.TrMsg before use.
            Help.ShowHelp(this, currentpath, _diz.TrMsg("Unione_Nuvole_Punti_cd_zfpcj_.htm"));
        }

		private void toolStripButton_ok_Click(object sender, EventArgs e)
		{
			// Open and Create only act on step 1, where _joinA_ucon is on screen.
			if (_currentUControl == 1)
			{
				_joinA_ucon.OpenRegistration();
			}
		}

		private void toolStripBut_create_Click(object sender, EventArgs e)
		{
			if (_currentUControl == 1)
			{
				_joinA_ucon.CreateRegistration();
			}
		}

        private void toolStripBut_save_Click(object sender, EventArgs e)
		{
			// _joinC_ucon exists only after step 3 has been reached once. The save buttons are
			// also disabled outside that step.
			if(_joinC_ucon != null) _joinC_ucon.SaveRegistration();
		}
		private void toolStripBut_saveas_Click(object sender, EventArgs e)
		{
			if(_joinC_ucon != null) _joinC_ucon.SaveAsRegistration();
		}
        #endregion

		private void buttonselfile_Click(object sender, EventArgs e)
		{
		}

		private void buttonfiledest_Click(object sender, EventArgs e)
		{
		}

		private void button_prev_Click(object sender, EventArgs e)
		{
			// Step 3 back to step 2: the image controls built earlier are reattached as they are,
			// so their loaded bitmaps and drawn points are kept.
			if(_currentUControl == 3)//uc_join3
			{
				splitContainer1.Panel2.Controls.Remove(_joinC_ucon);
				splitContainer1.Panel1.Controls.Remove(_joinA_ucon);
				if(_dest != null)
				{
					splitContainer1.Panel1Collapsed = false;
					splitContainer1.Panel1.Controls.Add(_dest);
					splitContainer1.Panel1.Show();
				}
				if(_origin != null)
				{
					splitContainer1.Panel2Collapsed = false;
					splitContainer1.Panel2.Controls.Add(_origin);
					splitContainer1.Panel2.Show();
				}
				SetVisibleControls(true);
				_currentUControl = 2;
				button_next.Enabled = true;
				button_prev.Enabled = true;
				toolStripBut_save.Enabled = false;
				toolStripBut_saveas.Enabled = false;
				return;
			}

			if (_currentUControl == 2)//uc_joinA
			{
				splitContainer1.Panel1.Controls.Remove(_dest);
				splitContainer1.Panel2.Controls.Remove(_origin);
				splitContainer1.Panel1.Controls.Add(_joinA_ucon);
				splitContainer1.Panel1Collapsed = false;
				splitContainer1.Panel2Collapsed = true;
				_currentUControl = 1;
				SetVisibleControls(false);

				// Going back to step 1 discards unsaved edits: a modified registration is reloaded
				// from Register_fullpath with IsModified cleared. The reloaded copy is handed back
				// to _joinA_ucon, so both fields again refer to one object.
				if(_registration.IsModified == true)
				{
					string fullname = _registration.Register_fullpath;
					_registration = (Registration) ObjectXMLSerializer<Registration>.Load(fullname) ;
					_registration.IsModified = false;

					_joinA_ucon.Reg = _registration;
				}

				button_next.Enabled = true;
				button_prev.Enabled = false;
			}
		}

		private void button_next_Click(object sender, EventArgs e)
		{
			if(_currentUControl == 1)
			{
				// _format_type is read from the first PcDatas entry only. It keeps its previous
				// value when that entry has no Extension.
				if(_joinA_ucon.Reg.PcDatas.Count > 0)
				{
					if(((JoinData) _joinA_ucon.Reg.PcDatas[0]).Extension != null)
					{
						Util.GetFormatType(((JoinData) _joinA_ucon.Reg.PcDatas[0]).Extension, ref _format_type);
					}
				}
				// A different registration object means the cached image controls belong to the
				// old one. They are disposed and set to null because step 2 only builds images
				// when _dest or _origin is null.
				if(_registration != null && _registration != _joinA_ucon.Reg)
				{
					if(_dest != null && _dest.Zfbmp != null)
					{
						_dest.Zfbmp.Dispose();
						_dest_fs.Dispose();
					}
					if(_origin != null && _origin.Zfbmp != null)
					{
						_origin.Zfbmp.Dispose();
						_origin_fs.Dispose();
					}
					_dest = null;
					_origin = null;
				}
				_registration = _joinA_ucon.Reg;

				//testa se ci sono 2 elementi da registrare
				if(_registration.HasValidData == false)
				{
					splitContainer1.Panel1Collapsed = false;
					SetVisibleControls(false);
					_currentUControl = 1;
					button_next.Enabled = true;
					button_prev.Enabled = false;
					return;
				}


				//individua il source e il dest
				for(int i=0; i<_registration.PcDatas.Count; i++)
				{
					if(((JoinData) _registration.PcDatas[i]).IsDest == 1) 
					{
						_destIndex = i;
						// il dest è il primo
						if (i == 0)
						{
							_originIndex = i+1;
						}
						else // il dest è il secondo
						{
							_originIndex = i-1;
						}
						break;
					}
				}
				
				
				if(_registration.PcDatas.Count > 0)
				{
					//testa se ci sono punti per vedere se si vuole cancellarli
					if(((JoinData) _registration.PcDatas[_originIndex]).Pts.Count >= 3 && ((JoinData) _registration.PcDatas[_destIndex]).Pts.Count >= 3)
					{
						// vai all'ultimo tab
						_joinC_ucon = new UserControlJoinC(_registration, toolStripTextBox_reg);
						_joinC_ucon.Dock = DockStyle.Fill;
						splitContainer1.Panel1Collapsed = true;
						splitContainer1.Panel2.Controls.Add(_joinC_ucon);
						splitContainer1.Panel2Collapsed = false;
						button_next.Enabled = false;
						button_prev.Enabled = true;
						_currentUControl = 3;
						toolStripBut_save.Enabled = true;
						toolStripBut_saveas.Enabled = true;
						return;
					}
					else
					{
						splitContainer1.Panel1.Controls.Remove(_joinA_ucon);

                        // dest image
						string bmpfile_ext = "";
						bool show_image = true; // bisogna passare al metodo AddImage il flag per visualizzare la scala
						int panelToBeShown = 1;
						// A side gets an image only when both Modelpath and ModelName are set on
						// its entry.
						if(((JoinData) _registration.PcDatas[_destIndex]).Modelpath != null && ((JoinData) _registration.PcDatas[_destIndex]).ModelName != null)
						{
							if(_dest == null)
							{
								_dest = new UserControlImg(show_image);
								_dest.EventLeftButtonClick+=new UserControlImg.LeftButtonClick(_dest_EventLeftButtonClick);
								_dest.DrawPoint = true;
								_dest.Dock = DockStyle.Fill;

								// aggiungi i punti
                                for (int ii = 0; ii < ((JoinData)_registration.PcDatas[_destIndex]).Pts.Count; ii++)
                                {
                                    // Points already stored in the entry are drawn from their X
                                    // and Y strings truncated to int, and a value that fails to
                                    // parse becomes 0. Example: X "12.9" gives column 12.
                                    PointData ptdata = (PointData)((JoinData)_registration.PcDatas[_destIndex]).Pts[ii];
                                    double x = 0;
                                    double y = 0;
                                    Double.TryParse(ptdata.X, out x);
                                    Double.TryParse(ptdata.Y, out y);
                                    Point pt = new Point((int)x, (int)y);
                                    _dest.Pts.Add(pt);
                                }
                                AddImage(ref _registration, ref _dest, ref _dest_fs, _joinB_dest_ucon, 
                                            _destIndex, ref bmpfile_ext, panelToBeShown);
							}
							else if(_dest != null)
							{
								// _dest survives from an earlier visit, so it is reattached
								// without reloading its bitmap.
								splitContainer1.Panel1.Controls.Remove(_joinA_ucon);
								splitContainer1.Panel1Collapsed = false;
								splitContainer1.Panel1.Controls.Add(_dest);
								splitContainer1.Panel1.Show();
								splitContainer1.Panel1.Refresh();
							}
						}

						// orig image
						if(((JoinData) _registration.PcDatas[_originIndex]).Modelpath != null && ((JoinData) _registration.PcDatas[_originIndex]).ModelName != null)
						{
							if(_origin == null)
							{
								_origin = new UserControlImg(show_image);
								_origin.EventLeftButtonClick+=new UserControlImg.LeftButtonClick(_origin_EventLeftButtonClick);
								_origin.DrawPoint = true;
								_origin.Dock = DockStyle.Fill;

								// aggiungi i punti
								for(int ii=0; ii<((JoinData) _registration.PcDatas[_originIndex]).Pts.Count; ii++)
								{
									PointData ptdata = (PointData) ((JoinData) _registration.PcDatas[_originIndex]).Pts[ii];
									double x = 0;
									double y = 0;
									Double.TryParse(ptdata.X, out x);
									Double.TryParse(ptdata.Y, out y);
									Point pt = new Point((int)x, (int)y);
									_origin.Pts.Add(pt);
								}
								// panelToBeShown = 2 makes AddImage place the origin image in
								// Panel2.
								panelToBeShown = 2;
								AddImage(ref _registration, ref _origin, ref _origin_fs, _joinB_dest_ucon, 
                                            _originIndex, ref bmpfile_ext, panelToBeShown);
							}
							else if(_origin != null)
							{
								splitContainer1.Panel2.Controls.Remove(_joinC_ucon);
								splitContainer1.Panel2Collapsed = false;
								splitContainer1.Panel2.Controls.Add(_origin);
								splitContainer1.Panel2.Show();
							}
						}

						textBox_dest.Text = ((JoinData) _registration.PcDatas[_destIndex]).ModelName;
						textBox_source.Text = ((JoinData) _registration.PcDatas[_originIndex]).ModelName;

						SetVisibleControls(true);
						_currentUControl = 2;
						button_next.Enabled = true;
						button_prev.Enabled = true;
						return;
					}
				}
			}

			if(_currentUControl == 2)
			{
				// Step 2 to step 3: the image controls are only detached, not disposed, so Prev
				// can reattach them.
				splitContainer1.Panel1.Controls.Remove(_dest);
				splitContainer1.Panel2.Controls.Remove(_origin);

				// A new UserControlJoinC is built from the current _registration each time step 3
				// is entered.
				_joinC_ucon = new UserControlJoinC(_registration, toolStripTextBox_reg);
				_joinC_ucon.Dock = DockStyle.Fill;
				splitContainer1.Panel1Collapsed = true;
				splitContainer1.Panel2.Controls.Add(_joinC_ucon);
				splitContainer1.Panel2Collapsed = false;
				
				SetVisibleControls(false);
				_currentUControl = 3;
				button_next.Enabled = false;
				button_prev.Enabled = true;
				toolStripBut_save.Enabled = true;
				toolStripBut_saveas.Enabled = true;
			}

		}

		private void _dest_EventLeftButtonClick(object sender, MyEventArgs args)
		{
			// Clicks are ignored until a bitmap has been loaded into the control.
			if(_dest.Zfbmp == null)
			{
				return;
			}
			// The path is Modelpath plus "\" and ModelName, unless Modelpath already contains
			// ModelName. Example: Modelpath "scans" and ModelName "s1" give "scans\s1", then
			// ".fls" or ".zfs" is added by format.
			string fpn = ((JoinData) _registration.PcDatas[_destIndex]).Modelpath;
			if(((JoinData) _registration.PcDatas[_destIndex]).Modelpath.IndexOf(((JoinData) _registration.PcDatas[_destIndex]).ModelName, 0) < 0) 
			{
				fpn += "\\" + ((JoinData) _registration.PcDatas[_destIndex]).ModelName;
			}

			int rownum = 0;


			// For .fls scans, the header row count in dati[1] feeds FromImg2FileTbl. A zero result
			// aborts the pick with a message.
			if(_format_type == FormatType.fls)
			{
				fpn += ".fls";

				// read header info
				PCFormat_Management.FaroManagerMgd obj = new PCFormat_Management.FaroManagerMgd();
				string richiesta = "GetRowNumColNum";
				int idBuffer = 0;
				double[] dati = new double[6];
				int res = obj.GetGeneralData(richiesta, fpn, idBuffer, dati);
				if(res == 0)
				{
					MessageBox.Show("Error in reading " + fpn);
					return;
				}

				rownum = (int)dati[1];
			}
			
			//---------------------------------------
			int xTbl = 0;
			int yTbl = 0;

			// Maps the clicked image pixel to the scan's table cell. It uses rownum for .fls and
			// the _idizf that AddImage attached for .zfs.
			Util.FromImg2FileTbl(_format_type, args.XPos, args.YPos, rownum, 
                ref xTbl, ref yTbl, ((JoinData)_registration.PcDatas[_destIndex])._idizf);

			int geodatum = 0;
			int nCoordType = 2; // 0 = Scanner frame, 1 = Client frame, 2 = Fixed frame
			int fromIdx = 0;
			double[] xyz = new double[3];
			if(_format_type == FormatType.zfs)
			{
				fpn += ".zfs";
			}


			// Reads the 3D point at that cell into xyz. _pcloud_entId is passed by ref, so the
			// call can update it on the entry. A zero result discards the pick.
			int res1 = (new PointCloudSetter.CSetter()).Get3PtFromScanFileMgd(xTbl, yTbl, fpn, 
					ref ((JoinData) _registration.PcDatas[_destIndex])._pcloud_entId, 
					nCoordType, geodatum, fromIdx, xyz);
			if(res1 == 0)
			{
				MessageBox.Show("Error in reading " + fpn);
				return;
			}
			PointData ptdata = new PointData();
			ptdata.X = (xyz[0]).ToString();
			ptdata.Y = (xyz[1]).ToString();
			ptdata.Z = (xyz[2]).ToString();
			// The name uses Pts.Count - 1 of the image control. Example: with 3 points in
			// _dest.Pts the new point is named dest_pt2.
			int ii = _dest.Pts.Count - 1;
			ptdata.Name = "dest_pt" + ii.ToString();
			((JoinData) _registration.PcDatas[_destIndex]).Pts.Add(ptdata);
		}

		/// <summary>
		/// Same steps as _dest_EventLeftButtonClick, applied to the origin entry, with names of the
		/// form orig_ptN.
		/// </summary>
		private void _origin_EventLeftButtonClick(object sender, MyEventArgs args)
		{
			if(_origin.Zfbmp == null)
			{
				return;
			}
			string fpn = ((JoinData) _registration.PcDatas[_originIndex]).Modelpath;
			if(((JoinData) _registration.PcDatas[_originIndex]).Modelpath.IndexOf(((JoinData) _registration.PcDatas[_originIndex]).ModelName, 0) < 0) 
			{
				fpn += "\\" + ((JoinData) _registration.PcDatas[_originIndex]).ModelName;
			}

			int rownum = 0;

			if(_format_type == FormatType.fls)
			{
				fpn += ".fls";

				// read header info
				PCFormat_Management.FaroManagerMgd obj = new PCFormat_Management.FaroManagerMgd();
				string richiesta = "GetRowNumColNum";
				int idBuffer = 0;
				double[] dati = new double[6];
				int res = obj.GetGeneralData(richiesta, fpn, idBuffer, dati);
				if(res == 0)
				{
					MessageBox.Show("Error in reading " + fpn);
					return;
				}

				rownum = (int)dati[1];
			}
			//---------------------------------------
			int xTbl = 0;
			int yTbl = 0;

			Util.FromImg2FileTbl(_format_type, args.XPos, args.YPos, rownum, 
									ref xTbl, ref yTbl, ((JoinData)_registration.PcDatas[_originIndex])._idizf);

			int geodatum = 0;
			int nCoordType = 2; // 0 = Scanner frame, 1 = Client frame, 2 = Fixed frame
			int fromIdx = 0;
			double[] xyz = new double[3];

			if(_format_type == FormatType.zfs)
			{
				fpn += ".zfs";
			}

			int res1 = (new PointCloudSetter.CSetter()).Get3PtFromScanFileMgd(xTbl, yTbl, fpn, 
				ref ((JoinData) _registration.PcDatas[_originIndex])._pcloud_entId, 
				nCoordType, geodatum, fromIdx, xyz);
			if(res1 == 0)
			{
				MessageBox.Show("Error in reading " + fpn);
				return;
			}
			PointData ptdata = new PointData();
			ptdata.X = (xyz[0]).ToString();
			ptdata.Y = (xyz[1]).ToString();
			ptdata.Z = (xyz[2]).ToString();
			int ii = _origin.Pts.Count - 1;
			ptdata.Name = "orig_pt" + ii.ToString();
			((JoinData) _registration.PcDatas[_originIndex]).Pts.Add(ptdata);
		}

		private void button_delptdest_Click(object sender, EventArgs e)
		{
			if(_dest != null)
			{
				// Clears both the drawn points and the stored ones, then repaints, so the image
				// and the registration agree.
				_dest.Pts.Clear();
				_dest.Invalidate();
				((JoinData) _registration.PcDatas[_destIndex]).Pts.Clear();
			}
		}

		private void button_delptorigin_Click(object sender, EventArgs e)
		{
			if(_origin != null)
			{
				_origin.Pts.Clear();
				_origin.Invalidate();
				((JoinData) _registration.PcDatas[_originIndex]).Pts.Clear();
			}
		}

		private void numericUpDown_dest_ValueChanged(object sender, EventArgs e)
		{
			if(_dest != null)
			{
				// The spin box runs from 0.1 to 10 in steps of 0.1, starting at 1. Its value
				// becomes the image's drawing scale.
				_dest.ScalaDisegno = (float) numericUpDown_dest.Value;
			}
		}

		private void numericUpDown_orig_ValueChanged(object sender, EventArgs e)
		{
			if(_origin != null)
			{
				_origin.ScalaDisegno = (float) numericUpDown_orig.Value;
			}
		}

		#region private methods
		private void translate()
		{
			// Each caption is replaced by _diz.TrMsg of its current designer text, so this must
			// run after InitializeComponent.
			this.Text = _diz.TrMsg(this.Text);
			button_delptdest.Text = _diz.TrMsg(button_delptdest.Text);
			button_delptorigin.Text = _diz.TrMsg(button_delptorigin.Text);
			label_dest.Text = _diz.TrMsg(label_dest.Text);
			label_orig.Text = _diz.TrMsg(label_orig.Text);
			label_pt.Text = _diz.TrMsg(label_pt.Text);
			toolStripBut_save.Text = _diz.TrMsg(toolStripBut_save.Text);
            toolStripBut_save.ToolTipText = _diz.TrMsg(toolStripBut_save.Text);
            toolStripBut_saveas.Text = _diz.TrMsg(toolStripBut_saveas.Text);
            toolStripBut_create.ToolTipText = _diz.TrMsg(toolStripBut_create.ToolTipText);
            toolStripBut_create.Text = _diz.TrMsg(toolStripBut_create.Text);
            toolStripButton_open.ToolTipText = _diz.TrMsg(toolStripButton_open.ToolTipText);
            toolStripButton_open.Text = _diz.TrMsg(toolStripButton_open.Text);
			toolStripLabel_reg.Text = _diz.TrMsg(toolStripLabel_reg.Text);
		}

		bool AddImage(ref Registration registration, 
						ref UserControlImg uc_img, 
						ref FileStream fs,
						UserControlJoinB uc_joinB,  
						int curIndex,
						ref string bmpfile_ext,
						int panelNum)
		{
			// Builds the same Modelpath/ModelName path as the click handlers, without a suffix. It
			// then asks uc_joinB to write a bitmap, and bmpfile_ext receives that file's
			// extension.
			string fp = ((JoinData) registration.PcDatas[curIndex]).Modelpath;
			if(((JoinData) registration.PcDatas[curIndex]).Modelpath.IndexOf(((JoinData) registration.PcDatas[curIndex]).ModelName, 0) < 0)
			{
				fp = fp + "\\" + ((JoinData) registration.PcDatas[curIndex]).ModelName;
			}

			// per convertire da file a bitmap
			bool res = uc_joinB.getImage(fp, ((JoinData) registration.PcDatas[curIndex]).ModelName, ref bmpfile_ext, _format_type);
			
			string fullpathname = fp;
			// For .zfs a new IDizf is attached to the entry here. The click handlers and
			// getMegaByte read it later.
			if(_format_type == FormatType.zfs)
			{
				IDizfFactoryMgd dizfactory = IDizfFactoryMgd.getFactory();	
				((JoinData) registration.PcDatas[curIndex])._idizf = dizfactory.getDizf();
			}
			else if(_format_type == FormatType.fls)
			{
				fullpathname = fullpathname + ".fls";
			}

			if(res == true)
			{
				// check memory
				int memoryrequested = getMegaByte(fullpathname, 
					((JoinData) _registration.PcDatas[curIndex])._idizf); // MB
				MemoryHog.MemoryConsumingApp memoryapp = new MemoryHog.MemoryConsumingApp();
				if( !memoryapp.CanGetMemory(memoryrequested) )
				{
					MessageBox.Show("Insufficient memory to complete operation, MB: " + memoryrequested.ToString());
				}

				string full_pathname = fp + bmpfile_ext;
				// Any earlier bitmap on the control is disposed before it is replaced.
				if(uc_img.Zfbmp != null)
				{
					uc_img.Zfbmp.Dispose();
					uc_img.Zfbmp = null;
				}
				// The stream is returned through fs and left open, because the bitmap depends on
				// it. The caller's fields keep it until disposal.
				fs = new FileStream(full_pathname, FileMode.Open, FileAccess.Read);
                uc_img.Zfbmp = (Bitmap)Image.FromStream(fs, true, false);
			}
			
			if((uc_img != null) && (res == true))
			{
				// panelNum 1 places the control in Panel1 (destination) and 2 in Panel2 (origin).
				// Any other value adds nothing.
				if(panelNum == 1)
				{
					splitContainer1.Panel1Collapsed = false;
					splitContainer1.Panel1.Controls.Add(uc_img);
					splitContainer1.Panel1.Refresh();
				}
				else if(panelNum == 2)
				{
					splitContainer1.Panel2Collapsed = false;
					splitContainer1.Panel2.Controls.Add(uc_img);
					splitContainer1.Panel2.Refresh();
				}
				uc_img.Invalidate();
			}

			return res;
		}
        
		/// <summary>
		/// computes MB from matrix dimensions
		/// </summary>
		private int getMegaByte(string fullpathname, IDizf idizf)
		{
			// Stays 1 MB when the format is neither zfs nor fls, when no IDizf is set, or when the
			// fls header read fails.
			int memoryrequest = 1; // MB

			// zfs
			if(_format_type == FormatType.zfs)
			{
				// init line and pixel number

				if(idizf != null)
				{
					// nel caso di doppio tempo nuvola mista in modo MIS
					int rownum = idizf.Getlinenum(); 
					int colnum = idizf.Getpixnum(); 
					// Four bytes per cell, rounded down to MB, plus one. Example: 4000 lines by
					// 5000 pixels give 80,000,000 / 1,000,000 = 80, then 81.
					memoryrequest = rownum*colnum*4 / 1000000; // bytes --> MB
					memoryrequest ++;
				}
			}
			else if(_format_type == FormatType.fls)
			{
				// read header info
				PCFormat_Management.FaroManagerMgd obj = new PCFormat_Management.FaroManagerMgd();
				string richiesta = "GetRowNumColNum";
				int idBuffer = 0;
				double[] dati = new double[6];
				int res = obj.GetGeneralData(richiesta, fullpathname, idBuffer, dati);
				if(res == 0)
				{
					MessageBox.Show("Error in reading " + fullpathname);
					return 	memoryrequest;
				}
				// Here dati[0] is the column count and dati[1] the row count. Unlike zfs no extra
				// MB is added, so 1000 by 200 cells give 800,000 bytes and 0.
				int colnum = (int)dati[0];
				int rownum = (int)dati[1];
				memoryrequest = rownum*colnum*4 / 1000000;//bytes --> MB
			}

			return memoryrequest;
		}

		private void SetVisibleControls(bool vis)
		{
			// Shows or hides together the widgets used only in step 2.
			label_dest.Visible = vis;
			label_orig.Visible = vis;
			label_pt.Visible = vis;
			button_delptorigin.Visible = vis;
			button_delptdest.Visible = vis;
			textBox_dest.Visible = vis;
			textBox_source.Visible = vis;
			numericUpDown_dest.Visible = vis;
			numericUpDown_orig.Visible = vis;
			label_dest.Visible = vis;
			label_zoomdest.Visible = vis;
			label_zoomorig.Visible = vis;
		}

		private void toolStripTextBox_reg_TextChanged(object sender, EventArgs e)
		{
			// Each edit in the toolbar box renames the registration held by _joinA_ucon and the
			// top node of its tree.
			_joinA_ucon.Reg.Register_name = toolStripTextBox_reg.Text;
			_joinA_ucon.UpdateTreeViewTopNode(toolStripTextBox_reg.Text);
		}
		#endregion private methods

		#region static methods

		/// <summary>
		/// Appends one PointData per parsed line to pts. It returns true once the file is opened,
		/// and false for a missing file (console message) or a line starting with a delimiter
		/// (message box).
		/// </summary>
		public static bool ReadPointsFile(string fullPath, ArrayList pts)
		{
			bool ok = false;
			if(!File.Exists(fullPath))
			{
				Console.WriteLine("{0} does not exist.", fullPath);
				return ok;
			}
			
			using(StreamReader objReader = System.IO.File.OpenText(fullPath))
			{
				int r = 0; // no header
				string buff;
				char[] delimiterChars = {'\t', ';', ',', '*', '|'};
			
				ok=true;
				while((buff = objReader.ReadLine()) != null)
				{
					// The first line is treated as a header, and lines of 3 characters or fewer
					// are skipped.
					if(r == 0 || buff.Length <= 3)
					{
						r++;
						continue;
					}
				
					PointData ptData = new PointData(); // to be added to list
					int indexA = 0;
					// Any of tab, semicolon, comma, asterisk and bar separates fields, and they
					// may be mixed: "P1\t4,5;6" gives X "4", Y "5", Z "6".
					indexA = buff.IndexOfAny(delimiterChars, indexA);
					int idx = indexA;
					if(idx== -1)
					{
						// A line with no delimiter stops reading. Points read so far stay in pts
						// and the result is still true.
						break; // point data are missing
					}
					// A delimiter at position 0 (no name) is rejected. The name is everything before
					// the delimiter: "P12;1;2;3" gives the name "P12".
					if(idx <= 0)
					{
						MessageBox.Show("Error in reading file.");
						return false;
					}
					ptData.Name = buff.Substring(0,idx);
					indexA = buff.IndexOfAny(delimiterChars, indexA+1);
					string sx = buff.Substring(idx+1, indexA-(idx+1));
					ptData.X = sx;
					idx = indexA;

					indexA = buff.IndexOfAny(delimiterChars, indexA+1);
					string sy = buff.Substring(idx+1, indexA-(idx+1));
					ptData.Y = sy;
					idx = indexA;
					indexA = buff.IndexOfAny(delimiterChars, indexA+1);
					// Z runs to the end of the line or up to a fourth delimiter, so "A|1|2|3|x"
					// gives Z "3".
					string sz = "";
					if(indexA == -1)
					{
						sz = buff.Substring(idx+1, buff.Length-(idx+1));
					}
					else
					{
						sz = buff.Substring(idx+1, indexA-(idx+1));
					}
					ptData.Z = sz;
					// aggiungi punto
					pts.Add(ptData);

					r++;
				}
			}
			return ok;				
		}
		#endregion
    }
}
