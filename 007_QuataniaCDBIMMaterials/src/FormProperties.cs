/*
 * Shows a modal editor for one material's property sets. The tree's root is the material and its
 * children are the keys of mat.Properties. Selecting a child fills the list with that set's
 * properties, and each row's Tag points to its CDMaterialProperty. Every add, edit, delete, rename
 * and remove writes straight into mat as soon as it is confirmed, so closing the form keeps all
 * changes. Individual properties are created and edited through a FormProperty dialog placed just
 * above the toolbar button that opened it.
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
    public class FormProperties : Form
    {


        #region clPrivateMembers ==================================================
        /// <summary>
        /// Material edited in place; its Properties map each set name to its list of properties.
        /// </summary>
        CDMaterial mat;
        /// <summary>
        /// Tree node for the material, created in FormProperties_Load; the handlers compare
        /// SelectedNode to it to tell the root from a set.
        /// </summary>
        TreeNode root;
        IDizionarioMgd diz;
        /// <summary>
        /// Suffix counter for generated set names; it starts at zero and is never reset, so numbers
        /// keep rising while the form is open.
        /// </summary>
        int psetNew;

        /// <summary>
        /// Set name before a rename starts, needed to find and move its list under the new key once
        /// the edit ends.
        /// </summary>
        string prevPsetName = "";
        #endregion -----------------------------------------------------------------

        #region Controlli ==========================================================
        private IContainer components;
        private SplitContainer sc_tree;
        private TreeView tv_prop;
        private SplitContainer sc_list;
        private ListView lv_prop;
        private ToolStrip toolStrip1;
        private ToolStripButton b_save;
        private ToolStripButton b_del;
        private ToolStripButton b_edit;
        private ContextMenuStrip cms_tree;
        private ToolStripMenuItem tsmi_add;
        private ToolStripMenuItem tsmi_remove;
        private ToolStripMenuItem tsmi_rename;
        private ToolStripButton b_add;
        #endregion -----------------------------------------------------------------

        #region Costruttori e inizializzazione =====================================
        /// <summary>
        /// Designer texts are Italian source strings that are passed through diz for display.
        /// </summary>
        public FormProperties(CDMaterial _mat, IDizionarioMgd _diz)
        {
            InitializeComponent();

            #region clInitDlg

            mat = _mat;
            diz = _diz;

            // Traduzioni
            Text = diz.TrMsg(Text);
            b_add.Text = diz.TrMsg(b_add.Text);
            b_edit.Text = diz.TrMsg(b_edit.Text);
            b_del.Text = diz.TrMsg(b_del.Text);
            b_save.Text = diz.TrMsg(b_save.Text);
            tsmi_add.Text = diz.TrMsg(tsmi_add.Text);
            tsmi_remove.Text = diz.TrMsg(tsmi_remove.Text);
            tsmi_rename.Text = diz.TrMsg(tsmi_rename.Text);

            // FormCallbacks
            Load += new EventHandler(this.FormProperties_Load);
            FormClosing += new FormClosingEventHandler(this.FormProperties_FormClosing);
            tv_prop.AfterSelect += new TreeViewEventHandler(this.Tv_prop_AfterSelect);
            tv_prop.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.Tv_prop_NodeMouseClick);
            tv_prop.AfterLabelEdit += new NodeLabelEditEventHandler(this.Tv_prop_AfterLabelEdit);

            tsmi_add.Click += new EventHandler(this.Tsmi_add_Click);
            tsmi_remove.Click += new EventHandler(this.Tsmi_remove_Click);
            tsmi_rename.Click += new EventHandler(this.Tsmi_rename_Click);

            b_save.Click += new EventHandler(this.B_save_Click);
            b_add.Click += new EventHandler(this.B_add_Click);
            b_del.Click += new EventHandler(this.B_del_Click);
            b_edit.Click += new EventHandler(this.B_edit_Click);
            #endregion
        }

        #endregion -----------------------------------------------------------------
        #region Funzioni private ===================================================
        private void B_edit_Click(object sender, EventArgs e)
        {
            if (lv_prop.SelectedItems.Count == 0)
                return;

            // The Tag set when the row was filled gives the same object held in mat, so editing it
            // changes the material directly.
            CDMaterialProperty p = (CDMaterialProperty)lv_prop.SelectedItems[0].Tag;

            if (p != null)
            {
                // Names already in the selected set let the dialog reject duplicates; this only
                // works while a set node, not the root, is selected.
                List<string> ar = mat.Properties[tv_prop.SelectedNode.Text].Select(t => t.Name).ToList();
                FormProperty fp = new FormProperty(p, diz, ar);
                // The dialog's bottom edge is placed at the button's top edge in screen
                // coordinates, so it opens just above the toolbar.
                Point pt = toolStrip1.PointToScreen(b_edit.Bounds.Location);
                pt.Y -= fp.Height;
                fp.Location = pt;

                // On OK the dialog has already written into p, so only the row's text needs
                // refreshing, in the column order Name, Unit, Type, Value.
                if (fp.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem lvitem = lv_prop.SelectedItems[0];
                    lvitem.SubItems[0].Text = p.Name;
                    lvitem.SubItems[1].Text = p.Unit;
                    lvitem.SubItems[2].Text = GetTypeString(p.UnitType);
                    lvitem.SubItems[3].Text = p.Value;
                }
            }
        }
        private void B_del_Click(object sender, EventArgs e)
        {
            if (lv_prop.SelectedItems.Count == 0)
                return;

            CDMaterialProperty p = (CDMaterialProperty)lv_prop.SelectedItems[0].Tag;
            // The set's list is updated before the row is removed, while SelectedItems[0] still
            // refers to the deleted row.
            mat.Properties[tv_prop.SelectedNode.Text].Remove(p);
            lv_prop.Items.Remove(lv_prop.SelectedItems[0]);
        }
        private void B_add_Click(object sender, EventArgs e)
        {
            // The blank property joins the set only if the dialog returns OK; on cancel it is
            // dropped.
            CDMaterialProperty p = new CDMaterialProperty("", "", CDMaterialProperty.VAL_TYPE.REAL, "");
            List<string> ar = mat.Properties[tv_prop.SelectedNode.Text].Select(t => t.Name).ToList();
            FormProperty fp = new FormProperty(p, diz, ar);
            Point pt = toolStrip1.PointToScreen(b_add.Bounds.Location);
            pt.Y -= fp.Height;
            fp.Location = pt;

            if (fp.ShowDialog() == DialogResult.OK)
            {
                mat.Properties[tv_prop.SelectedNode.Text].Add(p);
                ListViewItem lvitem = lv_prop.Items.Add(p.Name);
                lvitem.SubItems.AddRange(new string[] { p.Unit, GetTypeString(p.UnitType), p.Value });
                lvitem.Tag = p;
            }
        }
        private void B_save_Click(object sender, EventArgs e)
        {
            // Changes are already stored in mat, so saving only closes the form.
            Close();
        }
        private void Tsmi_rename_Click(object sender, EventArgs e)
        {
            TreeNode node = tv_prop.SelectedNode;
            // The old name is saved before editing starts because Tv_prop_AfterLabelEdit needs it
            // as the dictionary key to move.
            prevPsetName = node.Text;

            // Permetto l'editing dinamico del nome del pset
            tv_prop.LabelEdit = true;
            node.BeginEdit();
        }

        private void Tsmi_remove_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(diz.TrMsg("Eliminare definitivamente questa Property Set?"), "CIVIL Design", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Selecting root afterwards fires Tv_prop_AfterSelect, which clears the list and
                // hides the property buttons.
                mat.Properties.Remove(tv_prop.SelectedNode.Text);
                root.Nodes.Remove(tv_prop.SelectedNode);
                tv_prop.SelectedNode = root;
            }
        }

        private void Tsmi_add_Click(object sender, EventArgs e)
        {
            // Tries the translated prefix plus the counter until it finds a free key; for example,
            // with sets 0 and 1 present and the counter at 0, it tries 0, then 1, and picks 2.
            string text = diz.TrMsg("Pset_") + (psetNew++).ToString();
            while (mat.Properties.Keys.Contains(text))
                text = diz.TrMsg("Pset_") + (psetNew++).ToString();
            root.Nodes.Add(text);
            mat.Properties.Add(text, new List<CDMaterialProperty>());
        }

        private void Tv_prop_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit was cancelled; an unchanged name needs no move.
            if (e.Label == null || e.Label == prevPsetName)
            {
                tv_prop.LabelEdit = false;
                return;
            }

            // Only the root's children are checked, matching the keys of mat.Properties; on a
            // clash the label is put back and editing stops.
            foreach (TreeNode node in tv_prop.Nodes[0].Nodes)
            {
                if (node.Text == e.Label)
                {
                    MessageBox.Show(diz.TrMsg("Property Set già esistente!"), "CIVIL Design");
                    e.CancelEdit = true;
                    e.Node.Text = prevPsetName;
                    tv_prop.LabelEdit = false;
                    return;
                }
            }
            // The existing list is stored under the new key and the old key is removed, so the
            // properties follow the renamed node.
            mat.Properties.Add(e.Label, mat.Properties[prevPsetName]);
            mat.Properties.Remove(prevPsetName);

            // Disabilito edit dinamico del nome
            tv_prop.LabelEdit = false;
        }

        private void Tv_prop_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click does not select a node by itself; selecting it here lets the menu
                // handlers act on the clicked node.
                tv_prop.SelectedNode = e.Node;
                // The root can only get new sets; sets can only be removed or renamed.
                if (tv_prop.SelectedNode == root)
                {
                    tsmi_add.Visible = true;
                    tsmi_remove.Visible = false;
                    tsmi_rename.Visible = false;
                    cms_tree.Show(tv_prop, e.X, e.Y);
                    return;
                }

                tsmi_add.Visible = false;
                tsmi_remove.Visible = true;
                tsmi_rename.Visible = true;
                cms_tree.Show(tv_prop, e.X, e.Y);
            }
        }

        private void Tv_prop_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // With the root selected there is no set to work on, so the property buttons are
            // hidden.
            if (tv_prop.SelectedNode == root)
            {
                b_add.Visible = b_del.Visible = b_edit.Visible = false;
                lv_prop.Items.Clear();
                return;
            }
            b_add.Visible = b_del.Visible = b_edit.Visible = true;
            lv_prop.Items.Clear();
            foreach (var p in mat.Properties[tv_prop.SelectedNode.Text])
            {
                ListViewItem lvitem = lv_prop.Items.Add(p.Name);
                lvitem.SubItems.AddRange(new string[] { p.Unit, GetTypeString(p.UnitType), p.Value });
                lvitem.Tag = p;
            }
        }

        private void FormProperties_Load(object sender, EventArgs e)
        {
            // The tree is built here rather than in the constructor; root stays null until the
            // form loads.
            root = tv_prop.Nodes.Add(mat.Name);
            foreach (string pset in mat.Properties.Keys)
            {
                root.Nodes.Add(pset);
            }

            tv_prop.ExpandAll();

            lv_prop.Columns.Add(diz.TrMsg("Nome"), 120, HorizontalAlignment.Center);
            lv_prop.Columns.Add(diz.TrMsg("Unità"), 50, HorizontalAlignment.Center);
            lv_prop.Columns.Add(diz.TrMsg("Tipo"), 60, HorizontalAlignment.Center);
            // The value column takes the width left after the other columns; with the designer
            // width of 330 this gives 95.
            lv_prop.Columns.Add(diz.TrMsg("Valore"), lv_prop.Width - 235, HorizontalAlignment.Center);


            // Selecting the first set fires Tv_prop_AfterSelect, which fills the list; with no
            // sets nothing is selected.
            if (root.Nodes.Count > 0)
                tv_prop.SelectedNode = root.Nodes[0];
        }

        private void FormProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// Maps a value type to its translated label for the Type column; any other value gives an
        /// empty string.
        /// </summary>
        private string GetTypeString(CDMaterialProperty.VAL_TYPE tipo)
        {
            if (tipo == CDMaterialProperty.VAL_TYPE.REAL)
                return diz.TrMsg("Reale");

            if (tipo == CDMaterialProperty.VAL_TYPE.STRING)
                return diz.TrMsg("Stringa");

            if (tipo == CDMaterialProperty.VAL_TYPE.INT)
                return diz.TrMsg("Intero");

            if (tipo == CDMaterialProperty.VAL_TYPE.BOOL)
                return diz.TrMsg("Booleano");

            return "";
        }
        #endregion -----------------------------------------------------------------

        #region Designer ===========================================================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.sc_tree = new SplitContainer();
            this.tv_prop = new TreeView();
            this.sc_list = new SplitContainer();
            this.lv_prop = new ListView();
            this.toolStrip1 = new ToolStrip();
            this.b_add = new ToolStripButton();
            this.b_save = new ToolStripButton();
            this.b_edit = new ToolStripButton();
            this.b_del = new ToolStripButton();
            this.cms_tree = new ContextMenuStrip(this.components);
            this.tsmi_add = new ToolStripMenuItem();
            this.tsmi_remove = new ToolStripMenuItem();
            this.tsmi_rename = new ToolStripMenuItem();
            ((ISupportInitialize)(this.sc_tree)).BeginInit();
            this.sc_tree.Panel1.SuspendLayout();
            this.sc_tree.Panel2.SuspendLayout();
            this.sc_tree.SuspendLayout();
            ((ISupportInitialize)(this.sc_list)).BeginInit();
            this.sc_list.Panel1.SuspendLayout();
            this.sc_list.Panel2.SuspendLayout();
            this.sc_list.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cms_tree.SuspendLayout();
            this.SuspendLayout();
            // 
            // sc_tree
            // 
            this.sc_tree.Dock = DockStyle.Fill;
            this.sc_tree.Location = new Point(0, 0);
            this.sc_tree.Name = "sc_tree";
            this.sc_tree.Panel1.Controls.Add(this.tv_prop);
            this.sc_tree.Panel1MinSize = 150;
            this.sc_tree.Panel2.Controls.Add(this.sc_list);
            this.sc_tree.Size = new Size(484, 307);
            this.sc_tree.SplitterDistance = 150;
            this.sc_tree.TabIndex = 0;
            // 
            // tv_prop
            // 
            this.tv_prop.Dock = DockStyle.Fill;
            this.tv_prop.Location = new Point(0, 0);
            this.tv_prop.Name = "tv_prop";
            this.tv_prop.Size = new Size(150, 307);
            this.tv_prop.TabIndex = 0;
            // 
            // sc_list
            // 
            this.sc_list.Dock = DockStyle.Fill;
            this.sc_list.FixedPanel = FixedPanel.Panel2;
            this.sc_list.IsSplitterFixed = true;
            this.sc_list.Location = new Point(0, 0);
            this.sc_list.Name = "sc_list";
            this.sc_list.Orientation = Orientation.Horizontal;
            this.sc_list.Panel1.Controls.Add(this.lv_prop);
            this.sc_list.Panel2.Controls.Add(this.toolStrip1);
            this.sc_list.Size = new Size(330, 307);
            this.sc_list.SplitterDistance = 266;
            this.sc_list.TabIndex = 0;
            // 
            // lv_prop
            // 
            this.lv_prop.Dock = DockStyle.Fill;
            this.lv_prop.FullRowSelect = true;
            this.lv_prop.HideSelection = false;
            this.lv_prop.Location = new Point(0, 0);
            this.lv_prop.MultiSelect = false;
            this.lv_prop.Name = "lv_prop";
            this.lv_prop.Size = new Size(330, 266);
            this.lv_prop.TabIndex = 0;
            this.lv_prop.UseCompatibleStateImageBehavior = false;
            this.lv_prop.View = View.Details;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.Fill;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.b_add, this.b_save, this.b_edit, this.b_del });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(330, 37);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // b_add
            // 
            this.b_add.Image = Properties.Resources.add;
            this.b_add.ImageScaling = ToolStripItemImageScaling.None;
            this.b_add.ImageTransparentColor = Color.Magenta;
            this.b_add.Name = "b_add";
            this.b_add.Size = new Size(76, 34);
            this.b_add.Text = "Aggiungi";
            // 
            // b_save
            // 
            this.b_save.Alignment = ToolStripItemAlignment.Right;
            this.b_save.Image = Properties.Resources.save;
            this.b_save.ImageScaling = ToolStripItemImageScaling.None;
            this.b_save.ImageTransparentColor = Color.Magenta;
            this.b_save.Name = "b_save";
            this.b_save.Size = new Size(93, 34);
            this.b_save.Text = "Salva ed esci";
            // 
            // b_edit
            // 
            this.b_edit.Image = Properties.Resources.edit;
            this.b_edit.ImageTransparentColor = Color.Magenta;
            this.b_edit.Name = "b_edit";
            this.b_edit.Size = new Size(74, 34);
            this.b_edit.Text = "Modifica";
            // 
            // b_del
            // 
            this.b_del.Image = Properties.Resources.delete;
            this.b_del.ImageScaling = ToolStripItemImageScaling.None;
            this.b_del.ImageTransparentColor = Color.Magenta;
            this.b_del.Name = "b_del";
            this.b_del.Size = new Size(66, 34);
            this.b_del.Text = "Elimina";
            // 
            // cms_tree
            // 
            this.cms_tree.Items.AddRange(new ToolStripItem[] { this.tsmi_add, this.tsmi_remove, this.tsmi_rename });
            this.cms_tree.Name = "cms_tree";
            this.cms_tree.Size = new Size(126, 70);
            // 
            // tsmi_add
            // 
            this.tsmi_add.Name = "tsmi_add";
            this.tsmi_add.Size = new Size(125, 22);
            this.tsmi_add.Text = "Aggiungi";
            // 
            // tsmi_remove
            // 
            this.tsmi_remove.Name = "tsmi_remove";
            this.tsmi_remove.Size = new Size(125, 22);
            this.tsmi_remove.Text = "Elimina ";
            // 
            // tsmi_rename
            // 
            this.tsmi_rename.Name = "tsmi_rename";
            this.tsmi_rename.Size = new Size(125, 22);
            this.tsmi_rename.Text = "Rinomina";
            // 
            // FormProperties
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 307);
            this.Controls.Add(this.sc_tree);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proprietà del materiale";
            this.sc_tree.Panel1.ResumeLayout(false);
            this.sc_tree.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.sc_tree)).EndInit();
            this.sc_tree.ResumeLayout(false);
            this.sc_list.Panel1.ResumeLayout(false);
            this.sc_list.Panel2.ResumeLayout(false);
            this.sc_list.Panel2.PerformLayout();
            ((ISupportInitialize)(this.sc_list)).EndInit();
            this.sc_list.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cms_tree.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion -----------------------------------------------------------------


    }
}
