/*
 * Shows a borderless dialog that edits the name, unit, type and value of one CDMaterialProperty.
 * Init copies the property into the controls. When the dialog closes with OK,
 * FormProperty_FormClosing validates the input and either keeps the dialog open with a tooltip or
 * writes the values back into the same object. On Cancel the property is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.CDBIM_Materials
{
    public class FormProperty : Form
    {
        private CDMaterialProperty mp;
        private IDizionarioMgd diz;
        /// <summary>
        /// Names of the properties in the same set, used for the duplicate check.
        /// </summary>
        private List<string> pnames;

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button button1;
        private Button button2;
        private TextBox tb_name;
        private TextBox tb_unit;
        private TextBox tb_value;
        private ComboBox cb_tipo;

        ToolTip tp = new ToolTip();

        public FormProperty(CDMaterialProperty _mp, IDizionarioMgd _diz, List<string> _pnames)
        {
            InitializeComponent();
            mp = _mp;
            diz = _diz;
            pnames = _pnames;

            tp.IsBalloon = false;

            Init();
            FormClosing += new FormClosingEventHandler(this.FormProperty_FormClosing);
        }

        private void FormProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the OK button's result is checked; setting e.Cancel keeps the dialog open for
            // correction.
            if(DialogResult == DialogResult.OK)
            {
                if (tb_name.Text == "")
                {
                    tp.Show(diz.TrMsg("Inserire un nome valido!"), tb_name, 2000);
                    e.Cancel = true;
                    return;
                }

                // Matching ignores case, so "density" clashes with an existing "Density". Keeping
                // the exact original name skips the check, since that name is always in pnames.
                if (tb_name.Text != mp.Name && pnames.FirstOrDefault(t => t.ToLower() == tb_name.Text.ToLower()) != null)
                {
                    tp.Show(diz.TrMsg("Nome già esistente!"), tb_name, 2000);
                    e.Cancel = true;
                    return;
                }

                // Index 3 is the boolean entry; an empty value or true/false in any case is
                // accepted.
                if (cb_tipo.SelectedIndex == 3 && tb_value.Text != "" && tb_value.Text.ToLower() != "true" && tb_value.Text.ToLower() != "false")
                {
                    tp.Show(diz.TrMsg("Il valore deve esere True o False!"), tb_value, 2000);
                    e.Cancel = true;
                    return;
                }

                // All checks have passed before anything is written, so a rejected close leaves mp
                // untouched.
                mp.Name = tb_name.Text;
                mp.Unit = tb_unit.Text;
                if (cb_tipo.SelectedIndex == 0)
                    mp.UnitType = CDMaterialProperty.VAL_TYPE.REAL;
                else if (cb_tipo.SelectedIndex == 1)
                    mp.UnitType = CDMaterialProperty.VAL_TYPE.STRING;
                else if (cb_tipo.SelectedIndex == 2)
                    mp.UnitType = CDMaterialProperty.VAL_TYPE.INT;
                else
                    mp.UnitType = CDMaterialProperty.VAL_TYPE.BOOL;
                mp.Value = tb_value.Text;
            }
        }

        private void Init()
        {
            tb_name.Text = mp.Name;
            tb_unit.Text = mp.Unit;
            cb_tipo.Items.AddRange(new string[] { diz.TrMsg("Reale"), diz.TrMsg("Stringa"), diz.TrMsg("Intero"), diz.TrMsg("Booleano") });
            // This cast requires the combo entries to follow the numeric order of VAL_TYPE, the
            // same order the close handler maps back.
            cb_tipo.SelectedIndex = (int)mp.UnitType;
            tb_value.Text = mp.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Manual start position is what lets the caller's Location place the dialog; AcceptButton
        /// makes Enter act as OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.tb_name = new TextBox();
            this.tb_unit = new TextBox();
            this.tb_value = new TextBox();
            this.cb_tipo = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nome";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Unità";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 92);
            this.label3.Name = "label3";
            this.label3.Size = new Size(28, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Tipo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 128);
            this.label4.Name = "label4";
            this.label4.Size = new Size(37, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Valore";
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(24, 162);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(105, 162);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Annulla";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // tb_name
            // 
            this.tb_name.Location = new Point(66, 17);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new Size(114, 20);
            this.tb_name.TabIndex = 0;
            // 
            // tb_unit
            // 
            this.tb_unit.Location = new Point(66, 53);
            this.tb_unit.Name = "tb_unit";
            this.tb_unit.Size = new Size(114, 20);
            this.tb_unit.TabIndex = 1;
            // 
            // tb_value
            // 
            this.tb_value.Location = new Point(66, 125);
            this.tb_value.Name = "tb_value";
            this.tb_value.Size = new Size(114, 20);
            this.tb_value.TabIndex = 3;
            // 
            // cb_tipo
            // 
            this.cb_tipo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_tipo.FormattingEnabled = true;
            this.cb_tipo.Location = new Point(66, 89);
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new Size(114, 21);
            this.cb_tipo.TabIndex = 2;
            // 
            // FormProperty
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(201, 197);
            this.Controls.Add(this.cb_tipo);
            this.Controls.Add(this.tb_value);
            this.Controls.Add(this.tb_unit);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Proprietà";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
