/*
 * Lets the user pick 3D model layers, sewer networks and culverts from a checkable tree, shows the
 * details of the selected node in a grid, and marks the picked objects as used. The constructor
 * builds the tree and grid. Each tree node's Tag holds its data: a face count for the model root
 * and each trace, an element list for each layer, a Sewer or Culvert for each network. Ticking a
 * node sets IsUsed on the objects under it. When the form closes, OK copies the two menu settings
 * onto every sewer, and delete mode fills BIMObj_Checked with the layer names to remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace TALVIVIO
{
    public partial class FormProject3DObj : Form
    {
        /// <summary>
        /// Set only by the delete checkbox handler. When true, FormClosing fills BIMObj_Checked;
        /// this test sits outside the DialogResult check.
        /// </summary>
        public bool DeleteObj3D { get; set; }

        /// <summary>
        /// Filled by GetObj3DLayersToDelete. Each pair holds a trace key, or an empty string for
        /// sewer and culvert entries, plus a layer name. The list is never cleared, so every
        /// closing in delete mode appends to it.
        /// </summary>
        public List<KeyValuePair<string, string>> BIMObj_Checked = new List<KeyValuePair<string, string>>();

        private IDizionarioMgd diz;
        private Model3D m3d;
        private Hydraulics hyd;

        /// <summary>
        /// Set while CheckAllChildNodes sets child nodes in code, so the AfterCheck handler returns
        /// at once for those nodes.
        /// </summary>
        private bool dontRecursive;

        /// <summary>
        /// Sum of element counts over all traces, shown in the grid when the "Modelli3D" root is
        /// selected.
        /// </summary>
        private double Tot3DFace = 0;

        /// <summary>
        /// The three fixed roots, at tree indices 0, 1 and 2. The handlers compare nodes and their
        /// parents with these references to tell which kind of object a node's Tag holds.
        /// </summary>
        private TreeNode rootDtm;
        private TreeNode rootSew;
        private TreeNode rootClv;

        // CONSTRUCTOR
        public FormProject3DObj(IDizionarioMgd _diz, Model3D _m3d, Hydraulics _hyd)
        {
            // The controls must exist before the tree and grid are filled and before their texts
            // are translated below.
            InitializeComponent();

            diz = _diz;
            m3d = _m3d;
            hyd = _hyd;

            this.InitializeTreeViewEL();

            this.InitializeDGV_el();

            // Hides the settings strip until a sewer network is selected, as
            // treeViewEL_AfterSelect does on every selection.
            this.splitContainer3.Panel2Collapsed = true;

            // Fixed defaults: joints are resolved and fictitious nodes are not drawn. These values
            // reach the sewers only when the dialog closes with OK.
            this.mi_resolveinterf.Checked = true;
            this.mi_fictNodes.Checked = false;

            this.Text = diz.TrMsg("Progetto CIVIL Design -> Oggetti 3D");
            this.b_OK.Text = diz.TrMsg(this.b_OK.Text);
            this.ck_delete.Text = diz.TrMsg(this.ck_delete.Text);
            this.b_Annulla.Text = diz.TrMsg(this.b_Annulla.Text);
            this.toolStripDropDownButton1.Text = diz.TrMsg(this.toolStripDropDownButton1.Text);
            this.mi_fictNodes.Text = diz.TrMsg(this.mi_fictNodes.Text);
            this.mi_resolveinterf.Text = diz.TrMsg(this.mi_resolveinterf.Text);
        }

        /// <summary>
        /// Builds three levels under the model root (root, trace, layer) and one level under the
        /// sewer and culvert roots. Node Names are the dictionary keys that the other handlers use
        /// to look data up again.
        /// </summary>
        private void InitializeTreeViewEL()
        {
            // RootNodes
            this.rootDtm = this.treeViewEL.Nodes.Insert(0, "Modelli3D", this.diz.TrMsg("Modelli 3D"), 0, 0);
            // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown, which the
            // handler ignores. So the initial check states here never change IsUsed.
            this.rootDtm.Checked = false;
            this.rootSew = this.treeViewEL.Nodes.Insert(1, "Sewer", this.diz.TrMsg("Reti a pelo libero"), 1, 1);
            this.rootSew.Tag = this.hyd.RetiSewer;
            this.rootSew.Checked = false;
            this.rootClv = this.treeViewEL.Nodes.Insert(2, "Culvert", this.diz.TrMsg("Tombini idraulici"), 2, 2);
            this.rootClv.Tag = this.hyd.Cultverts;
            this.rootClv.Checked = false;

            // 3DModels
            foreach (var ln in this.m3d.TracNames.Keys)
            {
                // Calls GetTracElements with a null layer, the same call used for each trace's own
                // count below. For example, traces with 10 and 5 elements give a root Tag of 15.
                List<Model3DElement> lnObj = this.m3d.GetTracElements(ln, null);
                this.Tot3DFace += lnObj.Count;
            }
            this.rootDtm.Tag = this.Tot3DFace;

            int ln2 = 0;
            foreach (var k in this.m3d.TracNames.Keys)
            {
                // The node Name is the TracNames key and the Text is its display value.
                // GetObj3DLayersToDelete maps the Text back to the key.
                TreeNode ln3 = this.treeViewEL.Nodes[0].Nodes.Insert(ln2, k, this.m3d.TracNames[k], 0, 0);
                ln3.Checked = false;
                List<Model3DElement> t = this.m3d.GetTracElements(k, null);
                ln3.Tag = t.Count;
                int i = 0;
                // Only layers that have elements in this trace get a node. i counts the nodes
                // actually inserted, so insert indices stay contiguous even when layers are
                // skipped.
                foreach (var key in this.m3d.Lay_ids.Keys)
                {
                    List<Model3DElement> lnObj = this.m3d.GetTracElements(k, key);
                    if (lnObj.Count != 0)
                    {
                        TreeNode tn = this.treeViewEL.Nodes[0].Nodes[ln2].Nodes.Insert(i, key, key, 0, 0);
                        // A layer state of 0 ticks the layer node, and also ticks its trace node
                        // if any of its layers has that state.
                        if (this.m3d.Lay_state[key] == 0)
                        {
                            tn.Checked = true;
                            ln3.Checked = true;
                        }
                        else
                        {
                            tn.Checked = false;
                        }

                        // The layer node keeps the element list itself, so ticking the node later
                        // can set IsUsed on those exact elements.
                        tn.Tag = lnObj;
                        i++;
                    }
                }
                ln2++;
            }

            // Sewers
            int k0 = 0;
            foreach (Sewer du in this.hyd.RetiSewer)
            {
                TreeNode tn = this.rootSew.Nodes.Insert(k0, du.NomeRete, du.NomeRete, 1, 1);
                tn.Checked = false;

                tn.Tag = du;
                k0++;
            }
            // Culvert
            k0 = 0;
            foreach (Culvert du in this.hyd.Cultverts)
            {
                TreeNode tn = this.rootClv.Nodes.Insert(k0, du.Nome, du.Nome, 2, 2);
                tn.Checked = false;

                tn.Tag = du;
                k0++;
            }

            // Final
            this.treeViewEL.ExpandAll();
            // With nothing to show, the tree and the OK button are disabled and no selection can
            // be made.
            if (rootDtm.Nodes.Count == 0 && rootSew.Nodes.Count == 0 && rootClv.Nodes.Count == 0)
            {
                this.treeViewEL.Enabled = false;
                this.b_OK.Enabled = false;
            }
        }

        /// <summary>
        /// Adds two columns on each call. Their headers are overwritten by treeViewEL_AfterSelect
        /// for each kind of node.
        /// </summary>
        private void InitializeDGV_el()
        {
            this.DGV_el.ReadOnly = true;
            this.DGV_el.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DGV_el.RowHeadersVisible = false;
            this.DGV_el.AllowUserToResizeRows = false;

            this.DGV_el.Columns.Add("columnHeader1", "--");
            this.DGV_el.Columns.Add("columnHeader2", this.diz.TrMsg("--"));

            this.DGV_el.EnableHeadersVisualStyles = false;
            this.DGV_el.ColumnHeadersHeight = 20;
            this.DGV_el.ColumnHeadersDefaultCellStyle.BackColor = Color.Yellow;
            this.DGV_el.ColumnHeadersDefaultCellStyle.ForeColor = Color.Red;
            this.DGV_el.ColumnHeadersDefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;

            this.DGV_el.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            this.DGV_el.RowsDefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleLeft;

            // Column headers carry the translated labels and the rows are filled in tree order, so
            // sorting is turned off.
            foreach (var item in this.DGV_el.Columns)
            {
                ((DataGridViewColumn)item).SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Picks a grid layout by the node's position in the tree. The checks run in a fixed order:
        /// the three roots first, then a trace (parent is the model root), then a layer
        /// (grandparent is the model root), then a sewer or a culvert.
        /// </summary>
        private void treeViewEL_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;

            // Collapsed on every selection; only the sewer branch below opens it again.
            this.splitContainer3.Panel2Collapsed = true;

            if (node == this.rootDtm)
            {
                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("Modello 3D");
                this.DGV_el.Columns[1].HeaderText = this.diz.TrMsg("N° 3D Facce");
                this.DGV_el.Columns[1].Visible = true;

                this.DGV_el.RowCount = 1;
                this.DGV_el[0, 0].Value = this.diz.TrMsg("Totale");
                this.DGV_el[1, 0].Value = node.Tag.ToString();
            }
            else if (node == this.rootSew)
            {
                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("Reti a pelo libero");
                this.DGV_el.Columns[1].Visible = false;

                // The grid always has at least one row. With no networks the ForEach writes
                // nothing and one blank row stays; with 3 networks, rows 0 to 2 get the names.
                this.DGV_el.RowCount = this.hyd.RetiSewer.Count == 0 ? 1 : this.hyd.RetiSewer.Count;

                int k = 0;
                this.hyd.RetiSewer.ForEach(delegate (Sewer t)
                {
                    this.DGV_el[0, k++].Value = t.NomeRete;
                });
            }
            else if (node == this.rootClv)
            {
                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("Tombini idraulici");
                this.DGV_el.Columns[1].Visible = false;

                this.DGV_el.RowCount = this.hyd.Cultverts.Count == 0 ? 1 : this.hyd.Cultverts.Count;

                int k = 0;
                this.hyd.Cultverts.ForEach(delegate (Culvert t)
                {
                    this.DGV_el[0, k++].Value = t.Nome;
                });
            }
            // 3D Tracciati
            else if (node.Parent == this.rootDtm)
            {
                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("Modello 3D Tracciato");
                this.DGV_el.Columns[1].HeaderText = this.diz.TrMsg("N° 3D Facce");
                this.DGV_el.Columns[1].Visible = true;

                this.DGV_el.RowCount = 1;

                // A trace node's Name is its TracNames key, so the lookup matches how the node was
                // built.
                var key = node.Name;
                this.DGV_el[0, 0].Value = this.diz.TrMsg(this.m3d.TracNames[key]);
                this.DGV_el[1, 0].Value = node.Tag.ToString();
            }
            else if (node.Parent != null && node.Parent.Parent == this.rootDtm)
            {
                var key1 = node.Parent.Name;
                var key2 = node.Name;

                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("N° Oggetto 3D");
                this.DGV_el.Columns[1].HeaderText = this.diz.TrMsg("N° 3D Facce");
                this.DGV_el.Columns[1].Visible = true;

                // One inner list per 3D object in this trace and layer. Each becomes a row with a
                // 1-based object number and the object's face count.
                List<List<Model3DElement>> lnLayObj =
                                this.m3d.GetTracLayerObjectElements(key1, key2);

                int k = 0;
                this.DGV_el.RowCount = lnLayObj.Count == 0 ? 1 : lnLayObj.Count;

                foreach (var item in lnLayObj)
                {
                    this.DGV_el[0, k].Value = k + 1;
                    this.DGV_el[1, k].Value = item.Count;
                    k++;
                }
            }
            // Els
            else if (node.Parent == this.rootSew)
            {
                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("Dato");
                this.DGV_el.Columns[1].HeaderText = this.diz.TrMsg("Valore");
                this.DGV_el.Columns[1].Visible = true;

                this.DGV_el.RowCount = 1;
                this.DGV_el[0, 0].Value = this.diz.TrMsg("Nome rete");
                this.DGV_el[1, 0].Value = ((Sewer)node.Tag).NomeRete;

                // Shows the settings strip, so the sewer options can be changed while a network is
                // selected.
                this.splitContainer3.Panel2Collapsed = false;

            }
            else if (node.Parent == this.rootClv)
            {
                this.DGV_el.Rows.Clear();

                this.DGV_el.Columns[0].HeaderText = this.diz.TrMsg("Dato");
                this.DGV_el.Columns[1].HeaderText = this.diz.TrMsg("Valore");
                this.DGV_el.Columns[1].Visible = true;

                this.DGV_el.RowCount = 2;
                this.DGV_el[0, 0].Value = this.diz.TrMsg("Nome tombino");
                this.DGV_el[1, 0].Value = ((Culvert)node.Tag).Nome;
                this.DGV_el[0, 1].Value = this.diz.TrMsg("Nome tracciato assoc.");
                this.DGV_el[1, 1].Value = ((Culvert)node.Tag).NomeTracciatoAssociato;
            }
            else
            {
                // Reached only by nodes that match none of the branches above.
                this.InitializeDGV_el();
            }
        }

        private void treeViewEL_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// Runs for every way the dialog closes. Only the OK result copies the menu settings onto
        /// the sewers.
        /// </summary>
        private void FormModel3dObjects_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                this.hyd.RetiSewer.ForEach(t =>
                {
                    t.ResolveInterf = this.mi_resolveinterf.Checked;
                    t.IsFictNodes = this.mi_fictNodes.Checked;
                });
            }

            if (this.DeleteObj3D)
            {
                this.GetObj3DLayersToDelete();
            }
        }

        /// <summary>
        /// Acts only on changes made by the user; coded changes have Action Unknown. A node with
        /// children passes its state down through CheckAllChildNodes. A leaf updates its own object
        /// by its position: a layer leaf sets all its elements, a sewer or culvert leaf sets that
        /// object.
        /// </summary>
        private void treeViewEL_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.dontRecursive)
                return;

            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    /* Calls the CheckAllChildNodes method, passing in the current 
                    Checked value of the TreeNode whose checked state changed. */
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
                // Qui Analizzo il caso di un Layer!!
                // .. Vedo che e' 2 di parenti
                else if (e.Node.Parent != null &&
                        e.Node.Parent.Parent == rootDtm)
                {
                    ((List<Model3DElement>)e.Node.Tag).ForEach(delegate (Model3DElement t)
                    {
                        // The closure reads e.Node.Checked, so every element in the layer list
                        // gets the node's new state.
                        t.IsUsed = e.Node.Checked;
                    });
                }
                else if (e.Node.Parent == rootSew)
                {
                    ((Sewer)e.Node.Tag).IsUsed = e.Node.Checked;
                }
                else if (e.Node.Parent == rootClv)
                {
                    ((Culvert)e.Node.Tag).IsUsed = e.Node.Checked;
                }
            }
        }

        /// <summary>
        /// Updates all child tree nodes recursively.
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="nodeChecked"></param>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {


            // Child nodes are set in code here. Each leaf updates its own IsUsed below, because
            // the AfterCheck handler will not do it for these nodes.
            this.dontRecursive = true;
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
                else
                {
                    // Only leaves update IsUsed. A trace with no layers has parent rootDtm, not
                    // grandparent, and an int Tag, so it matches no branch and changes nothing.
                    if (node.Parent != null &&
                        node.Parent.Parent == rootDtm)
                    {
                        ((List<Model3DElement>)node.Tag).ForEach(delegate (Model3DElement t)
                        {
                            t.IsUsed = node.Checked;
                        });
                    }
                    else if (node.Parent == this.rootSew)
                    {
                        ((Sewer)node.Tag).IsUsed = node.Checked;
                    }
                    else if (node.Parent == this.rootClv)
                    {
                        ((Culvert)node.Tag).IsUsed = node.Checked;
                    }

                }
            }
            this.dontRecursive = false;
        }

        // Preferenze
        private void mi_resolveinterf_Click(object sender, EventArgs e)
        {
            // Switches the tick state by hand on each click. The state is read in
            // FormModel3dObjects_FormClosing.
            if (this.mi_resolveinterf.Checked)
                this.mi_resolveinterf.Checked = false;
            else
                this.mi_resolveinterf.Checked = true;
        }
        private void mi_fictNodes_Click(object sender, EventArgs e)
        {
            if (this.mi_fictNodes.Checked)
                this.mi_fictNodes.Checked = false;
            else
                this.mi_fictNodes.Checked = true;
        }

        
        /// <summary>
        /// Sets both the OK button label and DeleteObj3D, so the button text always shows which
        /// action OK will take.
        /// </summary>
        private void ck_delete_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ck_delete.Checked)
            {
                this.b_OK.Text = this.diz.TrMsg("CANCELLA Oggetti 3D");
                this.DeleteObj3D = true;
            }
            else
            {
                this.b_OK.Text = this.diz.TrMsg("DISEGNA Oggetti 3D");
                this.DeleteObj3D = false;
            }
        }
        private void GetObj3DLayersToDelete()
        {
            // Modelli 3D
            foreach (TreeNode node in this.rootDtm.Nodes)
            {
                foreach (TreeNode chNode in node.Nodes)
                {
                    if (chNode.Checked)
                    {
                        // Finds the trace key by its display text. If two traces share a text, the
                        // first match wins; if none matches, the default pair gives a null key.
                        var key = this.m3d.TracNames.FirstOrDefault(t => t.Value == node.Text);
                        // Each ticked layer adds the trace key and the layer name with a "BIM_"
                        // prefix. For example, layer "ROAD" gives "BIM_ROAD".
                        this.BIMObj_Checked.Add(new KeyValuePair<string, string>(key.Key, "BIM_" + chNode.Text));
                    }
                }
            }

            // Reti a Pelo
            foreach (TreeNode node in this.rootSew.Nodes)
            {
                if (node.Checked)
                {
                    // A network can own several 3D layers, so every CAD layer whose name starts
                    // with this prefix is looked up and added.
                    string prex = "BIM_SEWER3D-" + node.Text;
                    CADDatoArrayMgd arLayers = new CADDatoArrayMgd();
                    CADFactory.GetTableUtils().FindLayerNamesByNamePrefix(prex, arLayers, null);
                    foreach (CADDatoArrayMgd.CADDato item in arLayers)
                    {
                        this.BIMObj_Checked.Add(new KeyValuePair<string, string>("", item.GetStringa()));
                    }
                }
            }

            // Tombini
            foreach (TreeNode node in this.rootClv.Nodes)
            {
                if (node.Checked)
                {
                    // A culvert adds one layer name, built from its name, with no lookup in the
                    // CAD tables.
                    string prex = "CULVERT_" + node.Text;

                    this.BIMObj_Checked.Add(new KeyValuePair<string, string>("", prex));
                }
            }

        }

        private void b_Help_Click(object sender, EventArgs e)
        {
            // The argument is the product path and the help topic joined by "|", all in one pair
            // of quotes so that spaces in the path stay in a single argument.
            string Wk_str1 = "\"" + CDProjectManager.Utils().GetCDPath() + "|Comando_Progetto_CIVIL_Design_gt_Oggetti_3D_cd3dobj_.htm\"";

            try
            {
                // Any failure to start the help program is caught and ignored, so the dialog stays
                // open.
                System.Diagnostics.Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", Wk_str1);
            }
            catch
            {
            }
        }
    }
}
