/*
 * Shows a borderless dialog where the user picks which other space a longitudinal space interferes
 * with, and the kind of interference. The constructor stores the lists and the space and
 * translates the captions. Load fills the combo boxes from the space's current values, and
 * FormClosing writes them back only when the dialog ends with OK. Spacetype decides the mapping:
 * intersections and roundabouts convert between the two lists by index, road segments and plain
 * track store the shown name directly, and railway crossings store the name with the type fixed to
 * Crosses.
 */
using Quatania.CDBIM_Objects;
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVIVIO
{
    public class FormSpacesInterfere : Form
    {
        IDizionarioMgd diz;
        /// <summary>
        /// These lists are index-aligned. Entry i of interferenze is the text shown for entry i of
        /// interferenzeInt, which is the value intersections and roundabouts store.
        /// </summary>
        List<String> interferenze, interferenzeInt;
        CDLongitudinalSpace ls;

        private IContainer components;
        private Panel panel1;
        private TableLayoutPanel tlp;
        private Label l1;
        private ComboBox cb_int_space;
        private Label l2;
        private ComboBox cb_int_type;
        private Button b_ok;
        private Button b_cancel;
        
        public FormSpacesInterfere(IDizionarioMgd _diz, List<String> _interferenze, List<String> _interferenzeInt, CDLongitudinalSpace _ls)
        {
            InitializeComponent();

            diz = _diz;
            interferenze = _interferenze;
            interferenzeInt = _interferenzeInt;
            ls = _ls;

            // Each designer caption is used as the lookup key for its own translation, so
            // InitializeComponent must run first.
            l1.Text = diz.TrMsg(l1.Text);
            l2.Text = diz.TrMsg(l2.Text);
            b_cancel.Text = diz.TrMsg(b_cancel.Text);

            Load += FormSpacesInterfere_Load;
            FormClosing += FormSpacesInterfere_FormClosing;
            KeyDown += FormSpacesInterfere_KeyDown;
        }

        private void FormSpacesInterfere_KeyDown(object sender, KeyEventArgs e)
        {
            // The form receives this key because KeyPreview is set in InitializeComponent.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void FormSpacesInterfere_Load(object sender, EventArgs e)
        {
            cb_int_space.Items.AddRange(interferenze.ToArray());

            if (ls.Spacetype == "INTERSECTION" || ls.Spacetype == "ROUNDABOUT")
            {
                // For example, if the stored value equals interferenzeInt[2], the box shows
                // interferenze[2]. A value with no match leaves the box empty.
                int i = interferenzeInt.FindIndex(t => t == ls.SpaceInterfereRelating);
                if (i >= 0)
                    cb_int_space.Text = interferenze[i];

                cb_int_type.Items.Add("Crosses");
                cb_int_type.SelectedIndex = 0;
                cb_int_type.Enabled = false;
            }
            else if (ls.Spacetype == "ROADSEGMENT" || ls.Spacetype == "PLAINTRACKSUPERSTRUCTURE")
            {
                // The empty first entry lets the user choose no type.
                cb_int_type.Items.AddRange(new String[] { "", "Crosses", "PassesOver", "PassesUnder", "PassesThrough" });
                if (interferenze.Contains(ls.SpaceInterfereRelating))
                {
                    cb_int_space.Text = ls.SpaceInterfereRelating;
                    cb_int_type.Text = ls.InterferenceType;
                }
            }
            else if (ls.Spacetype == "RAILWAYCROSSING")
            {
                if (interferenze.Contains(ls.SpaceInterfereRelating))
                    cb_int_space.Text = ls.SpaceInterfereRelating;

                cb_int_type.Items.Add("Crosses");
                cb_int_type.SelectedIndex = 0;
                cb_int_type.Enabled = false;
            }
        }

        private void FormSpacesInterfere_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ls.SpaceInterfereRelating = getSpaceInterfereRelating();
                // An empty relation also clears the type. This includes any Spacetype not handled
                // in getSpaceInterfereRelating.
                if (ls.SpaceInterfereRelating == "")
                    ls.InterferenceType = "";
                else
                    ls.InterferenceType = cb_int_type.Text;
            }
        }

        private string getSpaceInterfereRelating()
        {
            string spaceInt = "";
            if (ls.Spacetype == "INTERSECTION" || ls.Spacetype == "ROUNDABOUT")
            {
                // This reverses the Load mapping by turning the chosen display text into the
                // internal entry at the same index. No match gives an empty string.
                int i = interferenze.FindIndex(t => t == cb_int_space.Text);
                if (i >= 0)
                    spaceInt = interferenzeInt[i];
            }
            else if (ls.Spacetype == "ROADSEGMENT" || ls.Spacetype == "PLAINTRACKSUPERSTRUCTURE")
            {
                spaceInt = cb_int_space.Text;
            }
            else if (ls.Spacetype == "RAILWAYCROSSING")
            {
                spaceInt = cb_int_space.Text;
            }
            // Any other Spacetype falls through to here and returns the empty string.
            return spaceInt;
        }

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
            panel1 = new Panel();
            tlp = new TableLayoutPanel();
            l1 = new Label();
            cb_int_space = new ComboBox();
            l2 = new Label();
            cb_int_type = new ComboBox();
            b_ok = new Button();
            b_cancel = new Button();
            panel1.SuspendLayout();
            tlp.SuspendLayout();
            SuspendLayout();
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(tlp);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(305, 90);
            panel1.TabIndex = 0;
            tlp.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tlp.ColumnCount = 2;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.Controls.Add(l1, 0, 0);
            tlp.Controls.Add(cb_int_space, 1, 0);
            tlp.Controls.Add(l2, 0, 1);
            tlp.Controls.Add(cb_int_type, 1, 1);
            tlp.Controls.Add(b_ok, 0, 2);
            tlp.Controls.Add(b_cancel, 1, 2);
            tlp.Dock = DockStyle.Fill;
            tlp.Location = new Point(0, 0);
            tlp.Name = "tlp";
            tlp.RowCount = 3;
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tlp.Size = new Size(303, 88);
            tlp.TabIndex = 0;
            l1.AutoSize = true;
            l1.Dock = DockStyle.Fill;
            l1.Location = new Point(4, 1);
            l1.Name = "l1";
            l1.Size = new Size(144, 28);
            l1.TabIndex = 0;
            l1.Text = "Interferisce con lo spazio";
            l1.TextAlign = ContentAlignment.MiddleLeft;
            cb_int_space.Dock = DockStyle.Fill;
            cb_int_space.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_int_space.FormattingEnabled = true;
            cb_int_space.Location = new Point(155, 4);
            cb_int_space.Name = "cb_int_space";
            cb_int_space.Size = new Size(144, 21);
            cb_int_space.TabIndex = 1;
            l2.AutoSize = true;
            l2.Dock = DockStyle.Fill;
            l2.Location = new Point(4, 30);
            l2.Name = "l2";
            l2.Size = new Size(144, 28);
            l2.TabIndex = 2;
            l2.Text = "Tipo di interferenza";
            l2.TextAlign = ContentAlignment.MiddleLeft;
            cb_int_type.Dock = DockStyle.Fill;
            cb_int_type.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_int_type.FormattingEnabled = true;
            cb_int_type.Location = new Point(155, 33);
            cb_int_type.Name = "cb_int_type";
            cb_int_type.Size = new Size(144, 21);
            cb_int_type.TabIndex = 3;
            b_ok.DialogResult = DialogResult.OK;
            b_ok.Dock = DockStyle.Fill;
            b_ok.Location = new Point(4, 62);
            b_ok.Name = "b_ok";
            b_ok.Size = new Size(144, 22);
            b_ok.TabIndex = 4;
            b_ok.Text = "OK";
            b_ok.UseVisualStyleBackColor = true;
            b_cancel.DialogResult = DialogResult.Cancel;
            b_cancel.Dock = DockStyle.Fill;
            b_cancel.Location = new Point(155, 62);
            b_cancel.Name = "b_cancel";
            b_cancel.Size = new Size(144, 22);
            b_cancel.TabIndex = 5;
            b_cancel.Text = "Annulla";
            b_cancel.UseVisualStyleBackColor = true;
            AcceptButton = b_ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = b_cancel;
            ClientSize = new Size(305, 90);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSpacesInterfere";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Gestione interferenze";
            panel1.ResumeLayout(false);
            tlp.ResumeLayout(false);
            tlp.PerformLayout();
            ResumeLayout(false);
        }
    }
}
