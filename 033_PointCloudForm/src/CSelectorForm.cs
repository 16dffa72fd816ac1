/*
 * A Windows Forms dialog that drives a point-cloud selector through filter boxes. On load it
 * creates a CSelector, registers itself in CRunningFormReference.selectorForm, lets CSetter pick
 * the unique entity and passes that entity's set id to the selector. The filtering controls stay
 * disabled until the on/off check box is checked. Each of the three tabs maps its index to a box,
 * and that index is sent with the tab's trackbar value (0–1000) and the chosen range. Closing
 * turns filtering off, refreshes, disposes the selector and clears the static reference that
 * GetIfCreated reads.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;



namespace PointCloudForm
{
	/// <summary>
	/// Summary description for SelectorForm.
	/// </summary>
	public class CSelectorForm: System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only during Load, to pick the unique entity and read its set id.
		/// </summary>
		private PointCloudSetter.CSetter		 _entitySetter;
		/// <summary>
		/// Created in Load and disposed in the Closed handler; every event handler calls into it.
		/// </summary>
		private PointCloudSelector.CSelector modelSelector;
		private string modelName;
		/// <summary>
		/// Range sent with every slider value and every origin change; it comes from the combo box
		/// string and starts at 100 in Load.
		/// </summary>
		private double rangeSelected;
      /// <summary>
      /// Translator for user-visible strings; the constructor obtains it before anything reads it.
      /// </summary>
      private Quatania.CDTranslatorMgd.IDizionarioMgd diz;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TabPage tabPage_Box1;
		private System.Windows.Forms.TabPage tabPage_Box2;
		private System.Windows.Forms.TabPage tabPage_Box3;
		private System.Windows.Forms.TabControl tabControl_Selection;
		private System.Windows.Forms.TrackBar trackBar_Box1;
		private System.Windows.Forms.TrackBar trackBar_Box3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Range;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Thickness;
		private System.Windows.Forms.CheckBox checkBox_OnOff;
		private System.Windows.Forms.Label label_MaxRange;
		private System.Windows.Forms.Label label_MinRange;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button_Help;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.TextBox textBox_EntityName;
		private System.Windows.Forms.Button button_Selection;
		private System.Windows.Forms.Button button_3Point;
		private System.Windows.Forms.Button button_SaveSelection;
		private System.Windows.Forms.Button button_FilterOrigin;
		private System.Windows.Forms.TrackBar trackBar_Box2;
		private System.Windows.Forms.Button button_2Point;
		private System.Windows.Forms.Button button_Color;

		/// <summary>
		/// diz must exist before StringTraduction runs, and StringTraduction must run after
		/// InitializeComponent because it writes into the controls that method creates.
		/// </summary>
		public CSelectorForm()
		{
         // Constructor System Message Pointcloud Dll
         diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
         
         //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
         StringTraduction();
      }

		~CSelectorForm()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSelectorForm));
			this.tabControl_Selection = new System.Windows.Forms.TabControl();
			this.tabPage_Box1 = new System.Windows.Forms.TabPage();
			this.label_MaxRange = new System.Windows.Forms.Label();
			this.label_MinRange = new System.Windows.Forms.Label();
			this.trackBar_Box1 = new System.Windows.Forms.TrackBar();
			this.tabPage_Box2 = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.trackBar_Box2 = new System.Windows.Forms.TrackBar();
			this.tabPage_Box3 = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.trackBar_Box3 = new System.Windows.Forms.TrackBar();
			this.comboBox_Range = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Thickness = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBox_OnOff = new System.Windows.Forms.CheckBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Help = new System.Windows.Forms.Button();
			this.textBox_EntityName = new System.Windows.Forms.TextBox();
			this.button_Selection = new System.Windows.Forms.Button();
			this.button_3Point = new System.Windows.Forms.Button();
			this.button_Color = new System.Windows.Forms.Button();
			this.button_SaveSelection = new System.Windows.Forms.Button();
			this.button_FilterOrigin = new System.Windows.Forms.Button();
			this.button_2Point = new System.Windows.Forms.Button();
			this.tabControl_Selection.SuspendLayout();
			this.tabPage_Box1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Box1)).BeginInit();
			this.tabPage_Box2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Box2)).BeginInit();
			this.tabPage_Box3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Box3)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl_Selection
			// 
			this.tabControl_Selection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl_Selection.Controls.Add(this.tabPage_Box1);
			this.tabControl_Selection.Controls.Add(this.tabPage_Box2);
			this.tabControl_Selection.Controls.Add(this.tabPage_Box3);
			this.tabControl_Selection.Location = new System.Drawing.Point(184, 56);
			this.tabControl_Selection.Name = "tabControl_Selection";
			this.tabControl_Selection.SelectedIndex = 0;
			this.tabControl_Selection.Size = new System.Drawing.Size(296, 76);
			this.tabControl_Selection.TabIndex = 0;
			this.tabControl_Selection.SelectedIndexChanged += new System.EventHandler(this.tabControl_Selection_SelectedIndexChanged);
			// 
			// tabPage_Box1
			// 
			this.tabPage_Box1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Box1.Controls.Add(this.label_MaxRange);
			this.tabPage_Box1.Controls.Add(this.label_MinRange);
			this.tabPage_Box1.Controls.Add(this.trackBar_Box1);
			this.tabPage_Box1.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Box1.Name = "tabPage_Box1";
			this.tabPage_Box1.Size = new System.Drawing.Size(288, 50);
			this.tabPage_Box1.TabIndex = 0;
			this.tabPage_Box1.Text = "Box 1";
			// 
			// label_MaxRange
			// 
			this.label_MaxRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_MaxRange.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label_MaxRange.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label_MaxRange.Location = new System.Drawing.Point(226, 24);
			this.label_MaxRange.Name = "label_MaxRange";
			this.label_MaxRange.Size = new System.Drawing.Size(56, 26);
			this.label_MaxRange.TabIndex = 5;
			this.label_MaxRange.Text = "+Range/2";
			this.label_MaxRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_MinRange
			// 
			this.label_MinRange.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label_MinRange.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label_MinRange.Location = new System.Drawing.Point(8, 24);
			this.label_MinRange.Name = "label_MinRange";
			this.label_MinRange.Size = new System.Drawing.Size(57, 26);
			this.label_MinRange.TabIndex = 4;
			this.label_MinRange.Text = "-Range/2";
			this.label_MinRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBar_Box1
			// 
			this.trackBar_Box1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.trackBar_Box1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBar_Box1.LargeChange = 1;
			this.trackBar_Box1.Location = new System.Drawing.Point(0, 0);
			this.trackBar_Box1.Maximum = 1000;
			this.trackBar_Box1.Name = "trackBar_Box1";
			this.trackBar_Box1.Size = new System.Drawing.Size(288, 50);
			this.trackBar_Box1.TabIndex = 1;
			this.trackBar_Box1.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar_Box1.Value = 500;
			this.trackBar_Box1.Scroll += new System.EventHandler(this.trackBar_Box1_Scroll);
			// 
			// tabPage_Box2
			// 
			this.tabPage_Box2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Box2.Controls.Add(this.label3);
			this.tabPage_Box2.Controls.Add(this.label4);
			this.tabPage_Box2.Controls.Add(this.trackBar_Box2);
			this.tabPage_Box2.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Box2.Name = "tabPage_Box2";
			this.tabPage_Box2.Size = new System.Drawing.Size(288, 50);
			this.tabPage_Box2.TabIndex = 1;
			this.tabPage_Box2.Text = "Box 2";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(226, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 26);
			this.label3.TabIndex = 7;
			this.label3.Text = "+Range/2";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(63, 26);
			this.label4.TabIndex = 6;
			this.label4.Text = "-Range/2";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBar_Box2
			// 
			this.trackBar_Box2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.trackBar_Box2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBar_Box2.LargeChange = 1;
			this.trackBar_Box2.Location = new System.Drawing.Point(0, 0);
			this.trackBar_Box2.Maximum = 1000;
			this.trackBar_Box2.Name = "trackBar_Box2";
			this.trackBar_Box2.Size = new System.Drawing.Size(288, 50);
			this.trackBar_Box2.TabIndex = 2;
			this.trackBar_Box2.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar_Box2.Value = 500;
			this.trackBar_Box2.Scroll += new System.EventHandler(this.trackBar_Box2_Scroll);
			// 
			// tabPage_Box3
			// 
			this.tabPage_Box3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Box3.Controls.Add(this.label5);
			this.tabPage_Box3.Controls.Add(this.label6);
			this.tabPage_Box3.Controls.Add(this.trackBar_Box3);
			this.tabPage_Box3.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Box3.Name = "tabPage_Box3";
			this.tabPage_Box3.Size = new System.Drawing.Size(288, 50);
			this.tabPage_Box3.TabIndex = 2;
			this.tabPage_Box3.Text = "Box 3";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(226, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 26);
			this.label5.TabIndex = 7;
			this.label5.Text = "+Range/2";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label6.Location = new System.Drawing.Point(8, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(71, 26);
			this.label6.TabIndex = 6;
			this.label6.Text = "-Range/2";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBar_Box3
			// 
			this.trackBar_Box3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.trackBar_Box3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBar_Box3.LargeChange = 1;
			this.trackBar_Box3.Location = new System.Drawing.Point(0, 0);
			this.trackBar_Box3.Maximum = 1000;
			this.trackBar_Box3.Name = "trackBar_Box3";
			this.trackBar_Box3.Size = new System.Drawing.Size(288, 50);
			this.trackBar_Box3.TabIndex = 2;
			this.trackBar_Box3.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar_Box3.Value = 500;
			this.trackBar_Box3.Scroll += new System.EventHandler(this.trackBar_Box3_Scroll);
			// 
			// comboBox_Range
			// 
			this.comboBox_Range.BackColor = System.Drawing.SystemColors.Window;
			this.comboBox_Range.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Range.Items.AddRange(new object[] {
																					"0.001",
																					"0.01",
																					"0.1",
																					"1.0",
																					"10.0",
																					"100.0",
																					"1000.0",
																					"10000.0",
																					"100000.0"});
			this.comboBox_Range.Location = new System.Drawing.Point(12, 108);
			this.comboBox_Range.Name = "comboBox_Range";
			this.comboBox_Range.Size = new System.Drawing.Size(84, 21);
			this.comboBox_Range.TabIndex = 2;
			this.comboBox_Range.SelectionChangeCommitted += new System.EventHandler(this.comboBox_Range_SelectionChangeCommitted);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(100, 108);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "Range [m.]";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_Thickness
			// 
			this.textBox_Thickness.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_Thickness.Location = new System.Drawing.Point(12, 80);
			this.textBox_Thickness.Name = "textBox_Thickness";
			this.textBox_Thickness.Size = new System.Drawing.Size(84, 20);
			this.textBox_Thickness.TabIndex = 4;
			this.textBox_Thickness.TextChanged += new System.EventHandler(this.textBox_Thickness_TextChanged);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(100, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Spessore [m.]";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox_OnOff
			// 
			this.checkBox_OnOff.Location = new System.Drawing.Point(12, 56);
			this.checkBox_OnOff.Name = "checkBox_OnOff";
			this.checkBox_OnOff.Size = new System.Drawing.Size(104, 16);
			this.checkBox_OnOff.TabIndex = 9;
			this.checkBox_OnOff.Text = "Attiva Filtraggio";
			this.checkBox_OnOff.CheckedChanged += new System.EventHandler(this.checkBox_OnOff_CheckedChanged);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_OK.BackColor = System.Drawing.SystemColors.Control;
			this.button_OK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_OK.Location = new System.Drawing.Point(124, 152);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 25;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = false;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Cancel.Location = new System.Drawing.Point(208, 152);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 24;
			this.button_Cancel.Text = "Annulla";
			this.button_Cancel.UseVisualStyleBackColor = false;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_Help
			// 
			this.button_Help.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_Help.BackColor = System.Drawing.SystemColors.Control;
			this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Help.Location = new System.Drawing.Point(292, 152);
			this.button_Help.Name = "button_Help";
			this.button_Help.Size = new System.Drawing.Size(75, 23);
			this.button_Help.TabIndex = 23;
			this.button_Help.Text = "?";
			this.button_Help.UseVisualStyleBackColor = false;
			this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
			// 
			// textBox_EntityName
			// 
			this.textBox_EntityName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_EntityName.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_EntityName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_EntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_EntityName.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox_EntityName.Location = new System.Drawing.Point(248, 12);
			this.textBox_EntityName.Name = "textBox_EntityName";
			this.textBox_EntityName.ReadOnly = true;
			this.textBox_EntityName.Size = new System.Drawing.Size(232, 13);
			this.textBox_EntityName.TabIndex = 28;
			// 
			// button_Selection
			// 
			this.button_Selection.BackColor = System.Drawing.SystemColors.Control;
			this.button_Selection.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Selection.Image = ((System.Drawing.Image)(resources.GetObject("button_Selection.Image")));
			this.button_Selection.Location = new System.Drawing.Point(12, 12);
			this.button_Selection.Name = "button_Selection";
			this.button_Selection.Size = new System.Drawing.Size(28, 28);
			this.button_Selection.TabIndex = 29;
			this.button_Selection.UseVisualStyleBackColor = false;
			this.button_Selection.Click += new System.EventHandler(this.button_Selection_Click);
			// 
			// button_3Point
			// 
			this.button_3Point.BackColor = System.Drawing.SystemColors.Control;
			this.button_3Point.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_3Point.Image = ((System.Drawing.Image)(resources.GetObject("button_3Point.Image")));
			this.button_3Point.Location = new System.Drawing.Point(50, 12);
			this.button_3Point.Name = "button_3Point";
			this.button_3Point.Size = new System.Drawing.Size(28, 28);
			this.button_3Point.TabIndex = 30;
			this.button_3Point.UseVisualStyleBackColor = false;
			this.button_3Point.Click += new System.EventHandler(this.button_3Point_Click);
			// 
			// button_Color
			// 
			this.button_Color.BackColor = System.Drawing.SystemColors.Control;
			this.button_Color.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Color.Image = ((System.Drawing.Image)(resources.GetObject("button_Color.Image")));
			this.button_Color.Location = new System.Drawing.Point(202, 12);
			this.button_Color.Name = "button_Color";
			this.button_Color.Size = new System.Drawing.Size(28, 28);
			this.button_Color.TabIndex = 31;
			this.button_Color.UseVisualStyleBackColor = false;
			this.button_Color.Visible = false;
			this.button_Color.Click += new System.EventHandler(this.button_Color_Click);
			// 
			// button_SaveSelection
			// 
			this.button_SaveSelection.BackColor = System.Drawing.SystemColors.Control;
			this.button_SaveSelection.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_SaveSelection.Image = ((System.Drawing.Image)(resources.GetObject("button_SaveSelection.Image")));
			this.button_SaveSelection.Location = new System.Drawing.Point(126, 12);
			this.button_SaveSelection.Name = "button_SaveSelection";
			this.button_SaveSelection.Size = new System.Drawing.Size(28, 28);
			this.button_SaveSelection.TabIndex = 32;
			this.button_SaveSelection.UseVisualStyleBackColor = false;
			this.button_SaveSelection.Click += new System.EventHandler(this.button_SaveSelection_Click);
			// 
			// button_FilterOrigin
			// 
			this.button_FilterOrigin.BackColor = System.Drawing.SystemColors.Control;
			this.button_FilterOrigin.Image = ((System.Drawing.Image)(resources.GetObject("button_FilterOrigin.Image")));
			this.button_FilterOrigin.Location = new System.Drawing.Point(164, 12);
			this.button_FilterOrigin.Name = "button_FilterOrigin";
			this.button_FilterOrigin.Size = new System.Drawing.Size(28, 28);
			this.button_FilterOrigin.TabIndex = 33;
			this.button_FilterOrigin.UseVisualStyleBackColor = false;
			this.button_FilterOrigin.Click += new System.EventHandler(this.button_FilterOrigin_Click);
			// 
			// button_2Point
			// 
			this.button_2Point.Image = ((System.Drawing.Image)(resources.GetObject("button_2Point.Image")));
			this.button_2Point.Location = new System.Drawing.Point(88, 12);
			this.button_2Point.Name = "button_2Point";
			this.button_2Point.Size = new System.Drawing.Size(28, 28);
			this.button_2Point.TabIndex = 34;
			this.button_2Point.UseVisualStyleBackColor = true;
			this.button_2Point.Click += new System.EventHandler(this.button_2Point_Click);
			// 
			// CSelectorForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(492, 186);
			this.Controls.Add(this.button_2Point);
			this.Controls.Add(this.button_FilterOrigin);
			this.Controls.Add(this.button_SaveSelection);
			this.Controls.Add(this.button_Color);
			this.Controls.Add(this.button_3Point);
			this.Controls.Add(this.button_Selection);
			this.Controls.Add(this.textBox_EntityName);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Help);
			this.Controls.Add(this.checkBox_OnOff);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Thickness);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox_Range);
			this.Controls.Add(this.tabControl_Selection);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CSelectorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Selezione Punti";
			this.TopMost = true;
			this.Closed += new System.EventHandler(this.CSelectorForm_Closed);
			this.Activated += new System.EventHandler(this.CSelectorForm_Activated);
			this.Load += new System.EventHandler(this.CSelectorForm_Load);
			this.tabControl_Selection.ResumeLayout(false);
			this.tabPage_Box1.ResumeLayout(false);
			this.tabPage_Box1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Box1)).EndInit();
			this.tabPage_Box2.ResumeLayout(false);
			this.tabPage_Box2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Box2)).EndInit();
			this.tabPage_Box3.ResumeLayout(false);
			this.tabPage_Box3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Box3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

      /// <summary>
      /// verifica che non ci siano duplicazioni della form
      /// </summary>
      /// <returns></returns>
      public static int GetIfCreated()
      {
         // Load sets the static reference and Closed clears it, so this returns 1 only between
         // those two events. A form that is constructed but not yet shown still reports 0.
         if (CRunningFormReference.selectorForm == null)
            return (0);
         else
            return (1);
      }
      /// <summary>
      /// Only these four texts are translated; the tab titles, label1, OK and the help button keep
      /// their designer text. Each key must match the Italian text passed here.
      /// </summary>
      private void StringTraduction()
      { 
         // Message Traduction

         label2.Text                  = diz.TrMsg("Spessore [m.]");
         checkBox_OnOff.Text          = diz.TrMsg("Attiva Filtraggio");
         this.Text                    = diz.TrMsg("Selezione Punti");
         button_Cancel.Text           = diz.TrMsg("Annulla");
      }

      private void CSelectorForm_Load(object sender, System.EventArgs e)
		{
			modelSelector = new PointCloudSelector.CSelector();
         // Registered here rather than in the constructor, so GetIfCreated counts only forms that
         // have loaded.
         CRunningFormReference.selectorForm = this;

         // Initialize selection Controls
			comboBox_Range.SelectedItem = "100.0";
			// Assigning SelectedItem in code does not raise SelectionChangeCommitted, so
			// rangeSelected is set by hand to match the shown item.
			rangeSelected = 100;
			// Setting Text raises TextChanged, which calls modelSelector; that is why the selector
			// must be created above. The handler sends thickness 1.0 to box 0.
			textBox_Thickness.Text = (1.0).ToString("0.0");
			// The box already starts unchecked, so CheckedChanged does not fire, and the disabled
			// state below has to be set explicitly.
			checkBox_OnOff.Checked = false;
			button_SaveSelection.Enabled = false;
			button_FilterOrigin.Enabled = false;
			textBox_Thickness.Enabled = false;
			comboBox_Range.Enabled = false;
			trackBar_Box1.Enabled = false;
			trackBar_Box2.Enabled = false;
			trackBar_Box3.Enabled = false;

			// Tells the selector that filtering is off and box 0 is active, matching the check box
			// and the first tab.
			modelSelector.SetDialogOnOffSelectionMgd(false);
			modelSelector.SetActiveBoxMgd(0);

         // Selection Buttons tips
         ToolTip toolTipNavigatorOn = new ToolTip();

         // Set up the delays for the ToolTip.
         toolTipNavigatorOn.AutoPopDelay   = 5000;
         toolTipNavigatorOn.InitialDelay   = 1000;
         toolTipNavigatorOn.ReshowDelay    = 500;
         toolTipNavigatorOn.ShowAlways     = true;

         // Set up the ToolTip text for the Buttons.
         toolTipNavigatorOn.SetToolTip(this.button_Selection, diz.TrMsg("Seleziona Entita'"));
         toolTipNavigatorOn.SetToolTip(this.button_3Point, diz.TrMsg("Seleziona 3 Punti"));
         toolTipNavigatorOn.SetToolTip(this.button_2Point, diz.TrMsg("Seleziona 2 Punti, il piano selezionato e' ortogonale al piano xy"));
         toolTipNavigatorOn.SetToolTip(this.button_Color,  diz.TrMsg("Seleziona Colore Filtraggio"));
         toolTipNavigatorOn.SetToolTip(this.button_SaveSelection, diz.TrMsg("Salva Selezione"));
         toolTipNavigatorOn.SetToolTip(this.button_FilterOrigin, diz.TrMsg("Setta Nuova Origine"));

         // Model Selection
         _entitySetter = new PointCloudSetter.CSetter();
         
         string nameEntity = _entitySetter.SelectUniqueEntityDataMgd();
         // An empty name means no entity was picked; then modelName stays null and no set id is
         // given to the selector until button_Selection succeeds.
         if (nameEntity != "")
         {  
            long pSetId = 0;
            //Name Model
            _entitySetter.GetUniqueEntityDataId(ref pSetId);
            //set the current model
            modelSelector.SelByPlaneSetId(pSetId);
            modelName = nameEntity;
            textBox_EntityName.Text = modelName;
         }

		}

		/// <summary>
		/// Filtering is switched off and the view refreshed while the selector still exists; only
		/// then is it disposed and the reference cleared.
		/// </summary>
		private void CSelectorForm_Closed(object sender, System.EventArgs e)
		{
			modelSelector.SetDialogOnOffSelectionMgd(false);
			modelSelector.RefreshMgd();
			modelSelector.Dispose();
         CRunningFormReference.selectorForm = null;
      }

		private void trackBar_Box1_Scroll(object sender, System.EventArgs e)
		{			
			// The form is hidden while the selector updates and redraws, then shown again; most
			// selector-driven handlers below follow the same pattern.
			this.Visible = false;
			// Each slider is reachable only on its own tab, so SelectedIndex is that slider's box.
			// The labels mark the slider ends as -Range/2 and +Range/2, with 500 at the middle.
			this.modelSelector.SetTrackBarBoxMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box1.Value, rangeSelected);
			this.modelSelector.RefreshMgd();
			this.Visible = true;
		}

		private void trackBar_Box2_Scroll(object sender, System.EventArgs e)
		{			
			this.Visible = false;
			this.modelSelector.SetTrackBarBoxMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box2.Value, rangeSelected);
			this.modelSelector.RefreshMgd();
			this.Visible = true;
		}

		private void trackBar_Box3_Scroll(object sender, System.EventArgs e)
		{		
			this.Visible = false;
			this.modelSelector.SetTrackBarBoxMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box3.Value, rangeSelected);
			this.modelSelector.RefreshMgd();
			this.Visible = true;
		}

		private void button_FilterOrigin_Click(object sender, System.EventArgs e)
		{
			if(tabControl_Selection.SelectedIndex == 0)
			{
				// Makes the current slider position the box's new origin. The slider is then reset
				// to 500, so later movement is measured from that origin. Setting Value in code
				// raises no Scroll event.
				modelSelector.SetBoxNewOriginMgd(tabControl_Selection.SelectedIndex, trackBar_Box1.Value, rangeSelected);
				trackBar_Box1.Value = 500;
			}
			else if(tabControl_Selection.SelectedIndex == 1)
			{
				modelSelector.SetBoxNewOriginMgd(tabControl_Selection.SelectedIndex, trackBar_Box2.Value, rangeSelected);
				trackBar_Box2.Value = 500;
			}
			else if(tabControl_Selection.SelectedIndex == 2)
			{
				modelSelector.SetBoxNewOriginMgd(tabControl_Selection.SelectedIndex, trackBar_Box3.Value, rangeSelected);
				trackBar_Box3.Value = 500;
			}
		}

		private void comboBox_Range_SelectionChangeCommitted(object sender, System.EventArgs e)
		{			
			// Maps each item string to its double; a string outside the list leaves rangeSelected
			// unchanged.
			string myString = comboBox_Range.SelectedItem.ToString();
			if(myString == "0.001")
				rangeSelected = 0.001;
			else if(myString == "0.01")
				rangeSelected = 0.01;
			else if(myString == "0.1")
				rangeSelected = 0.1;
			else if(myString == "1.0")
				rangeSelected = 1.0;
			else if(myString == "10.0")
				rangeSelected = 10.0;
			else if(myString == "100.0")
				rangeSelected = 100.0;
			else if(myString == "1000.0")
				rangeSelected = 1000.0;
			else if(myString == "10000.0")
				rangeSelected = 10000.0;
			else if(myString == "100000.0")
				rangeSelected = 100000.0;

			// Only the current tab's slider is recentred; the other tabs keep their positions. No
			// Scroll event fires, so the selector hears nothing until the next drag.
			if(tabControl_Selection.SelectedIndex == 0)
				trackBar_Box1.Value = 500;
			else if(tabControl_Selection.SelectedIndex == 1)
				trackBar_Box2.Value = 500;
			else if(tabControl_Selection.SelectedIndex == 2)
				trackBar_Box3.Value = 500;
		}

		private void checkBox_OnOff_CheckedChanged(object sender, System.EventArgs e)
		{
			// All the filtering controls are enabled or disabled together with the check box, and
			// then the selector is told the new state and redrawn.
			this.Visible = false;
			// definisce se i controlli sono abilitati e se e' selezionata la rappresentazione non filtrata
			if(!checkBox_OnOff.Checked)
			{
				button_SaveSelection.Enabled = false;
				button_FilterOrigin.Enabled = false;
				textBox_Thickness.Enabled = false;
				comboBox_Range.Enabled = false;
				trackBar_Box1.Enabled = false;
				trackBar_Box2.Enabled = false;
				trackBar_Box3.Enabled = false;
			}
			else
			{
				button_SaveSelection.Enabled = true;
				button_FilterOrigin.Enabled = true;
				textBox_Thickness.Enabled = true;
				comboBox_Range.Enabled = true;
				trackBar_Box1.Enabled = true;
				trackBar_Box2.Enabled = true;
				trackBar_Box3.Enabled = true;
			}
			modelSelector.SetDialogOnOffSelectionMgd(checkBox_OnOff.Checked);
			modelSelector.RefreshMgd();	
			this.Visible = true;
		}

		private void textBox_Thickness_TextChanged(object sender, System.EventArgs e)
		{
			this.Visible = false;
			// definisce il valore dello spessore di affettamento
			try
			{
				// Zero or negative values are replaced by 1, for example "0" or "-2" gives 1,
				// while "2.5" passes through. The parse uses the current culture.
				if(double.Parse(textBox_Thickness.Text) <= 0.0)
					this.modelSelector.SetThicknessMgd(tabControl_Selection.SelectedIndex, 1);
				else
					this.modelSelector.SetThicknessMgd(tabControl_Selection.SelectedIndex, double.Parse(textBox_Thickness.Text));
			}
			catch(FormatException)				
			{
				// Empty or non-numeric text, such as "" or "abc", also falls back to thickness 1.
				this.modelSelector.SetThicknessMgd(tabControl_Selection.SelectedIndex, 1);
			}
			this.Visible = true;
		}

		private void tabControl_Selection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The newly shown tab becomes the active box, and it receives the thickness now in the
			// text box. Here a parsed value of zero or less is passed as it is.
			this.modelSelector.SetActiveBoxMgd(this.tabControl_Selection.SelectedIndex);
			double thickness;
			if(!double.TryParse(this.textBox_Thickness.Text, out thickness))
				thickness = 1;
			this.modelSelector.SetThicknessMgd(this.tabControl_Selection.SelectedIndex, thickness);			
		}

		private void button_Selection_Click(object sender, System.EventArgs e)
		{
         this.Visible = false;
         // If an empty name comes back, the previous modelName and display are kept.
         string nameEntity = modelSelector.SelectEntityMgd();
         if (nameEntity != "")
         {
            this.modelName = nameEntity;
            this.textBox_EntityName.Text = this.modelName;
         }
         this.Visible = true;
		}

		private void button_3Point_Click(object sender, System.EventArgs e)
		{				
			this.Visible = false;
			// The selector builds the plane for the current tab's box while the form is hidden.
			this.modelSelector.Set3PointPlaneMgd(this.tabControl_Selection.SelectedIndex);
			this.Visible = true;
		}

		private void button_SaveSelection_Click(object sender, System.EventArgs e)
	   {
			this.Visible = false;
         // After saving, the selection names for modelName are fetched and pushed to the shared
         // list view, so it shows the new selection.
         modelSelector.SaveSelectionMgd(false);
         string[] mySelectionName = modelSelector.GetSelectionNameMgd(this.modelName);
         CRunningFormReference.listViewSubject.UpdateModelSelections(this.modelName, mySelectionName);
         this.Visible = true;
		} 

		private void button_Color_Click(object sender, System.EventArgs e)
		{					
		}

		private void CSelectorForm_Activated(object sender, System.EventArgs e)
		{
			// TopMost is reasserted on every activation.
			this.TopMost = true;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
      {
         // OK and Cancel both just close the form; the Closed handler does all the cleanup. The
         // designer also gives Cancel DialogResult.Cancel.
         this.Close();
      }

      private void button_Cancel_Click(object sender, System.EventArgs e)
      {
         this.Close();
      }

      private void button_Help_Click(object sender, System.EventArgs e)
      {
         // The help file is expected in a Help folder next to the running assembly. The topic name
         // goes through the translator, so each language can map to its own page.
         string pcFileIndex = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         pcFileIndex += "\\Help\\CDHelp.chm";
         Help.ShowHelp (this, pcFileIndex, diz.TrMsg("Selezione_e_Visualizzazione_cd_pcls_.htm"));
      }

        private void button_2Point_Click(object sender, EventArgs e)
        {
			this.Visible = false;
            // Same pattern as the three-point button, but it uses the two-point, z-axis plane call
            // for the current box.
            this.modelSelector.Set2Point_zaxisPlaneMgd(this.tabControl_Selection.SelectedIndex);
            this.Visible = true;
        }
    }


}
