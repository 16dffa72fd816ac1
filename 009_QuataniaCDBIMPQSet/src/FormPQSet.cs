/*
 * Edits the property sets and quantity sets that pqManager holds for one object type, keyed by
 * that type's IFC class name, with a tree of sets on the left and a grid of the chosen set's
 * fields on the right. LoadTreeView builds the tree from pqManager.Psets and pqManager.Qsets.
 * tvPQset_AfterSelect fills the grid from the node's tagged set, and tvPQset_BeforeSelect writes
 * the grid back into the set of the node about to lose selection. Because of this pairing,
 * selecting rootNode is how edits get flushed before the form closes with OK or asks for a new
 * entity. pqManager.OnlyManage switches between a manager layout (object-type chooser, tree
 * context menu, hidden value column) and an editor layout. Window size, position and splitter
 * distance survive between instances in static fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using BIM_QUANTITY_UNITS;   //CDQUANTITYUNIT class library
using Quatania.CDBIM_Objects;
using Quatania.CDTranslatorMgd; //IDizionarioMgd
using Quatania.CADFactoryMgd; //CADFACTORY

namespace Quatania.CDBIM_PQ_Set
{
    public partial class FormPQSet : Form
    {
        #region Form Fields
        /// <summary>
        /// Shared with the caller: supplies ObjType, OnlyManage, the Psets/Qsets dictionaries keyed
        /// by IFC class, and the Lung/Area/Volume figures shown in the read-only CD_ quantity rows.
        /// </summary>
        private PQ_Manager pqManager;
        private IDizionarioMgd diz;
        /// <summary>
        /// Fixed en-US culture for the N3 round trip in AfterSelect, so the decimal separator is
        /// '.' whatever the system locale is; for example 1234.5678 becomes "1,234.568" and parses
        /// back as 1234.568.
        /// </summary>
        private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// The command name passed in; it picks the window title, the link-or-select-button layout
        /// and the help page.
        /// </summary>
        private string cmd = "";
        private string ifcver = "";
        private ToolTip tt = new ToolTip();
        /// <summary>
        /// Same list object as pqManager.Psets[ifcName], so adding, removing or editing sets here
        /// changes the manager's data directly; LoadTreeView leaves it unchanged when the class has
        /// no entry.
        /// </summary>
        private List<PropertySet> psList;
        private List<QuantitySet> qsList;
        /// <summary>
        /// Static, so shared by every instance; W and H stay zero until the first FormClosing, and
        /// the constructor restores geometry only once both are nonzero.
        /// </summary>
        private static int W;
        private static int H;
        private static int SPDIST;
        private static Point LOC;
        #endregion

        #region Form creation
        /// <summary>
        /// InitializeComponent must run first because everything below changes the designer-created
        /// controls; LoadTreeView is called before the grid columns exist, and the columns are then
        /// added in a fixed order that the rest of the class reads by index.
        /// </summary>
        public FormPQSet(PQ_Manager _pqManager, IDizionarioMgd _diz, string command, string _ifcver)
        {
            InitializeComponent();

            #region Init
            pqManager = _pqManager;
            diz = _diz;
            cmd = command;
            ifcver = _ifcver;
            tt.IsBalloon = false;
            tt.AutoPopDelay = 10000;
            // The tooltip is attached even though the button starts hidden; it becomes visible
            // only in the non-manager branch further down.
            tt.SetToolTip(b_selent, diz.TrMsg("Salva e seleziona un'altro oggetto 3D dal disegno"));
            b_selent.Visible = false;

            // Designer texts act as lookup keys for the dictionary, so they are translated in
            // place here.
            l_IfcObj.Text = diz.TrMsg(l_IfcObj.Text);
            b_cancel.Text = diz.TrMsg(b_cancel.Text);
            // Only the exact command "CDBIMPQSET" gets the assign/edit title; any other command
            // string gets the management title.
            if (command == "CDBIMPQSET")
            {
                this.Text = diz.TrMsg("Assegna/Edita Proprietà e Quantità");
            }
            else
            {
                this.Text = diz.TrMsg("Gestione Proprietà e Quantità");
            }
            this.Text += " - Scenario " + pqManager.GetScenarioName();
    
            //ContexteMenuStrips
            foreach (ToolStripItem tsmi in cmsTV.Items)
            {
                // Only cmsTV is translated here; cmsDGV item texts are set at each right-click in
                // dgvData_CellMouseDown.
                tsmi.Text = diz.TrMsg(tsmi.Text);
            }
            //TreeView
            splitContainer3.Panel1Collapsed = !pqManager.OnlyManage; //No edit - no combo button
            b_IfcObj.Click += new EventHandler(b_IfcObj_Click);
            linkIfc.Click += new EventHandler(linkIfc_Click);
            // Starts with the label for object type 0, the value for which LoadTreeView builds no
            // tree.
            b_IfcObj.Text = CdObjectsManager.GetObjectName(0); //All
            // The tree menu stays detached until tvPQset_NodeMouseClick attaches it for nodes that
            // support an action.
            tvPQset.ContextMenuStrip = null;
            dgvData.ContextMenuStrip = cmsDGV;
            LoadTreeView();
            //DataGridView
            dgvData.Columns.Add("tag", diz.TrMsg("Dato"));
            dgvData.Columns.Add("type", diz.TrMsg("Tipo"));
            dgvData.Columns.Add("value", diz.TrMsg("Valore"));
            dgvData.Columns.Add("unit", diz.TrMsg("Unità"));
            DataGridViewButtonColumn infoColumn = new DataGridViewButtonColumn();
            infoColumn.HeaderText = diz.TrMsg("Info");
            dgvData.Columns.Add(infoColumn);
            dgvData.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // In editor mode the value column takes the spare width; in manager mode the value
            // column is hidden and the type column fills instead.
            if (!pqManager.OnlyManage)
            {//Editor TB
                dgvData.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgvData.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvData.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgvData.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }
            else
            {//PQ manager
                dgvData.Columns[2].Visible = false;
                dgvData.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvData.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgvData.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgvData.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }

            // The management command shows the documentation link, with the label version picked
            // by ifcver; every other command hides the link and shows the button that saves and
            // asks for another drawing object.
            if (command == "CDBIMPQMAN")
            {
                if (ifcver==CdObjectsManager.IFC4)
                    linkIfc.Text = diz.TrMsg("Documentazione") + "IFC4 RV - 1.2";
                else
                    linkIfc.Text = diz.TrMsg("Documentazione") + "IFC4X3";
                b_selent.Visible = false;
            }
            else
            {
                linkIfc.Visible = false;
                b_selent.Visible = true;
                b_selent.Click += new EventHandler(B_selent_Click);
            }
            // Restores the geometry saved by the previous instance's FormClosing; StartPosition
            // must be Manual or the CenterParent setting would override Location.
            if (W != 0 && H != 0)
            {
                this.Width = W;
                this.Height = H;
                splitContainer2.SplitterDistance = SPDIST;
                StartPosition = FormStartPosition.Manual;
                Location = LOC;
            }
           
            #endregion
        }
        #endregion

        #region TreeView RootNode
        TreeNode rootNode;
        TreeNode psetNode;
        TreeNode qsetNode;
        TreeNode customPsetNode;
        TreeNode customQsetNode;
        /// <summary>
        /// Rebuilds the tree for pqManager.ObjType: a root titled "name (IfcClass)", two custom
        /// group nodes at indices 0 and 1, and, for IFC4 only, two standard group nodes at 2 and 3,
        /// each holding leaves tagged with their PropertySet or QuantitySet.
        /// </summary>
        void LoadTreeView()
        {
            tvPQset.Nodes.Clear();
            // Type 0 shows an empty tree and grid; the node fields keep whatever they referenced
            // before.
            if (pqManager.ObjType == 0)
            {
                dgvData.Rows.Clear();
                return;
            }

            string objName = CdObjectsManager.GetObjectName(pqManager.ObjType);
            string ifcName = CdObjectsManager.GetObjectIfcClass (pqManager.ObjType);
            string title = objName + " (" + ifcName + ")";
            rootNode = tvPQset.Nodes.Insert(0, title, title);
            customPsetNode = rootNode.Nodes.Insert(0, "custompset", diz.TrMsg("Property Sets"));
            customQsetNode = rootNode.Nodes.Insert(1, "customqset", diz.TrMsg("Quantity Sets"));
            // Outside IFC4 the standard group nodes are detached placeholders, so no real node
            // ever has them as parent and the parent checks elsewhere fall through to the custom
            // branches.
            if (ifcver == CdObjectsManager.IFC4)
            {
                psetNode = rootNode.Nodes.Insert(2, "pset4", "Property Sets IFC4 ISO");
                qsetNode = rootNode.Nodes.Insert(3, "qset4", "Quantity Sets IFC4 ISO");
            }
            else
            {
                psetNode = new TreeNode();
                qsetNode = new TreeNode();
            }

            //colors assign
            rootNode.ForeColor = Color.DarkRed;
            psetNode.ForeColor = Color.Green;
            qsetNode.ForeColor = Color.Green;
            customPsetNode.ForeColor = Color.Blue;
            customQsetNode.ForeColor = Color.Blue;

            // Non-custom sets are listed only under IFC4; custom sets are listed for every
            // version.
            if (pqManager.Psets.ContainsKey(ifcName))
            {
                psList = pqManager.Psets[ifcName];
                psList.ForEach(t =>
                    {
                        if (!t.IsCustom)
                        {
                            if (ifcver == CdObjectsManager.IFC4)
                            {//IFC4   
                                psetNode.Nodes.Add(t.Name, t.Name).Tag = t;
                            }
                        }
                        else
                        {
                            customPsetNode.Nodes.Add(t.Name, t.Name).Tag = t;
                        }
                    });
            }
            if (pqManager.Qsets.ContainsKey(ifcName))
            {
                qsList = pqManager.Qsets[ifcName];
                qsList.ForEach(t =>
                    {
                        if (!t.IsCustom)
                        {
                            if (ifcver == CdObjectsManager.IFC4)
                            {//IFC4
                                qsetNode.Nodes.Add(t.Name, t.Name).Tag = t;
                            }
                        }
                        else
                        {
                            customQsetNode.Nodes.Add(t.Name, t.Name).Tag = t;
                        }
                    });
            }
            // Starts on the first custom property set if there is one, otherwise on the root,
            // which leaves the grid empty.
            if (customPsetNode.Nodes.Count > 0)
                tvPQset.SelectedNode = customPsetNode.Nodes[0];
            else
                tvPQset.SelectedNode = rootNode;

            tvPQset.ExpandAll();
        }
        #endregion

        #region After node select
        /// <summary>
        /// Fills the grid for a set leaf; the root and the four group nodes clear it. The parent
        /// node decides whether the tag is cast to PropertySet or to QuantitySet.
        /// </summary>
        private void tvPQset_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == rootNode || e.Node.Parent == rootNode)
            {
                dgvData.Rows.Clear();
                return;
            }

            dgvData.Rows.Clear();
            PropertySet ps = null;
            QuantitySet qs = null;
            //GESTIONE dei Pset
            if (e.Node.Parent == psetNode || e.Node.Parent == customPsetNode)
                ps = (PropertySet)e.Node.Tag;
            else
                qs = (QuantitySet)e.Node.Tag;

            if (ps != null)
            {
                // Property rows hide the unit column and show the info button column.
                dgvData.RowCount = ps.Properties.Count;
                dgvData.Columns[3].Visible = false;
                dgvData.Columns[4].Visible = true;
                for (int i = 0; i < ps.Properties.Count; i++)
                {
                    dgvData[0, i].Value = ps.Properties.ElementAt(i).Key;
                    dgvData[0, i].ReadOnly = true;
                    dgvData[0, i].Style.BackColor = Color.LightGray;
                    // The declared type string from Properties decides the value cell's ValueType,
                    // so the grid parses what the user types and sends mismatches to
                    // dgvData_DataError.
                    Type valueType = PQ_Manager.GetPropertyType(ps.Properties.ElementAt(i).Value);
                    // A declared "Double" is shown as "IfcReal"; every other type string is shown
                    // as stored.
                    if (ps.Properties.ElementAt(i).Value == "Double")
                        dgvData[1, i].Value = "IfcReal";
                    else
                        dgvData[1, i].Value = ps.Properties.ElementAt(i).Value;
                    dgvData[1, i].ReadOnly = true;
                    dgvData[1, i].Style.BackColor = Color.LightGray;

                    dgvData[2, i].ValueType = valueType;
                    // Boolean properties (ValueType object) get a combo with empty, True and
                    // False; a stored value is cast to string, so it must be one of those items.
                    if (valueType == typeof(object) & (string)dgvData[1, i].Value == "IfcBoolean")
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add("");
                        cb.Items.Add("True");
                        cb.Items.Add("False");
                        dgvData[2, i] = cb;
                        if (ps.Values.ContainsKey((string)dgvData[0, i].Value))
                        {
                            if (ps.Values[(string)dgvData[0, i].Value] != null)
                            {
                                if (ps.Values[(string)dgvData[0, i].Value].Value != null)
                                {
                                    string s = (string)ps.Values[(string)dgvData[0, i].Value].Value;
                                    dgvData[2, i].Value = s;
                                }
                            }
                        }
                    }
                    else if (valueType == typeof(object) & (string)dgvData[1, i].Value == "IfcLogical")
                    {
                        // Logical properties get the same combo plus "Unknown".
                        DataGridViewComboBoxCell cbLog = new DataGridViewComboBoxCell();
                        cbLog.Items.Add("");
                        cbLog.Items.Add("True");
                        cbLog.Items.Add("False");
                        cbLog.Items.Add("Unknown");
                        dgvData[2, i] = cbLog;
                        if (ps.Values.ContainsKey((string)dgvData[0, i].Value))
                        {
                            if (ps.Values[(string)dgvData[0, i].Value] != null)
                            {
                                if (ps.Values[(string)dgvData[0, i].Value].Value != null)
                                {
                                    string s = (string)ps.Values[(string)dgvData[0, i].Value].Value;
                                    dgvData[2, i].Value = s;
                                }
                            }
                        }
                    }
                    else
                    {
                        string s = (string)dgvData[1, i].Value;
                        // Date and time cells are read-only to the user; the info button's dialog
                        // can still fill them, because dgvData_CellContentClick sets the value in
                        // code.
                        if (s == "IfcDate" || s == "IfcTime" || s == "IfcDateTime")
                        {//le date sono gestite da maschere esterne
                            dgvData[2, i].ReadOnly = true;
                            dgvData[2, i].Style.BackColor = Color.LightGray;
                        }
                        //ASSEGNO IL VALORE
                        if (ps.Values.ContainsKey((string)dgvData[0, i].Value))
                        {
                            object o = ps.Values[(string)dgvData[0, i].Value].Value;
                            if (o != null)
                            {
                                dgvData[2, i].Value = o;
                            }
                        }
                    }
                    dgvData[4, i].Value = "...";
                    // Reads the Extend flag of the i-th entry of Values, pairing it with row i by
                    // position, and shows a set flag as a red name cell; tvPQset_BeforeSelect
                    // turns the color back into the flag.
                    if (ps.Values.ElementAt(i).Value.Extend == true)
                        dgvData[0, i].Style.BackColor = Color.Red;
                    else
                        dgvData[0, i].Style.BackColor = Color.LightGray;
                }
            }

            //GESTIONE Quantity
            if (qs != null)
            {//GESTIONE DELLE Q
                // Quantity rows show the unit column and hide the info button column.
                dgvData.Columns[3].Visible = true;
                dgvData.Columns[4].Visible = false;
                dgvData.RowCount = qs.Quantities.Count;
                for (int i = 0; i < qs.Quantities.Count; i++)
                {
                    dgvData[0, i].Value = qs.Quantities.ElementAt(i).Key;
                    dgvData[0, i].ReadOnly = true;
                    dgvData[0, i].Style.BackColor = Color.LightGray;
                    Type valueType = pqManager.GetQuantityType(qs.Quantities.ElementAt(i).Value);
                    // Every "Q_" is removed from the stored type string, and the CD_ and unit
                    // lookups below work on this shortened text.
                    dgvData[1, i].Value = qs.Quantities.ElementAt(i).Value.Replace("Q_", "");
                    dgvData[1, i].ReadOnly = true;
                    dgvData[1, i].Style.BackColor = Color.LightGray;
                    dgvData[2, i].ValueType = valueType;
                    // CD_ quantities are read-only because their value comes from the geometry
                    // figures in pqManager, not from the user.
                    if (dgvData[1, i].Value.ToString().StartsWith("CD_"))
                    {
                        dgvData[2, i].ReadOnly = true;
                        dgvData[2, i].Style.BackColor = Color.LightGray;
                    }
                    //UNIT
                    dgvData[3, i].ReadOnly = true;
                    dgvData[3, i].Value = CDQuantityUnit.GetUnit((string)dgvData[1, i].Value);
                    dgvData[3, i].Style.BackColor = Color.LightGray;
                    //ASSEGNAZIONE DEL VALORE
                    if (qs.Values.ContainsKey((string)dgvData[0, i].Value))
                    {
                        //assegnazione da un dizionario
                        object o = qs.Values[(string)dgvData[0, i].Value].Value;
                        if (o != null)
                        {
                            // Doubles are rounded to three decimals by the N3 round trip, and
                            // CD_LENGTH, CD_AREA and CD_VOLUME replace the stored value with the
                            // manager's figure: an Area of 12.34567 is shown as 12.346.
                            if (valueType == typeof(double) && o.ToString() != "")
                            {
                                string s = ((double)o).ToString("N3", ci);
                                if ((string)dgvData[1, i].Value == "CD_LENGTH")
                                    s = pqManager.Lung.ToString("N3", ci);
                                else if ((string)dgvData[1, i].Value == "CD_AREA")
                                    s = pqManager.Area.ToString("N3", ci);
                                else if ((string)dgvData[1, i].Value == "CD_VOLUME")
                                    s = pqManager.Volume.ToString("N3", ci);
                                dgvData[2, i].Value = Convert.ToDouble(s, ci);
                            }
                            else if (valueType == typeof(int) && o.ToString() != "")
                            {
                                // A stored int is written back as an int; any other non-null value
                                // type goes in unchanged.
                                dgvData[2, i].Value = Convert.ToInt32(((int)o).ToString());
                            }
                            else
                                dgvData[2, i].Value = o;
                        }
                        else
                        {
                            // With no stored value the three CD_ types still show the current
                            // geometry figure; other quantities get an empty cell.
                            string s = "";
                            if ((string)dgvData[1, i].Value == "CD_LENGTH")
                                s = pqManager.Lung.ToString("N3", ci);
                            else if ((string)dgvData[1, i].Value == "CD_AREA")
                                s = pqManager.Area.ToString("N3", ci);
                            else if ((string)dgvData[1, i].Value == "CD_VOLUME")
                                s = pqManager.Volume.ToString("N3", ci);
                            if (s != "")
                                dgvData[2, i].Value = Convert.ToDouble(s, ci);
                            else
                                dgvData[2, i].Value = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when any property of any set in psList has Extend set; break leaves only the inner
        /// loop, but res stays true for the remaining sets.
        /// </summary>
        internal bool IsMultiEntity()
        {
            bool res = false;
            psList.ForEach(t => {
                foreach (string s in t.Values.Keys)
                {
                    if (t.Values[s].Extend)
                    {
                        res = true;
                        break;
                    }
                }
                 });
            return res;
        }
        #endregion

        #region Before node select
        /// <summary>
        /// Runs before the selection moves and copies the grid rows back into the set of the node
        /// losing selection, so edits are kept when the user clicks elsewhere.
        /// </summary>
        private void tvPQset_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            //salvo il precedente
            TreeNode oldNode = tvPQset.SelectedNode;
            if (oldNode == null)
                return;
            if (oldNode == rootNode || oldNode.Parent == rootNode)
                return;
            if (oldNode.Parent == psetNode || oldNode.Parent == customPsetNode)
            {
                // Finds the set by node text, taking the first set in psList with that name,
                // rather than by the node's tag.
                PropertySet ps = psList.FirstOrDefault(t => t.Name == oldNode.Text); //così agisce per riferimento e ritorna il vecchio campo modificato
                if (ps == null)
                    return;
                Dictionary<string, PropertyValue> dict = ps.Values;
                // Writes back only when Values has one entry per declared property; every grid row
                // name is used as a key of Values.
                if (dict != null && dict.Count == ps.Properties.Count)
                {
                    for (int i = 0; i < dgvData.RowCount; i++)
                    {
                        // Saves the cell's ValueType along with its value, and turns the red name
                        // color set by AfterSelect or cms_Extend_Click back into the Extend flag.
                        dict[dgvData[0, i].Value.ToString()].Type = dgvData[2, i].ValueType;
                        dict[dgvData[0, i].Value.ToString()].Value = dgvData[2, i].Value;
                        if (dgvData[0, i].Style.BackColor == Color.Red)
                            dict[dgvData[0, i].Value.ToString()].Extend = true;
                        else
                            dict[dgvData[0, i].Value.ToString()].Extend = false;
                    }
                }
            }
            else if (oldNode.Parent == qsetNode || oldNode.Parent == customQsetNode)
            {
                QuantitySet qs = qsList.FirstOrDefault(t => t.Name == oldNode.Text); //così agisce per riferimento e ritorna il vecchio campo modificato
                if (qs == null)
                    return;
                Dictionary<string, QuantityValue> dict = qs.Values;
                if (dict != null && dict.Count == qs.Quantities.Count)
                {
                    for (int i = 0; i < dgvData.RowCount; i++)
                    {
                        // Row i is paired by position with the i-th quantity type; CD_ types get
                        // the placeholder PQ_Manager.CDQ instead of the grid value.
                        if (!qs.Quantities.Values.ElementAt(i).Contains("CD_")) //No CD quantities
                            dict[dgvData[0, i].Value.ToString()].Value = dgvData[2, i].Value;
                        else
                            dict[dgvData[0, i].Value.ToString()].Value = PQ_Manager.CDQ; //assegns a generic object but is not saved
                    }
                }
            }
        }
        #endregion

        #region DataGrid events
        /// <summary>
        /// Shown when a typed value cannot be converted to the cell's ValueType; object cells are
        /// the Boolean and Logical combos, so they are described that way.
        /// </summary>
        private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Type t = dgvData[e.ColumnIndex, e.RowIndex].ValueType;
            string tip = "";
            if (t == typeof(string))
                tip = diz.TrMsg("Stringa");
            else if (t == typeof(int))
                tip = diz.TrMsg("Intero");
            else if (t == typeof(double))
                tip = diz.TrMsg("Decimale");
            else if (t == typeof(object))
                tip = diz.TrMsg("Booleano/Logico");
            MessageBox.Show(this, diz.TrMsg("Valore non valido!\nIl valore deve essere di tipo ")+tip, "CIVIL Design");
        }
        private void FormPQSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With OK, selecting the root fires tvPQset_BeforeSelect, which saves the current grid
            // into its set before the caller reads the data.
            if (DialogResult == DialogResult.OK)
            {
                tvPQset.SelectedNode = rootNode;
            }
            // Geometry is stored whatever the dialog result, for the next instance's constructor.
            W = this.Width;
            H = this.Height;
            SPDIST = splitContainer2.SplitterDistance;
            LOC = this.Location; 
        }
        // New - Edit - Del
        private void cmsTV_Aggiungi_Click(object sender, EventArgs e)
        {
            // The context menu offers New only on the two custom group nodes, so anything other
            // than the property group here means the quantity group.
            AddPQSetForm addFrm = null;
            if (tvPQset.SelectedNode == customPsetNode)
            {
                addFrm = new AddPQSetForm(psList, null, diz, null, null);
                if (addFrm.ShowDialog() == DialogResult.OK)
                {
                    PropertySet ps = addFrm.GetPsAdded();
                    TreeNode newNode = customPsetNode.Nodes.Add(ps.Name, ps.Name);
                    newNode.Tag = ps;
                    tvPQset.ExpandAll();
                    // Selecting the new node fires BeforeSelect for the old node and then
                    // AfterSelect, which shows the new set in the grid.
                    tvPQset.SelectedNode = newNode;
                }
            }
            else
            {
                addFrm = new AddPQSetForm(null, qsList, diz, null, null);
                if (addFrm.ShowDialog() == DialogResult.OK)
                {
                    QuantitySet qs = addFrm.GetQsAdded();
                    TreeNode newNode = customQsetNode.Nodes.Add(qs.Name, qs.Name);
                    newNode.Tag = qs;
                    tvPQset.ExpandAll();
                    tvPQset.SelectedNode = newNode;
                }
            }
        }
        /// <summary>
        /// Deletes the selected custom set after a Yes answer: the first set in the list with the
        /// node's name is removed, then the node, and the selection returns to the root.
        /// </summary>
        private void cmsTV_Elimina_Click(object sender, EventArgs e)
        {
            string name = tvPQset.SelectedNode.Text;
            if (tvPQset.SelectedNode.Parent == customPsetNode)
            {//era una pset
                if (MessageBox.Show(this, diz.TrMsg("Questa operazione comporta la cancellazione delle proprietà dagli oggetti del disegno!\nProcedere ugualmente?"),
                    "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;
                PropertySet ps = psList.FirstOrDefault(t => t.Name == name);
                if (ps != null)
                    psList.Remove(ps);
                tvPQset.SelectedNode.Remove();
                tvPQset.SelectedNode = rootNode;
            }
            else if (tvPQset.SelectedNode.Parent == customQsetNode)
            {//era una qset
                if (MessageBox.Show(this, diz.TrMsg("Questa operazione comporta la cancellazione delle quantità dagli oggetti del disegno!\nProcedere ugualmente"),
                    "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;
                QuantitySet qs = qsList.FirstOrDefault(t => t.Name == name);
                if (qs != null)
                    qsList.Remove(qs);

                tvPQset.SelectedNode.Remove();
                tvPQset.SelectedNode = rootNode;
            }
        }
        /// <summary>
        /// Opens the set editor on the selected custom set; after OK the node is renamed and the
        /// grid rebuilt with only name, type and, for quantities, unit filled.
        /// </summary>
        private void cmsTV_Modifica_Click(object sender, EventArgs e)
        {
            AddPQSetForm pqSetFrm = null;
            if (tvPQset.SelectedNode.Parent == customPsetNode)
            {//era una pset
                PropertySet ps = (PropertySet)tvPQset.SelectedNode.Tag;
                pqSetFrm = new AddPQSetForm(psList, null, diz, ps, null);
                if (pqSetFrm.ShowDialog() == DialogResult.OK)
                {
                    dgvData.Rows.Clear();
                    PropertySet newPs = pqSetFrm.GetPsEdited();
                    tvPQset.SelectedNode.Text = newPs.Name;
                    int i = 0;
                    dgvData.RowCount = newPs.Properties.Count;
                    foreach (KeyValuePair<string, string> kp in newPs.Properties)
                    {
                        dgvData[0, i].Value = kp.Key;
                        dgvData[0, i].ReadOnly = true;
                        dgvData[0, i].Style.BackColor = Color.LightGray;
                        Type valueType = PQ_Manager.GetPropertyType(kp.Value);
                        dgvData[1, i].Value = kp.Value;
                        dgvData[1, i].ValueType = valueType;
                        dgvData[1, i].ReadOnly = true;
                        dgvData[1, i].Style.BackColor = Color.LightGray;
                        i++;
                    }
                }
            }
            else if (tvPQset.SelectedNode.Parent == customQsetNode)
            {//era una qset
                QuantitySet qs = (QuantitySet)tvPQset.SelectedNode.Tag;
                pqSetFrm = new AddPQSetForm(null, qsList, diz, null, qs);
                if (pqSetFrm.ShowDialog() == DialogResult.OK)
                {
                    dgvData.Rows.Clear();
                    QuantitySet newQs = pqSetFrm.GetQsEdited();
                    tvPQset.SelectedNode.Text = newQs.Name;
                    int i = 0;
                    dgvData.RowCount = newQs.Quantities.Count; 
                    foreach (KeyValuePair<string, string> kp in newQs.Quantities)
                    {
                        dgvData[0, i].Value = kp.Key;
                        dgvData[0, i].ReadOnly = true;
                        dgvData[0, i].Style.BackColor = Color.LightGray;
                        dgvData[1, i].Value = kp.Value.Replace("Q_", "");
                        // Every edited quantity row's type cell is given ValueType double here,
                        // whatever the quantity type is.
                        dgvData[1, i].ValueType = typeof(double);
                        dgvData[1, i].ReadOnly = true;
                        dgvData[1, i].Style.BackColor = Color.LightGray;
                        //UNIT
                        dgvData[3, i].Value = CDQuantityUnit.GetUnit((string)dgvData[1, i].Value);   
                        dgvData[3, i].ReadOnly = true;
                        dgvData[3, i].Style.BackColor = Color.LightGray;
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Both tree menu items share this handler and are told apart by sender; only the removal
        /// asks for confirmation.
        /// </summary>
        private void cmsTV_ExtendPQset(object sender, EventArgs e)
        {
            if (sender == cmsTV_ExtendOtherObj)
                CopyDeletePQsetOtherObj(true);
            else if (sender == cmsTV_DeleteOtherObj)
            {
                if (MessageBox.Show(this, diz.TrMsg("Questa operazione comporta la cancellazione delle proprietà dagli oggetti del disegno!\nProcedere ugualmente?"),
                    "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;
                CopyDeletePQsetOtherObj(false);
            }
        }
        //CdObjectsManager
        private void CopyDeletePQsetOtherObj(bool copy)
        {
            // Lets the user pick other object types, and then either adds the selected custom set
            // to their IFC classes or removes a set of the same name from them.
            TreeNode tn = tvPQset.SelectedNode;
            string ifcClass = CdObjectsManager.GetObjectIfcClass (pqManager.ObjType);
            // Lists every type whose key is above 0 and whose IFC class differs from the current
            // one, each unchecked at first.
            List<Tuple<bool, string>> objList = new List<Tuple<bool, string>>();
            foreach (KeyValuePair<int, string> res in CdObjectsManager.GetObjectsNames())
            {
                if (CdObjectsManager.GetObjectIfcClass(res.Key) != ifcClass && res.Key > 0)
                    objList.Add(new Tuple<bool, string>(false, res.Value));
            }   
            FormSelectObjs frm = new FormSelectObjs(objList, diz);
            // The loop reads Item1 from objList after the dialog closes, so the user's choices
            // come back through this same list object.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (tn.Parent == customPsetNode)
                {
                    PropertySet ps = psList.FirstOrDefault(t => t.Name == tn.Text);
                    if (ps != null)
                    {
                        foreach (Tuple<bool, string> tuple in objList)
                        {
                            if (tuple.Item1 == true)
                            {
                                int objType = CdObjectsManager.GetObjectType(tuple.Item2);
                                // Classes with no entry in pqManager.Psets are skipped; a copy
                                // adds the same PropertySet instance, not a duplicate, and only
                                // when that class has no set with this name.
                                if (objType != pqManager.ObjType || copy)
                                {//Se copy è true viene comunque riscritto sopra
                                    string res = CdObjectsManager.GetObjectIfcClass(objType);
                                    if (pqManager.Psets.ContainsKey(res))
                                    {
                                        PropertySet tempPs = pqManager.Psets[res].FirstOrDefault(t => t.Name == ps.Name);
                                        if (tempPs == null & copy == true)
                                            pqManager.Psets[res].Add(ps);
                                        else if (tempPs != null && copy == false)
                                            pqManager.Psets[res].Remove(tempPs);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (tn.Parent == customQsetNode)
                {
                    QuantitySet qs = qsList.FirstOrDefault(t => t.Name == tn.Text);
                    if (qs != null)
                    {
                        foreach (Tuple<bool, string> tuple in objList)
                        {
                            if (tuple.Item1 == true)
                            {
                                int objType = CdObjectsManager.GetObjectType(tuple.Item2);
                                // Same rules as the property branch, applied to pqManager.Qsets.
                                if (objType != pqManager.ObjType || copy)
                                {
                                    string res = CdObjectsManager.GetObjectIfcClass(objType);
                                    if (pqManager.Qsets.ContainsKey(res))
                                    {
                                        QuantitySet tempQs = pqManager.Qsets[res].FirstOrDefault(t => t.Name == qs.Name);
                                        if (tempQs == null & copy == true)
                                            pqManager.Qsets[res].Add(qs);
                                        else if (tempQs != null && copy == false)
                                            pqManager.Qsets[res].Remove(tempQs);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Right-click in manager mode selects the clicked node (which saves the grid through
        /// BeforeSelect) and picks the menu items: group nodes get New, custom set leaves get edit,
        /// delete and the two extend commands, other nodes get no menu.
        /// </summary>
        private void tvPQset_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!pqManager.OnlyManage) //se sono in modifica, non mi serve il tasto di destra
                    return;
                tvPQset.SelectedNode = e.Node;
                if (e.Node == customPsetNode || e.Node == customQsetNode)
                {
                    cmsTV_Aggiungi.Visible = true;
                    cmsTV_Elimina.Visible = false;
                    cmsTV_Modifica.Visible = false;
                    cmsTV_ExtendOtherObj.Visible = false;
                    cmsTV_DeleteOtherObj.Visible = false;
                    tvPQset.ContextMenuStrip = cmsTV;
                }
                else if (e.Node.Parent == customPsetNode || e.Node.Parent == customQsetNode)
                {
                    cmsTV_Aggiungi.Visible = false;
                    cmsTV_Elimina.Visible = true;
                    cmsTV_Modifica.Visible = true;
                    cmsTV_ExtendOtherObj.Visible = true;
                    cmsTV_DeleteOtherObj.Visible = true;
                    tvPQset.ContextMenuStrip = cmsTV;
                }
                else
                    tvPQset.ContextMenuStrip = null;
            }
        }
        #endregion

        #region Combo ifcObj
        /// <summary>
        /// Opens the object-type picker just below the button, in screen coordinates; after OK,
        /// ObjType and the button text change and the tree is rebuilt for the new type.
        /// </summary>
        private void b_IfcObj_Click(object sender, EventArgs e)
        {
            if (!pqManager.OnlyManage)
                return;
            Point p = b_IfcObj.Location;
            p.Y += b_IfcObj.Height;
            FormTreeObj frm = new FormTreeObj(b_IfcObj.Text);
            frm.Location = b_IfcObj.PointToScreen(p);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string res = frm.SelectedObject.Name;
                b_IfcObj.Text = res;
                pqManager.ObjType = CdObjectsManager.GetObjectType(res);
                LoadTreeView();
            }
        }
        #endregion

        #region DataGridView
        /// <summary>
        /// The grid menu is attached only for a right-click on a value cell (column 2, not the
        /// header) while a property set is shown; every other click detaches it.
        /// </summary>
        private void dgvData_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                dgvData.ContextMenuStrip = null;
                return;
            }
            if (e.ColumnIndex != 2 || e.RowIndex < 0) //Solo la cella 2 è extendibile e cancellabile
            {
                dgvData.ContextMenuStrip = null;
                return;
            }
            if (tvPQset.SelectedNode.Parent == psetNode || tvPQset.SelectedNode.Parent == customPsetNode)
            {
                dgvData.ContextMenuStrip = cmsDGV;
                cms_Extend.Text = diz.TrMsg("Estendi valori in uscita ad altri oggetti");
                cms_Delete.Text = diz.TrMsg("Cancella valori proprietà");
                if (dgvData[e.ColumnIndex, e.RowIndex].Style.BackColor != Color.Red) //Controllo se impostare il menu checked
                    cms_Extend.Checked = false;
                else
                    cms_Extend.Checked = true;
            }
        }
        /// <summary>
        /// CheckOnClick has already flipped Checked when Click fires, so Checked is the new state;
        /// the name cell of each row holding a selected cell turns red or gray, and BeforeSelect
        /// saves that as Extend.
        /// </summary>
        private void cms_Extend_Click(object sender, EventArgs e)
        {
            if (cms_Extend.Checked)
            {
                for (int i = 0; i < dgvData.SelectedCells.Count; i++)
                    dgvData[0, dgvData.SelectedCells[i].RowIndex].Style.BackColor = Color.Red;
            }
            else
            {
                for (int i = 0; i < dgvData.SelectedCells.Count; i++)
                    dgvData[0, dgvData.SelectedCells[i].RowIndex].Style.BackColor = Color.LightGray;
            }
                
        }
        /// <summary>
        /// Clears the value cell of every row that has any selected cell, whatever the column.
        /// </summary>
        private void cms_DeleteCellsContent(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvData.SelectedCells.Count; i++)
                dgvData[2, dgvData.SelectedCells[i].RowIndex].Value = null;
        }
        private void FormPQSet_Shown(object sender, EventArgs e)
        {
            // In editor mode the root is shown in bold once the form is on screen.
            if (!pqManager.OnlyManage)
            {//to highlight new or changed sets
                //change BOLD font root node
                Font boldFont = new Font(tvPQset.Font, FontStyle.Bold);
                rootNode.NodeFont = boldFont;                
                rootNode.Text += ""; //to fix drawing operation
            }
        }
        /// <summary>
        /// For string cells the exact, case-sensitive texts "pset", "qset", "True" and "False" are
        /// refused; e.Cancel keeps the user in the cell until the text changes.
        /// </summary>
        private void dgvData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if ((dgvData[e.ColumnIndex, e.RowIndex].ValueType == typeof(string)))//string
            {
                if ((string)e.FormattedValue == "pset" || (string)e.FormattedValue == "qset")
                {
                    MessageBox.Show(this, diz.TrMsg("La stringa non può essere usata come valore.\nCambiare stringa."), "CIVIL Design");
                    e.Cancel = true;
                    return;
                }
                else if ((string)e.FormattedValue == "True" || (string)e.FormattedValue == "False")
                {
                    MessageBox.Show(this, diz.TrMsg("La stringa non può essere usata come valore!\nCambiare stringa o impostare il campo come Booleano"), "CIVIL Design");
                    e.Cancel = true;
                    return;
                }
            }
        }
        /// <summary>
        /// The info button opens the type description dialog placed just above the cell: a cell at
        /// screen y 500 with a 200-pixel dialog puts the dialog at y 300; a non-null return fills
        /// the value cell, read-only ones included.
        /// </summary>
        private void dgvData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //INFO type
            if (e.ColumnIndex == 4)
            {
                Point p = dgvData.PointToScreen(dgvData.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location);
                string type = dgvData[1, e.RowIndex].Value as string; 
                FormInfoType frm = new FormInfoType(diz, type, pqManager.OnlyManage);
                frm.StartPosition = FormStartPosition.Manual;
                frm.SetDescription();
                p.Y -= frm.Height;
                frm.Location = p;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string retVal = frm.GetRetVal();
                    if (retVal != null)
                    {
                        dgvData[2, e.RowIndex].Value = retVal;
                    }
                }
            }
        }
        #endregion

        #region Help
        private void b_help_Click(object sender, EventArgs e)
        {
            string hlp = "";
            // The quoted argument is the install path, a '|' separator and the page for the
            // current command; any failure to start the help viewer is ignored.
            if (cmd == "CDBIMPQSET")
                hlp = "\"" + CADFactory.GetGeneralUtils().GetCDPath() + "|Comando_Assegna_Modifica_Propriet_e_Quantit_cdbimpqset_.htm" + "\"";
            else
                hlp = "\"" + CADFactory.GetGeneralUtils().GetCDPath() + "|Comando_Gestione_Propriet_e_Quantit_cdbimpqman_.htm" + "\"";
            try
            {
                System.Diagnostics.Process.Start(CADFactory.GetGeneralUtils().GetCDPath() + "cdhelp.exe", hlp);
            }
            catch
            {
                
            }
        }
        #endregion

        #region Link IFC
        private void linkIfc_Click(object sender, EventArgs e)
        {
            try
            {
                // ifcver picks which documentation page opens; if the browser cannot be started
                // the error text is shown.
                if (ifcver == CdObjectsManager.IFC4X3)
                    System.Diagnostics.Process.Start("https://ifc43-docs.standards.buildingsmart.org/IFC/RELEASE/IFC4x3/HTML/annex-b3.html");
                else
                    System.Diagnostics.Process.Start("https://standards.buildingsmart.org/MVD/RELEASE/IFC4/ADD2_TC1/RV1_2/HTML/");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CIVIL Design");
            }
        }
        #endregion

        #region Select entity
        private void B_selent_Click(object sender, EventArgs e)
        {
            // Selecting the root first saves the grid through BeforeSelect; if any property is
            // marked Extend, the user is warned and can stay in the form.
            tvPQset.SelectedNode = rootNode;
            if (IsMultiEntity() && MessageBox.Show(null, diz.TrMsg("Attenzione!\nL'estensione delle prorietà non verrà eseguita.\nContinuare con la selezione di un altro oggetto 3D?"), "CIVIL Design", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            requestSelEnt = true; //cosi' comunico a chi ha invocato la form il bisogno di selezionare una nuova entita'
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Set only by B_selent_Click; the caller reads it through IsRequestSelEnt after the dialog
        /// closes with OK.
        /// </summary>
        private bool requestSelEnt = false;
        internal bool IsRequestSelEnt()
        {
            return requestSelEnt;
        }
        #endregion
    }
}
