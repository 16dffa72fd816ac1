/*
 * A dialog that lets the user choose between defining 3D objects from a named definition style or
 * from the drawing, and lets them create or edit those styles. The constructor fills the combo box
 * from the style manager and restores the last radio choice from a static flag. A new style gets a
 * name checked against existing ones, gets classification and material data from the current
 * settings, and is then opened in the style editor. A style is saved to the scenario folder only
 * when the editor returns OK. After the dialog closes, the caller reads the choice through
 * GetUsaStile and GetSelectedStyleName.
 */
using Quatania.CDBIM_Classifications;
using Quatania.CDBIM_Materials;
using Quatania.CDTranslatorMgd;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TALVIVIO
{
    public class FormGlobalDefinition : Form
    {
        IDizionarioMgd diz;
        DefinitionStyleManager defStyleMgr;
        CdClassificationManager clasMgr;
        CDMaterialManager matMgr;
        /// <summary>
        /// Static, so the radio choice carries over to later instances of this dialog; it starts as
        /// true, meaning "use style".
        /// </summary>
        static bool usaStile = true;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cb_stili;
        private System.Windows.Forms.Button b_edit;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_cancel;
        private System.Windows.Forms.Button b_new;
        private System.Windows.Forms.RadioButton rb_stile;
        private System.Windows.Forms.RadioButton rb_dis;
        private System.Windows.Forms.GroupBox gb_stile;

        public FormGlobalDefinition(IDizionarioMgd _diz, DefinitionStyleManager _defStyleMgr, CdClassificationManager _cm, CDMaterialManager _mm)
        {
            InitializeComponent();
            diz = _diz;
            defStyleMgr = _defStyleMgr;
            clasMgr = _cm;
            matMgr = _mm;


            TraduciStringhe();

            foreach (var st in defStyleMgr.Styles)
            {
                cb_stili.Items.Add(st.StyleName);
            }
            // With no styles nothing is selected, the combo text stays empty and editing finds no
            // style.
            if (cb_stili.Items.Count > 0)
                cb_stili.SelectedIndex = 0;


            // These are set before the handlers are attached below, so Rb_CheckedChanged does not
            // fire during construction.
            rb_stile.Checked = usaStile;
            rb_dis.Checked = !usaStile;
            gb_stile.Enabled = usaStile;

            b_edit.Click += B_edit_Click;
            b_new.Click += B_new_Click;
            rb_stile.CheckedChanged += Rb_CheckedChanged;
            rb_dis.CheckedChanged += Rb_CheckedChanged;
            // This overwrites the caption translated in TraduciStringhe, so it must run after that
            // call to keep the scenario suffix.
            gb_stile.Text = diz.TrMsg("Stile di definizione") + " - Scenario " + defStyleMgr.Scenario;
        }
        private void TraduciStringhe()
        {
            this.Text = diz.TrMsg(this.Text);
            rb_dis.Text = diz.TrMsg(rb_dis.Text);
            rb_stile.Text = diz.TrMsg(rb_stile.Text);
            gb_stile.Text = diz.TrMsg(gb_stile.Text);
            b_edit.Text = diz.TrMsg(b_edit.Text);
            b_new.Text = diz.TrMsg(b_new.Text);
            b_ok.Text = diz.TrMsg(b_ok.Text);
            b_cancel.Text = diz.TrMsg(b_cancel.Text);
        }

        private void Rb_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and it fires for the one being unchecked as
            // well; reading rb_stile.Checked gives the right state in either case.
            usaStile = rb_stile.Checked;
            gb_stile.Enabled = usaStile;
        }

        private void B_new_Click(object sender, EventArgs e)
        {
            FormAsk dlg = new FormAsk(diz.TrMsg("Nuovo stile"), diz.TrMsg("Nome stile"));
            if (dlg.ShowDialog() == DialogResult.Cancel) return;

            // The name comparison ignores case, so "Muri" is rejected when "muri" exists. Editing
            // matches names exactly.
            if (defStyleMgr.Styles.FirstOrDefault(t => t.StyleName.ToLower() == dlg.getAskText().ToLower()) != null)
            {
                MessageBox.Show(diz.TrMsg("Nome stile già esistente!"), "CIVIL Design");
                return;
            }

            DefinitionStyle st = new DefinitionStyle(dlg.getAskText(), defStyleMgr.DrawLayers);

            //le prove di classificazione le metto a mano qui
            string curCls = "";
            string curClsStyle = "";
            // LoadCurrent fills both names by reference. Classification and material
            // pre-assignment happen only when both names are non-empty.
            clasMgr.LoadCurrent(ref curCls, ref curClsStyle);
            if (curCls != "" && curClsStyle != "")
            {
                var cls = clasMgr.Classifications.FirstOrDefault(t => t.Name == curCls);
                // us is null when the classification is missing or lacks that user style; elements
                // then get only materials.
                UserStyle us = cls != null ? cls.UserStyles.FirstOrDefault(t => t.Name == curClsStyle) : null;
                foreach (Obj3D el in st.Elements)
                {
                    if (us != null)
                    {
                        el.ClassificationName = curCls;
                        el.UserStyleName = curClsStyle;
                        // The classification element is matched by layer. With no match it stays
                        // null and ObjType is left unchanged.
                        el.ClassificationElement = us.Elements.FirstOrDefault(t => t.ObjectLayer == el.Layer);
                        if (el.ClassificationElement != null)
                            el.ObjType = el.ClassificationElement.ObjectType;
                    }
                    // Every material is checked, so when two materials list the same layer the
                    // later one in the list wins.
                    matMgr.Materials.ForEach(t =>
                    {
                        if (t.Layers.Contains(el.Layer))
                            el.Material = t;
                    });
                }
            }


            FormDefine3DObjStyle frm = new FormDefine3DObjStyle(diz, st, clasMgr, matMgr, defStyleMgr.CadMaterialLayers, defStyleMgr.Layer_3D);
            // The style is written and added to the list and combo only on OK; a cancelled new
            // style is dropped.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                st.Write(Program.GetScenarioFolder());
                defStyleMgr.Styles.Add(st);
                cb_stili.Items.Add(st.StyleName);
            }
        }

        private void B_edit_Click(object sender, EventArgs e)
        {
            // The lookup uses the exact combo text; a null result means nothing is selected, and
            // the method does nothing.
            DefinitionStyle st = defStyleMgr.Styles.Find(t => t.StyleName == cb_stili.Text);
            if (st == null) return;
            FormDefine3DObjStyle frm = new FormDefine3DObjStyle(diz, st, clasMgr, matMgr, defStyleMgr.CadMaterialLayers, defStyleMgr.Layer_3D);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                st.Write(Program.GetScenarioFolder());
            }
        }

        public bool GetUsaStile()
        {
            return usaStile;
        }

        /// <summary>
        /// For a DropDownList combo this is the selected item's text, or empty when there are no
        /// styles.
        /// </summary>
        public string GetSelectedStyleName()
        {
            return cb_stili.Text;
        }

        // Pulire le risorse in uso.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        // Metodo necessario per il supporto della finestra di progettazione. Non modificare
        // il contenuto del metodo con l'editor di codice.
        private void InitializeComponent()
        {
            this.cb_stili = new System.Windows.Forms.ComboBox();
            this.b_edit = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            this.b_new = new System.Windows.Forms.Button();
            this.rb_stile = new System.Windows.Forms.RadioButton();
            this.rb_dis = new System.Windows.Forms.RadioButton();
            this.gb_stile = new System.Windows.Forms.GroupBox();
            this.gb_stile.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_stili
            // 
            this.cb_stili.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_stili.FormattingEnabled = true;
            this.cb_stili.Location = new System.Drawing.Point(6, 22);
            this.cb_stili.Name = "cb_stili";
            this.cb_stili.Size = new System.Drawing.Size(228, 21);
            this.cb_stili.TabIndex = 1;
            // 
            // b_edit
            // 
            this.b_edit.Location = new System.Drawing.Point(6, 56);
            this.b_edit.Name = "b_edit";
            this.b_edit.Size = new System.Drawing.Size(79, 23);
            this.b_edit.TabIndex = 2;
            this.b_edit.Text = "Edita stile";
            this.b_edit.UseVisualStyleBackColor = true;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(12, 155);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(120, 23);
            this.b_ok.TabIndex = 3;
            this.b_ok.Text = "Definisci Oggetti 3D";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // b_cancel
            // 
            this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(171, 155);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(81, 23);
            this.b_cancel.TabIndex = 4;
            this.b_cancel.Text = "Esci";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // b_new
            // 
            this.b_new.Location = new System.Drawing.Point(155, 56);
            this.b_new.Name = "b_new";
            this.b_new.Size = new System.Drawing.Size(79, 23);
            this.b_new.TabIndex = 2;
            this.b_new.Text = "Nuovo stile";
            this.b_new.UseVisualStyleBackColor = true;
            // 
            // rb_stile
            // 
            this.rb_stile.AutoSize = true;
            this.rb_stile.Location = new System.Drawing.Point(12, 12);
            this.rb_stile.Name = "rb_stile";
            this.rb_stile.Size = new System.Drawing.Size(65, 17);
            this.rb_stile.TabIndex = 0;
            this.rb_stile.TabStop = true;
            this.rb_stile.Text = "Usa stile";
            this.rb_stile.UseVisualStyleBackColor = true;
            // 
            // rb_dis
            // 
            this.rb_dis.AutoSize = true;
            this.rb_dis.Location = new System.Drawing.Point(173, 12);
            this.rb_dis.Name = "rb_dis";
            this.rb_dis.Size = new System.Drawing.Size(79, 17);
            this.rb_dis.TabIndex = 1;
            this.rb_dis.TabStop = true;
            this.rb_dis.Text = "Da disegno";
            this.rb_dis.UseVisualStyleBackColor = true;
            // 
            // gb_stile
            // 
            this.gb_stile.Controls.Add(this.cb_stili);
            this.gb_stile.Controls.Add(this.b_edit);
            this.gb_stile.Controls.Add(this.b_new);
            this.gb_stile.Location = new System.Drawing.Point(12, 47);
            this.gb_stile.Name = "gb_stile";
            this.gb_stile.Size = new System.Drawing.Size(240, 96);
            this.gb_stile.TabIndex = 2;
            this.gb_stile.TabStop = false;
            this.gb_stile.Text = "Stile di definizione";
            // 
            // FormGlobalDefinition
            // 
            this.AcceptButton = this.b_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 190);
            this.Controls.Add(this.gb_stile);
            this.Controls.Add(this.rb_dis);
            this.Controls.Add(this.rb_stile);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.b_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGlobalDefinition";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Definizione Globale Oggetti 3D";
            this.gb_stile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
