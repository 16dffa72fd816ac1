/*
 * Edits the display settings of one point-cloud entity through a CSetter that Load creates and the
 * Closed handler disposes. Load stores the form in the static CRunningFormReference.setterForm,
 * registers it as an observer of listViewSubject, picks the entity and fills the controls through
 * SetModelParams; the select button later refills them the same way. Each control handler passes
 * its value straight to the setter, with the option choices sent as the codes 1, 2 or 3. The list
 * view holds the entity's named point selections, and checking, renaming or deleting an item
 * activates, renames or erases the selection in the setter. The width flag is read from
 * application settings and written back only by OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Quatania;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using System.Reflection;
using System.IO;
using Quatania.GenericForms;
using Quatania.CDTranslatorMgd;

using PointCloudSetter;

namespace PointCloudForm
{
    public class CSetterForm : System.Windows.Forms.Form, IObserver
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButton_TrianglesLayerColor;
        private System.Windows.Forms.RadioButton radioButton_TrianglesRGBColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.CheckBox checkBox_DynamicZoom;
        private System.Windows.Forms.RadioButton radioButton_Tri;
        private System.Windows.Forms.RadioButton radioButton_PointsTri;
        private System.Windows.Forms.RadioButton radioButton_Points;
        private System.Windows.Forms.Button button_SelectEntity;
        private System.Windows.Forms.ListView listView_Selection;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.RadioButton radioButton_PointsLayerColor;
        private System.Windows.Forms.RadioButton radioButton_PointsRGBColor;
        private System.Windows.Forms.Button button_Help;        
        private System.Windows.Forms.TextBox textBox_NPV2D;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button_Save_Ascii_Selection;
        private System.Windows.Forms.GroupBox groupBox4;
        private Button button_matimp;
        private Button button_matexp;
        private Button button_invert;
        private Button button_wide;
        /// <summary>
        /// Created in Load and disposed in the Closed handler, so every handler that uses it
        /// depends on Load having already run.
        /// </summary>
        private PointCloudSetter.CSetter entitySetter = null;
        private System.Windows.Forms.TextBox textBox_EntityName;
        private ContextMenuStrip contextMenuStripList;
        private ToolStripMenuItem rinominaToolStripMenuItem;
        private ToolStripMenuItem eliminaToolStripMenuItem;
        private Label label2;
        private TextBox textBox_NPV3D;
        private Label label3;
        private TextBox textBox_DIMPN;
        /// <summary>
        /// Name of the entity whose settings are shown. SetModelParams and the matrix buttons set
        /// it, and UpdateListView ignores updates for any other name.
        /// </summary>
        private string modelName;
        /// <summary>
        /// Old name of a selection. BeforeLabelEdit stores it for AfterLabelEdit, and the delete
        /// menu item stores the name it erases.
        /// </summary>
        private string selectionName;
        /// <summary>
        /// Translation dictionary for PointCloudInterface.dll. The constructor loads it before
        /// StringTraduction, which needs it.
        /// </summary>
        private IDizionarioMgd diz;


        /// <summary>
        /// The only thing disposed here is the designer's components container; the setter is
        /// disposed in the Closed handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls with their Italian texts, which StringTraduction then replaces. Most
        /// option buttons are wired to Click, but the triangle "Da File" button is wired to
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSetterForm));
            this.listView_Selection = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton_TrianglesLayerColor = new System.Windows.Forms.RadioButton();
            this.radioButton_TrianglesRGBColor = new System.Windows.Forms.RadioButton();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.checkBox_DynamicZoom = new System.Windows.Forms.CheckBox();
            this.radioButton_Tri = new System.Windows.Forms.RadioButton();
            this.radioButton_PointsTri = new System.Windows.Forms.RadioButton();
            this.radioButton_Points = new System.Windows.Forms.RadioButton();
            this.button_SelectEntity = new System.Windows.Forms.Button();
            this.textBox_EntityName = new System.Windows.Forms.TextBox();
            this.radioButton_PointsLayerColor = new System.Windows.Forms.RadioButton();
            this.radioButton_PointsRGBColor = new System.Windows.Forms.RadioButton();
            this.button_Help = new System.Windows.Forms.Button();
            this.textBox_NPV2D = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button_Save_Ascii_Selection = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_invert = new System.Windows.Forms.Button();
            this.button_matexp = new System.Windows.Forms.Button();
            this.button_matimp = new System.Windows.Forms.Button();
            this.button_wide = new System.Windows.Forms.Button();
            this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rinominaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_NPV3D = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_DIMPN = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.contextMenuStripList.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Selection
            // 
            this.listView_Selection.BackColor = System.Drawing.SystemColors.Window;
            this.listView_Selection.CheckBoxes = true;
            this.listView_Selection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_Selection.FullRowSelect = true;
            this.listView_Selection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Selection.LabelEdit = true;
            this.listView_Selection.Location = new System.Drawing.Point(260, 12);
            this.listView_Selection.Name = "listView_Selection";
            this.listView_Selection.Size = new System.Drawing.Size(230, 228);
            this.listView_Selection.TabIndex = 11;
            this.listView_Selection.UseCompatibleStateImageBehavior = false;
            this.listView_Selection.View = System.Windows.Forms.View.Details;
            this.listView_Selection.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_Selection_AfterLabelEdit);
            this.listView_Selection.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_Selection_BeforeLabelEdit);
            this.listView_Selection.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_Selection_ItemCheck);
            this.listView_Selection.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_Selection_MouseClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Lista di Selezioni di Punti";
            this.columnHeader1.Width = 240;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(9, 291);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Max. Elementi Visibili";
            // 
            // radioButton_TrianglesLayerColor
            // 
            this.radioButton_TrianglesLayerColor.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_TrianglesLayerColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_TrianglesLayerColor.Location = new System.Drawing.Point(16, 15);
            this.radioButton_TrianglesLayerColor.Name = "radioButton_TrianglesLayerColor";
            this.radioButton_TrianglesLayerColor.Size = new System.Drawing.Size(152, 16);
            this.radioButton_TrianglesLayerColor.TabIndex = 0;
            this.radioButton_TrianglesLayerColor.Text = "Da Layer";
            this.radioButton_TrianglesLayerColor.UseVisualStyleBackColor = false;
            this.radioButton_TrianglesLayerColor.Click += new System.EventHandler(this.radioButton_TrianglesLayerColor_Click);
            // 
            // radioButton_TrianglesRGBColor
            // 
            this.radioButton_TrianglesRGBColor.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_TrianglesRGBColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_TrianglesRGBColor.Location = new System.Drawing.Point(16, 35);
            this.radioButton_TrianglesRGBColor.Name = "radioButton_TrianglesRGBColor";
            this.radioButton_TrianglesRGBColor.Size = new System.Drawing.Size(140, 16);
            this.radioButton_TrianglesRGBColor.TabIndex = 1;
            this.radioButton_TrianglesRGBColor.Text = "Da File";
            this.radioButton_TrianglesRGBColor.UseVisualStyleBackColor = false;
            this.radioButton_TrianglesRGBColor.CheckedChanged += new System.EventHandler(this.radioButton_TrianglesRGBColor_CheckedChanged);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_OK.BackColor = System.Drawing.SystemColors.Control;
            this.button_OK.Location = new System.Drawing.Point(10, 367);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(61, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(80, 367);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(61, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Annulla";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // checkBox_DynamicZoom
            // 
            this.checkBox_DynamicZoom.BackColor = System.Drawing.SystemColors.Control;
            this.checkBox_DynamicZoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBox_DynamicZoom.Location = new System.Drawing.Point(340, 337);
            this.checkBox_DynamicZoom.Name = "checkBox_DynamicZoom";
            this.checkBox_DynamicZoom.Size = new System.Drawing.Size(116, 24);
            this.checkBox_DynamicZoom.TabIndex = 7;
            this.checkBox_DynamicZoom.Text = "Zoom Dinamico";
            this.checkBox_DynamicZoom.UseVisualStyleBackColor = false;
            this.checkBox_DynamicZoom.Visible = false;
            this.checkBox_DynamicZoom.CheckedChanged += new System.EventHandler(this.checkBox_Zoom_CheckedChanged);
            // 
            // radioButton_Tri
            // 
            this.radioButton_Tri.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_Tri.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_Tri.Location = new System.Drawing.Point(16, 40);
            this.radioButton_Tri.Name = "radioButton_Tri";
            this.radioButton_Tri.Size = new System.Drawing.Size(148, 16);
            this.radioButton_Tri.TabIndex = 17;
            this.radioButton_Tri.Text = "Solo Triangoli";
            this.radioButton_Tri.UseVisualStyleBackColor = false;
            this.radioButton_Tri.Click += new System.EventHandler(this.radioButton_Tri_Click);
            // 
            // radioButton_PointsTri
            // 
            this.radioButton_PointsTri.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_PointsTri.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_PointsTri.Location = new System.Drawing.Point(16, 60);
            this.radioButton_PointsTri.Name = "radioButton_PointsTri";
            this.radioButton_PointsTri.Size = new System.Drawing.Size(160, 16);
            this.radioButton_PointsTri.TabIndex = 18;
            this.radioButton_PointsTri.Text = "Punti e Triangoli";
            this.radioButton_PointsTri.UseVisualStyleBackColor = false;
            this.radioButton_PointsTri.Click += new System.EventHandler(this.radioButton_PointsTri_Click);
            // 
            // radioButton_Points
            // 
            this.radioButton_Points.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_Points.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_Points.Location = new System.Drawing.Point(16, 20);
            this.radioButton_Points.Name = "radioButton_Points";
            this.radioButton_Points.Size = new System.Drawing.Size(128, 16);
            this.radioButton_Points.TabIndex = 16;
            this.radioButton_Points.Text = "Solo Punti";
            this.radioButton_Points.UseVisualStyleBackColor = false;
            this.radioButton_Points.Click += new System.EventHandler(this.radioButton_Points_Click);
            // 
            // button_SelectEntity
            // 
            this.button_SelectEntity.BackColor = System.Drawing.SystemColors.Control;
            this.button_SelectEntity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
            this.button_SelectEntity.Location = new System.Drawing.Point(12, 9);
            this.button_SelectEntity.Name = "button_SelectEntity";
            this.button_SelectEntity.Size = new System.Drawing.Size(28, 28);
            this.button_SelectEntity.TabIndex = 14;
            this.button_SelectEntity.UseVisualStyleBackColor = false;
            this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
            // 
            // textBox_EntityName
            // 
            this.textBox_EntityName.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_EntityName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_EntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_EntityName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_EntityName.Location = new System.Drawing.Point(45, 17);
            this.textBox_EntityName.Name = "textBox_EntityName";
            this.textBox_EntityName.ReadOnly = true;
            this.textBox_EntityName.Size = new System.Drawing.Size(195, 13);
            this.textBox_EntityName.TabIndex = 29;
            // 
            // radioButton_PointsLayerColor
            // 
            this.radioButton_PointsLayerColor.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_PointsLayerColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_PointsLayerColor.Location = new System.Drawing.Point(16, 18);
            this.radioButton_PointsLayerColor.Name = "radioButton_PointsLayerColor";
            this.radioButton_PointsLayerColor.Size = new System.Drawing.Size(132, 16);
            this.radioButton_PointsLayerColor.TabIndex = 0;
            this.radioButton_PointsLayerColor.Text = "Da Layer";
            this.radioButton_PointsLayerColor.UseVisualStyleBackColor = false;
            this.radioButton_PointsLayerColor.Click += new System.EventHandler(this.radioButton_PointsLayerColor_Click);
            // 
            // radioButton_PointsRGBColor
            // 
            this.radioButton_PointsRGBColor.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton_PointsRGBColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton_PointsRGBColor.Location = new System.Drawing.Point(16, 38);
            this.radioButton_PointsRGBColor.Name = "radioButton_PointsRGBColor";
            this.radioButton_PointsRGBColor.Size = new System.Drawing.Size(124, 16);
            this.radioButton_PointsRGBColor.TabIndex = 1;
            this.radioButton_PointsRGBColor.Text = "Da File";
            this.radioButton_PointsRGBColor.UseVisualStyleBackColor = false;
            this.radioButton_PointsRGBColor.Click += new System.EventHandler(this.radioButton_PointsRGBColor_Click);
            // 
            // button_Help
            // 
            this.button_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Help.BackColor = System.Drawing.SystemColors.Control;
            this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Help.Location = new System.Drawing.Point(150, 367);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(41, 23);
            this.button_Help.TabIndex = 13;
            this.button_Help.Text = "?";
            this.button_Help.UseVisualStyleBackColor = false;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // textBox_NPV2D
            // 
            this.textBox_NPV2D.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_NPV2D.Location = new System.Drawing.Point(142, 288);
            this.textBox_NPV2D.Name = "textBox_NPV2D";
            this.textBox_NPV2D.Size = new System.Drawing.Size(98, 20);
            this.textBox_NPV2D.TabIndex = 0;
            this.textBox_NPV2D.Text = "textBox1";
            this.textBox_NPV2D.TextChanged += new System.EventHandler(this.textBox_NPV2D_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.radioButton_PointsLayerColor);
            this.groupBox1.Controls.Add(this.radioButton_PointsRGBColor);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(12, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 61);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Colore Punti";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton_PointsTri);
            this.groupBox2.Controls.Add(this.radioButton_Tri);
            this.groupBox2.Controls.Add(this.radioButton_Points);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(12, 184);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(228, 87);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Visualizzazione";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton_TrianglesRGBColor);
            this.groupBox3.Controls.Add(this.radioButton_TrianglesLayerColor);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox3.Location = new System.Drawing.Point(12, 117);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(230, 61);
            this.groupBox3.TabIndex = 32;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Colore Triangoli";
            // 
            // button_Save_Ascii_Selection
            // 
            this.button_Save_Ascii_Selection.Location = new System.Drawing.Point(260, 248);
            this.button_Save_Ascii_Selection.Name = "button_Save_Ascii_Selection";
            this.button_Save_Ascii_Selection.Size = new System.Drawing.Size(230, 23);
            this.button_Save_Ascii_Selection.TabIndex = 33;
            this.button_Save_Ascii_Selection.Text = "Esporta ASCII Selezioni";
            this.button_Save_Ascii_Selection.Click += new System.EventHandler(this.button_Save_Ascii_Selection_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button_invert);
            this.groupBox4.Controls.Add(this.button_matexp);
            this.groupBox4.Controls.Add(this.button_matimp);
            this.groupBox4.Location = new System.Drawing.Point(260, 282);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(230, 48);
            this.groupBox4.TabIndex = 34;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Import/Export matrice";
            // 
            // button_invert
            // 
            this.button_invert.Location = new System.Drawing.Point(115, 16);
            this.button_invert.Name = "button_invert";
            this.button_invert.Size = new System.Drawing.Size(98, 25);
            this.button_invert.TabIndex = 33;
            this.button_invert.Text = "Annulla Rot.Tra.";
            this.button_invert.UseVisualStyleBackColor = true;
            this.button_invert.Click += new System.EventHandler(this.button_invert_Click);
            // 
            // button_matexp
            // 
            this.button_matexp.Image = global::PointCloudForm.Properties.Resources.matrixExport;
            this.button_matexp.Location = new System.Drawing.Point(66, 17);
            this.button_matexp.Name = "button_matexp";
            this.button_matexp.Size = new System.Drawing.Size(35, 25);
            this.button_matexp.TabIndex = 32;
            this.button_matexp.UseVisualStyleBackColor = true;
            this.button_matexp.Click += new System.EventHandler(this.button_matexp_Click);
            // 
            // button_matimp
            // 
            this.button_matimp.Image = global::PointCloudForm.Properties.Resources.matrixImport;
            this.button_matimp.Location = new System.Drawing.Point(17, 17);
            this.button_matimp.Name = "button_matimp";
            this.button_matimp.Size = new System.Drawing.Size(35, 25);
            this.button_matimp.TabIndex = 31;
            this.button_matimp.UseVisualStyleBackColor = true;
            this.button_matimp.Click += new System.EventHandler(this.button_matimp_Click);
            // 
            // button_wide
            // 
            this.button_wide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_wide.Location = new System.Drawing.Point(200, 367);
            this.button_wide.Name = "button_wide";
            this.button_wide.Size = new System.Drawing.Size(41, 23);
            this.button_wide.TabIndex = 35;
            this.button_wide.Text = ">>";
            this.button_wide.UseVisualStyleBackColor = true;
            this.button_wide.Click += new System.EventHandler(this.button_wide_Click);
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rinominaToolStripMenuItem,
            this.eliminaToolStripMenuItem});
            this.contextMenuStripList.Name = "contextMenuStripList";
            this.contextMenuStripList.Size = new System.Drawing.Size(126, 48);
            // 
            // rinominaToolStripMenuItem
            // 
            this.rinominaToolStripMenuItem.Name = "rinominaToolStripMenuItem";
            this.rinominaToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.rinominaToolStripMenuItem.Text = "Rinomina";
            this.rinominaToolStripMenuItem.Click += new System.EventHandler(this.rinominaToolStripMenuItem_Click);
            // 
            // eliminaToolStripMenuItem
            // 
            this.eliminaToolStripMenuItem.Name = "eliminaToolStripMenuItem";
            this.eliminaToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.eliminaToolStripMenuItem.Text = "Elimina";
            this.eliminaToolStripMenuItem.Click += new System.EventHandler(this.eliminaToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(9, 316);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Max. Punti Visibili 3D";
            this.label2.Visible = false;
            // 
            // textBox_NPV3D
            // 
            this.textBox_NPV3D.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_NPV3D.Location = new System.Drawing.Point(142, 313);
            this.textBox_NPV3D.Name = "textBox_NPV3D";
            this.textBox_NPV3D.Size = new System.Drawing.Size(98, 20);
            this.textBox_NPV3D.TabIndex = 36;
            this.textBox_NPV3D.Text = "textBox1";
            this.textBox_NPV3D.Visible = false;
            this.textBox_NPV3D.TextChanged += new System.EventHandler(this.textBox_NPV3D_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(9, 328);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "Dimensione Punti ( m )";
            // 
            // textBox_DIMPN
            // 
            this.textBox_DIMPN.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_DIMPN.Location = new System.Drawing.Point(142, 325);
            this.textBox_DIMPN.Name = "textBox_DIMPN";
            this.textBox_DIMPN.Size = new System.Drawing.Size(98, 20);
            this.textBox_DIMPN.TabIndex = 38;
            this.textBox_DIMPN.Text = "textBox1";
            this.textBox_DIMPN.TextChanged += new System.EventHandler(this.textBox_DIMPN_TextChanged);
            // 
            // CSetterForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(502, 397);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_DIMPN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_NPV3D);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_Save_Ascii_Selection);
            this.Controls.Add(this.checkBox_DynamicZoom);
            this.Controls.Add(this.button_SelectEntity);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_wide);
            this.Controls.Add(this.textBox_EntityName);
            this.Controls.Add(this.listView_Selection);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_NPV2D);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CSetterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestione Entita";
            this.Activated += new System.EventHandler(this.CSetterForm_Activated);
            this.Closed += new System.EventHandler(this.CSetterForm_Closed);
            this.Load += new System.EventHandler(this.CSetterForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.contextMenuStripList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Returns 1 between Load, which sets the static reference, and the Closed handler, which
        /// clears it; at any other time it returns 0.
        /// </summary>
        public static int GetIfCreated()
        {
            if (CRunningFormReference.setterForm == null)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// True means the narrow 260-pixel layout with the selection list hidden off to the right.
        /// button_wide toggles it, and only OK saves it, so closing with Cancel keeps the stored
        /// setting unchanged.
        /// </summary>
        private bool _shortwidth = true;

        public CSetterForm()
        {
            // Must come before StringTraduction, which calls TrMsg on this dictionary.
            diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            InitializeComponent();

            // Temporary width; Load sets the final width from the saved flag.
            Width = 260;
            _shortwidth = PointCloudForm.Properties.Settings.Default.setter_shortwidth;

            StringTraduction();
        }

        ~CSetterForm()
        {
        }

        /// <summary>
        /// Replaces the designer texts with translations, using the Italian designer strings as
        /// lookup keys.
        /// </summary>
        private void StringTraduction() 
        {
            this.columnHeader1.Text = diz.TrMsg("Lista di Selezioni di Punti");
            this.label1.Text = diz.TrMsg("Max. Elementi Visibili");
            this.radioButton_TrianglesLayerColor.Text = diz.TrMsg("Da Layer");
            this.radioButton_TrianglesRGBColor.Text = diz.TrMsg("Da File");

            this.checkBox_DynamicZoom.Text = diz.TrMsg("Zoom Dinamico");
            this.radioButton_Tri.Text = diz.TrMsg("Solo Triangoli");
            this.radioButton_PointsTri.Text = diz.TrMsg("Punti e Triangoli");
            this.radioButton_Points.Text = diz.TrMsg("Solo Punti");

            this.radioButton_PointsLayerColor.Text = diz.TrMsg("Da Layer");
            this.radioButton_PointsRGBColor.Text = diz.TrMsg("Da File");

            this.groupBox1.Text = diz.TrMsg("Colore Punti");
            this.groupBox2.Text = diz.TrMsg("Visualizzazione");
            this.groupBox3.Text = diz.TrMsg("Colore Triangoli");
            this.Text = diz.TrMsg("Gestione Entita"); 
            button_Save_Ascii_Selection.Text = diz.TrMsg("Esporta ASCII Selezioni");

            button_invert.Text = diz.TrMsg("Annulla Rot.Tra.");
            groupBox4.Text = diz.TrMsg("Import/Export matrice");

            button_Cancel.Text = diz.TrMsg("Annulla");
        }

        #region evento_caricamento_finestra
        /// <summary>
        /// The setter is created first because the default values set below raise events whose
        /// handlers call into it.
        /// </summary>
        private void CSetterForm_Load(object sender, System.EventArgs e)
        {
            this.entitySetter = new CSetter();
            CRunningFormReference.setterForm = this;
            CRunningFormReference.listViewSubject.RegisterObserver(this);
            
            //Imposta Default Dialogo
            this.checkBox_DynamicZoom.Checked = false;
            this.radioButton_Points.Checked = true;
            this.radioButton_Tri.Checked = false;
            this.radioButton_PointsTri.Checked = false;

            // Setting Checked in code raises no Click event, so the point-colour and display-mode
            // defaults are not sent to the setter here.
            this.radioButton_PointsLayerColor.Checked = false;
            this.radioButton_PointsRGBColor.Checked = true;

            this.radioButton_TrianglesLayerColor.Checked = false;
            // This does raise CheckedChanged on the triangle RGB button, so SetTriangleColorMgd(2)
            // is sent to the setter during Load.
            this.radioButton_TrianglesRGBColor.Checked = true;

            // Each of these assignments raises TextChanged, so 200000, 100000 and 0.002 reach the
            // setter before any entity has been read.
            this.textBox_NPV2D.Text = "200000";
            this.textBox_NPV3D.Text = "100000";
            // ToString and the double.Parse in textBox_DIMPN_TextChanged both use the current
            // culture, so the decimal separator written here parses back.
            this.textBox_DIMPN.Text = (0.002).ToString();
            this.textBox_EntityName.Text = this.diz.TrMsg("Nessuna Entita' Selezionata");

            ToolTip toolTip = new ToolTip();
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            toolTip.SetToolTip(this.button_SelectEntity, this.diz.TrMsg("Seleziona Entita'"));
            toolTip.SetToolTip(this.button_matimp, this.diz.TrMsg("Importa Matrice di rototraslazione"));
            toolTip.SetToolTip(this.button_matexp, this.diz.TrMsg("Esporta Matrice di rototraslazione"));
            toolTip.SetToolTip(this.button_invert, this.diz.TrMsg("Annulla la rototraslazione della nuvola"));

            // Restores the saved width; the wide value used here is 518, while button_wide uses
            // 515.
            _shortwidth = PointCloudForm.Properties.Settings.Default.setter_shortwidth;
            
            if (!_shortwidth)
            {
                this.Width = 518;
                button_wide.Text = "<<";
            }
            else
            {
                this.Width = 260;
                button_wide.Text = ">>";
            }
            
            // An empty name means no entity was found, and SetModelParams then leaves the defaults
            // set above in place.
            string mName = entitySetter.SelectUniqueEntityDataMgd();
            if (mName != "")
            {
                long id = 0;
                entitySetter.GetUniqueEntityDataId(ref id);
            }

            SetModelParams(mName);
        }
        #endregion

        #region evento_chiusura_finestra
        /// <summary>
        /// Clears and redraws the entity's selection before disposing the setter. It then removes
        /// the observer and the static reference, so GetIfCreated returns 0 again.
        /// </summary>
        private void CSetterForm_Closed(object sender, System.EventArgs e)
        {
            entitySetter.ResetSelectionMgd();
            entitySetter.RefreshMgd();
            entitySetter.Dispose();
            CRunningFormReference.listViewSubject.RemoveObserver(this);
            CRunningFormReference.setterForm = null;
        }
        #endregion

        #region evento_ZoomDinamico
        /// <summary>
        /// The check box is hidden, so in practice this handler runs when SetModelParams copies the
        /// setter's stored value into it.
        /// </summary>
        private void checkBox_Zoom_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetDynamicZoomMgd(this.checkBox_DynamicZoom.Checked);
            this.Visible = true;
        }
        #endregion

        #region eventi_visualizzazione_e_colori
        /// <summary>
        /// Display-mode codes are 1 for points only, 2 for triangles only and 3 for both;
        /// SetModelParams reads them back with the same meaning. Each of these handlers hides the
        /// form while the setter call runs and then shows it again.
        /// </summary>
        private void radioButton_Points_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetPointTriModeMgd(1);
            this.Visible = true;
        }

        private void radioButton_Tri_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetPointTriModeMgd(2);
            this.Visible = true;
        }

        private void radioButton_PointsTri_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetPointTriModeMgd(3);
            this.Visible = true;
        }

        /// <summary>
        /// Point colour code 1 takes the colour from the layer; code 2 takes it from the file data.
        /// </summary>
        private void radioButton_PointsLayerColor_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetPointColorMgd(1);
            this.Visible = true;
        }

        private void radioButton_PointsRGBColor_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetPointColorMgd(2);
            this.Visible = true;
        }

        /// <summary>
        /// Triangle colour uses the same codes as point colour: 1 for layer, 2 for file.
        /// </summary>
        private void radioButton_TrianglesLayerColor_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            entitySetter.SetTriangleColorMgd(1);
            this.Visible = true;
        }
        
        /// <summary>
        /// CheckedChanged fires both on uncheck and on changes made in code, so the early return
        /// limits the call to the moment the button becomes checked.
        /// </summary>
        private void radioButton_TrianglesRGBColor_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.radioButton_TrianglesRGBColor.Checked)
                return;
            this.Visible = false;
            entitySetter.SetTriangleColorMgd(2);
            this.Visible = true;
        }
        #endregion

        #region eventi_max_num_elementi
        /// <summary>
        /// Runs on every keystroke as well as on text set by Load and SetModelParams. UInt32.Parse
        /// rejects a minus sign, so the only non-positive result is 0. Zero, non-numeric or empty
        /// text and values above uint.MaxValue all send 200000 instead: "abc" throws
        /// FormatException and "5000000000" throws OverflowException, so both give 200000.
        /// </summary>
        private void textBox_NPV2D_TextChanged(object sender, System.EventArgs e)
        {
            this.Visible = false;

            try
            {
                uint num = UInt32.Parse(this.textBox_NPV2D.Text);

                if (num <= 0)
                    entitySetter.SetMaxNumPointsInsideVport2DMgd(200000);
                else
                    entitySetter.SetMaxNumPointsInsideVport2DMgd(num);
            }
            catch (FormatException exc)
            {
                entitySetter.SetMaxNumPointsInsideVport2DMgd(200000);
            }
            catch (OverflowException)
            {
                entitySetter.SetMaxNumPointsInsideVport2DMgd(200000);
            }
            this.Visible = true;
        }

        /// <summary>
        /// Same parsing as the 2D box, with 100000 as the fallback value; this box and its label
        /// are hidden.
        /// </summary>
        private void textBox_NPV3D_TextChanged(object sender, System.EventArgs e)
        {
            this.Visible = false;

            try
            {
                uint num = UInt32.Parse(this.textBox_NPV3D.Text);

                if (num <= 0)
                    entitySetter.SetMaxNumPointsInsideVport3DMgd(100000);
                else
                    entitySetter.SetMaxNumPointsInsideVport3DMgd(num);
            }
            catch (FormatException exc)
            {
                entitySetter.SetMaxNumPointsInsideVport3DMgd(100000);
            }
            catch (OverflowException)
            {
                entitySetter.SetMaxNumPointsInsideVport3DMgd(100000);
            }
            this.Visible = true;
        }

        /// <summary>
        /// Parses with the current culture, so under an Italian culture "0,005" gives 0.005. Zero,
        /// negative or unparseable text, such as "-1" or "x", sends 0.002 instead.
        /// </summary>
        private void textBox_DIMPN_TextChanged(object sender, System.EventArgs e)
        {
            this.Visible = false;

            try
            {
                double num = double.Parse(this.textBox_DIMPN.Text);

                if (num <= 0)
                    entitySetter.SetDimPointsInsideVportMgd(0.002);
                else
                    entitySetter.SetDimPointsInsideVportMgd(num);
            }
            catch (FormatException exc)
            {
                entitySetter.SetDimPointsInsideVportMgd(0.002);
            }
            this.Visible = true;
        }
        #endregion

        #region evento_seleziona_entita
        /// <summary>
        /// SelectEntityDataMgd returns an empty name when nothing is picked, and SetModelParams
        /// then leaves every control as it was.
        /// </summary>
        private void button_SelectEntity_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            string mName = entitySetter.SelectEntityDataMgd();
            SetModelParams(mName);
            this.Visible = true;
        }
        #endregion

        #region funzione_di_inizializzazione_finestra
        /// <summary>
        /// Copies the setter's stored settings for the entity into the controls. A stored 0 is
        /// shown as the default value, and because writing the text raises TextChanged, that
        /// default is then sent back to the setter. Option codes other than the known ones leave
        /// the buttons unchanged.
        /// </summary>
        private void SetModelParams(string mName)
        {
            if (mName != "")
            {
                modelName = mName;
                
                this.textBox_EntityName.Text = this.modelName;

                uint num2D = entitySetter.GetMaxNumPointsInsideVport2DMgd();
                if (num2D == 0)
                    num2D = 200000;
                this.textBox_NPV2D.Text = num2D.ToString();

                uint num3D = entitySetter.GetMaxNumPointsInsideVport3DMgd();
                if (num3D == 0)
                    num3D = 100000;
                this.textBox_NPV3D.Text = num3D.ToString();

                double dim = entitySetter.GetDimPointsInsideVportMgd();
                if (dim == 0)
                    dim = 0.002;
                this.textBox_DIMPN.Text = dim.ToString();

                // Writing Checked raises checkBox_Zoom_CheckedChanged only when the value differs,
                // which sends the same value back to the setter.
                bool dynamicZoom = entitySetter.GetDynamicZoomMgd();
                this.checkBox_DynamicZoom.Checked = dynamicZoom;

                int mode = entitySetter.GetPointTriModeMgd();
                if (mode == 1)
                {
                    this.radioButton_Points.Checked = true;
                    this.radioButton_Tri.Checked = false;
                    this.radioButton_PointsTri.Checked = false;
                }
                else if (mode == 2)
                {
                    this.radioButton_Points.Checked = false;
                    this.radioButton_Tri.Checked = true;
                    this.radioButton_PointsTri.Checked = false;
                }
                else if (mode == 3)
                {
                    this.radioButton_Points.Checked = false;
                    this.radioButton_Tri.Checked = false;           
                    this.radioButton_PointsTri.Checked = true;
                }

                int pcolor = entitySetter.GetPointColorMgd();
                if (pcolor == 1)
                {
                    this.radioButton_PointsLayerColor.Checked = true;
                    this.radioButton_PointsRGBColor.Checked = false;
                }
                else if (pcolor == 2)
                {
                    this.radioButton_PointsLayerColor.Checked = false;
                    this.radioButton_PointsRGBColor.Checked = true;
                }

                int tcolor = entitySetter.GetTriangleColorMgd();
                if (tcolor == 1)
                {
                    this.radioButton_TrianglesLayerColor.Checked = true;
                    this.radioButton_TrianglesRGBColor.Checked = false;
                }
                else if (tcolor == 2)
                {
                    this.radioButton_TrianglesLayerColor.Checked = false;
                    this.radioButton_TrianglesRGBColor.Checked = true;
                }

                // posList holds every selection of the entity, and selList holds the ones
                // currently active.
                string[] posList = entitySetter.GetSelectionNameMgd(modelName);
                string[] selList = entitySetter.GetSelectedSelectionNameMgd(modelName);

                // Clear is needed because UpdateListView only adds names that are missing; without
                // it, names from the previous entity would stay in the list.
                listView_Selection.Items.Clear();
                UpdateListView(modelName, posList, selList);
            }
        }
        #endregion

        #region funzione_aggiorna_lista_check
        /// <summary>
        /// Checks each item whose text appears in the array and never unchecks any item. Each item
        /// is compared against the whole array.
        /// </summary>
        private void UpdateListViewCheck(string[] selectedSelections)
        {
            foreach (System.Windows.Forms.ListViewItem item in listView_Selection.Items)
            {
                for (int i = 0; i < selectedSelections.Length; i++)
                {
                    if (item.Text == selectedSelections[i])
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }
        }
        #endregion

        #region evento_click_item_lista
        /// <summary>
        /// ItemCheck fires before the state changes, so CurrentValue is the old state. When an item
        /// is being checked and no other item is checked, the setter selection is cleared first and
        /// then this one is activated. When an item is being unchecked, the active set is rebuilt
        /// from the other checked items, and if none remain the selection is reset. Example: if A
        /// alone is checked and the user unchecks A, the selection is nulled, nothing is activated,
        /// and ResetSelectionMgd runs.
        /// </summary>
        private void listView_Selection_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            this.Visible = false;
            if (e.CurrentValue == System.Windows.Forms.CheckState.Unchecked) //E' stato premuto il quadrato checkbox
            {
                ListView.ListViewItemCollection g = this.listView_Selection.Items;

                bool somethingIsChecked = false;
                foreach (System.Windows.Forms.ListViewItem s in g)
                {
                    if (s.Index != e.Index)
                    {
                        if (s.Checked)
                            somethingIsChecked = true;
                    }
                }

                if (!somethingIsChecked)
                    entitySetter.SetNullSelectionMgd();

                entitySetter.ActivateSelectionMgd(this.listView_Selection.Items[e.Index].Text);
                entitySetter.RefreshMgd();
            }

            else if (e.CurrentValue == System.Windows.Forms.CheckState.Checked)
            {
                entitySetter.SetNullSelectionMgd();               

                bool somethingIsActive = false;
                foreach (System.Windows.Forms.ListViewItem s in this.listView_Selection.Items)
                {
                    if (s.Index != e.Index && s.Checked)
                    {
                        entitySetter.ActivateSelectionMgd(s.Text);
                        somethingIsActive = true;
                    }
                }

                if (!somethingIsActive)
                    entitySetter.ResetSelectionMgd();

                entitySetter.RefreshMgd();
            }
            this.Visible = true;
        }
        #endregion

        #region funzione_aggiorna_lista
        /// <summary>
        /// The modelName parameter hides the field; the comparison is against this.modelName, so
        /// updates for other entities are ignored. Names are only ever added, never removed, empty
        /// names are skipped, and checks are only ever set. Example: list {A}, names {A, "", B},
        /// selected {B} gives the list {A, B} with B checked.
        /// </summary>
        public void UpdateListView(string modelName, string[] pointsSelectionName, string[] selectedSelections)
        {
            if (this.modelName == modelName)
            {
                foreach (string pname in pointsSelectionName)
                {
                    if (pname != "")
                    {
                        bool present = false;
                        foreach (System.Windows.Forms.ListViewItem item in listView_Selection.Items)
                        {
                            if (item.Text == pname)
                            {
                                present = true;
                                break;
                            }
                        }

                        if (!present)
                            listView_Selection.Items.Add(pname);
                    }
                }

                foreach (System.Windows.Forms.ListViewItem item in listView_Selection.Items)
                {
                    for (int i = 0; i < selectedSelections.Length; i++)
                    {
                        if (item.Text == selectedSelections[i])
                        {
                            item.Checked = true;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region evento_finestra_attiva
        /// <summary>
        /// Set on every activation so the dialog stays in front of the host window.
        /// </summary>
        private void CSetterForm_Activated(object sender, System.EventArgs e)
        {
            this.TopMost = true;
        }
        #endregion

        #region evento change label
        /// <summary>
        /// AfterLabelEdit receives only the new label, so the old name is saved here.
        /// </summary>
        private void listView_Selection_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            this.selectionName = listView_Selection.Items[e.Item].SubItems[0].Text;
        }

        /// <summary>
        /// e.Label is null when the user cancels the edit. An unchanged name makes no setter call.
        /// A return value of 0 from the setter means the rename was refused; CancelEdit then puts
        /// the old text back. Any other return value keeps the new name.
        /// </summary>
        private void listView_Selection_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            if (e != null)
            {
                if (e.Label != null)
                {                    
                    string newName = new string(e.Label.ToCharArray());

                    if (newName != this.selectionName)
                    {
                        int flagvar = entitySetter.ModifySelectionNameMgd(this.selectionName, newName);

                        if (flagvar == 0)
                        {
                            MessageBox.Show(diz.TrMsg("Questa selezione non può essere rinominata!"));
                            e.CancelEdit = true;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves the width flag, then Close raises Closed, which releases the setter.
        /// </summary>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            PointCloudForm.Properties.Settings.Default.setter_shortwidth = _shortwidth;
            PointCloudForm.Properties.Settings.Default.Save();
            this.Close();
        }

        /// <summary>
        /// Closes without saving the width flag; the button's DialogResult is Cancel.
        /// </summary>
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The CHM file is looked up in a Help folder next to the executing assembly. The topic
        /// name is passed through TrMsg, so each language can map to its own page.
        /// </summary>
        private void button_Help_Click(object sender, System.EventArgs e)
        {
            string mainPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string helpPath = mainPath + "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, helpPath, diz.TrMsg("Gestione_nuvola_punti_cd_pcle_.htm"));
        }

        #region Salva_Selection
        /// <summary>
        /// With an empty list the dialog is not shown and nothing is written. CheckFileExists is
        /// false, which allows a new file name.
        /// </summary>
        private void button_Save_Ascii_Selection_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "ASCII Files (*.xyz)|*.XYZ";
            saveFileDialog.CheckFileExists = false;
             
            string pFileName = "";

            if (listView_Selection.Items.Count != 0)
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    pFileName = saveFileDialog.FileName;
                    entitySetter.WriteASCIISelectionMgd(pFileName);
                }
            }
        }
        #endregion 
        
        #region Matrice
        /// <summary>
        /// If no entity is set yet, the user is asked to pick one first. The dialog constructor
        /// reports through the ref flag whether the dialog should be shown, and it is shown only
        /// when the flag is true.
        /// </summary>
        private void button_matimp_Click(object sender, EventArgs e)
        {
            if ((this.modelName == null) || (this.modelName == ""))
                this.modelName = entitySetter.SelectEntityDataMgd();

            if ((this.modelName != null) && (this.modelName != ""))
            {
                bool Imported = false;
                // True puts PointCloud_IOmat in import mode; the export button passes false.
                bool Import = true;
                PointCloud_IOmat Dlg2 = new PointCloud_IOmat(diz.TrMsg("Importa matrice di rototraslazione"), this.modelName, Import, ref Imported);

                if (Imported == true) Dlg2.ShowDialog();
            }
            else MessageBox.Show(diz.TrMsg("Selezionare una nuvola di punti"), diz.TrMsg("Attenzione"));
        }

        /// <summary>
        /// Same flow as import but in export mode; when no entity is picked, no message is shown.
        /// </summary>
        private void button_matexp_Click(object sender, EventArgs e)
        {
            if ((this.modelName == null) || (this.modelName == ""))
                this.modelName = entitySetter.SelectEntityDataMgd();

            if ((this.modelName != null) && (this.modelName != ""))
            {
                bool Imported = false;
                bool Import = false;
                PointCloud_IOmat Dlg2 = new PointCloud_IOmat(diz.TrMsg("Esporta matrice di rototraslazione"), this.modelName, Import, ref Imported);
                if (Imported == true) Dlg2.ShowDialog();
            }
        }

        /// <summary>
        /// Unlike import and export, this does not prompt for an entity; with none set it only
        /// shows the warning.
        /// </summary>
        private void button_invert_Click(object sender, EventArgs e)
        {
            if ((this.modelName != null) && (this.modelName != ""))
            {
                entitySetter.UndoRotTransMatrix(this.modelName);
            }
            else MessageBox.Show(diz.TrMsg("Selezionare una nuvola di punti"), diz.TrMsg("Attenzione"));
        }
        #endregion

        #region Ampliamento schermata
        /// <summary>
        /// Toggles between the 515-pixel wide layout and the 260-pixel narrow one; the flag is
        /// saved only by OK.
        /// </summary>
        private void button_wide_Click(object sender, EventArgs e)
        {
            if (_shortwidth)
            {
                _shortwidth = false;
                Width = 515;
                button_wide.Text = "<<";
            }
            else
            {
                _shortwidth = true;
                Width = 260;
                button_wide.Text = ">>";
            }
        }
        #endregion

        #region menu' ListView
        /// <summary>
        /// Opens the menu only on a right click that falls inside the focused item's bounds, and
        /// places it at the cursor.
        /// </summary>
        private void listView_Selection_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (listView_Selection.FocusedItem.Bounds.Contains(e.Location) == true)
                {
                    contextMenuStripList.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Requires exactly one selected item. BeginEdit starts the same label edit as a direct
        /// edit, so BeforeLabelEdit and AfterLabelEdit handle the rename.
        /// </summary>
        private void rinominaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_Selection.SelectedItems.Count == 1)
                listView_Selection.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Erases the selection in the setter first and then removes the item, overwriting
        /// selectionName along the way.
        /// </summary>
        private void eliminaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_Selection.SelectedItems.Count == 1)
            {
                this.selectionName = listView_Selection.SelectedItems[0].SubItems[0].Text;
                entitySetter.EraseSelectionMgd(this.selectionName);

                System.Windows.Forms.ListViewItem it = listView_Selection.SelectedItems[0];
                listView_Selection.Items.Remove(it);
            }
        }
        #endregion
    }
}
