/*
 * Edits, for the current scenario, which classification is active and the user styles of that
 * classification, where each style pairs classification codes with an object type and a layer.
 * Picking an entry in cb_class rebuilds the tree from the classification's levels and fills the
 * style list; picking a style fills the grid with its elements, each row keeping its
 * ClassificationElement in Tag. Rows come in by dragging tree nodes, through the tree's context
 * menu or by duplication, and the isToSaveUserStyle flag marks unsaved grid changes. Grid text is
 * copied back into the elements by UpdateFromListview only when the style is switched or the form
 * closes with OK. Closing with OK also writes the style and stores the chosen classification and
 * style through SaveCurrent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Quatania.CDBIM_Objects;
using Quatania.CADFactoryMgd;
using CustomListView;
using Quatania.ProjectManager;

namespace Quatania.CDBIM_Classifications
{
    public partial class FormClassificationManager : Form
    {
        /// <summary>
        /// Layer names offered in the grid's layer cells: the placeholder first, then the drawing's
        /// BIM_ layers, then layers used by the current style that the drawing lacks. It is rebuilt
        /// on each style switch.
        /// </summary>
        StringCollection layersBIM = new StringCollection();
        /// <summary>
        /// Drawing layers found by the "BIM_" prefix, read once in the constructor and not changed
        /// afterwards.
        /// </summary>
        StringCollection layersBIMdwg = new StringCollection();
        /// <summary>
        /// Translated placeholder shown and stored as the layer of rows that have none yet;
        /// UpdateFromListview counts rows holding it.
        /// </summary>
        string layerNonDefinito = "";

        Quatania.CDTranslatorMgd.IDizionarioMgd diz;
        CdClassificationManager clsmgr;

        /// <summary>
        /// Classification loaded in the tree; its UserStyles list has the same order as cb_stili's
        /// items, so a combo index is used as a list index.
        /// </summary>
        Classification currentCls;
        UserStyle currentStyle;

        /// <summary>
        /// Set by the add, drop, duplicate, delete and type-change handlers;
        /// cb_stili_SelectedIndexChanged writes the style being left only when it is true.
        /// </summary>
        private bool isToSaveUserStyle = false;

        /// <summary>
        /// Search results from tb_find, walked in order by tsbc_find; curFoundNode is the next one
        /// to show.
        /// </summary>
        private List<TreeNode> foundNodes = new List<TreeNode>();
        private int curFoundNode = 0;
    
    public FormClassificationManager(CdClassificationManager _clsmgr, Quatania.CDTranslatorMgd.IDizionarioMgd _diz)
        {
            InitializeComponent();
            diz = _diz;
            clsmgr = _clsmgr;
            // Translate reads both diz and clsmgr, so it must run after both are assigned.
            Translate();

            lv_stile.MouseUp += Lv_stile_MouseUp;
            //Creo intestazione colonne

            lv_stile.Columns.Add(diz.TrMsg("Codice"), 110, HorizontalAlignment.Left);
            lv_stile.Columns.Add(diz.TrMsg("Descrizione"), 120, HorizontalAlignment.Left);
            lv_stile.Columns.Add(diz.TrMsg("Tipo oggetto"), 120, HorizontalAlignment.Left);
            lv_stile.Columns.Add(diz.TrMsg("Layer oggetto"), 140, HorizontalAlignment.Left);
            // Column 3 takes the width left after the three fixed columns and 5 pixels: with the
            // designer width of 547 it gets 547 - 350 - 5 = 192.
            lv_stile.Columns[3].Width = lv_stile.Width - 110 - 120 - 120 - 5;

            // Initialises the objects manager before the grid code calls GetObjectName and
            // GetObjectType.
            CdObjectsManager.Init(false);
            layerNonDefinito = diz.TrMsg("--- Non definito ---");

            Quatania.CADInterfaceMgd.ITableUtilsMgd util = CADFactory.GetTableUtils();
            Quatania.CADInterfaceMgd.CADDatoArrayMgd listaLayer = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
            // Collects the drawing's layers whose names start with "BIM_"; each entry's string is
            // copied into layersBIMdwg below.
            util.FindLayerNamesByNamePrefix("BIM_", listaLayer, null);

            layersBIM.Add(layerNonDefinito);
            foreach (Quatania.CADInterfaceMgd.CADDatoArrayMgd.CADDato dato in listaLayer)
            {
                layersBIMdwg.Add(dato.GetStringa());
            }

            tsb_add.Enabled = false;
            tsb_delete.Enabled = false;
            tsb_addLayer.Enabled = false;

            // Item 0 stands for no classification, so cb_class index k maps to
            // clsmgr.Classifications[k - 1].
            cb_class.Items.Add(diz.TrMsg("--- Nessuna ---"));
            clsmgr.Classifications.ForEach(t => cb_class.Items.Add(t.Name));

            string loadedCls = "";
            string loadedStyle = "";

            // A result of 0 selects "no classification". Otherwise the classification is selected
            // first, because its handler fills cb_stili; the style name can only be found after
            // that, and a name not found leaves index -1 and an empty grid.
            if (clsmgr.LoadCurrent(ref loadedCls, ref loadedStyle) == 0)
            {
                cb_class.SelectedIndex = 0;
                cb_stili.SelectedIndex = -1;
            }
            else
            {
                cb_class.SelectedIndex = cb_class.FindStringExact(loadedCls);
                cb_stili.SelectedIndex = cb_stili.FindStringExact(loadedStyle);
            }

            tv_class.Focus();
        }

        private void Lv_stile_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left click edits a cell.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            ListViewItem item = lv_stile.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                ListViewItem.ListViewSubItem subITem = item.GetSubItemAt(e.X, e.Y);
                // Finds the clicked column by comparing the hit sub-item with each sub-item of the
                // row by reference; cx stays -1 on a miss.
                int cx = -1;
                for (int i = 0; i < lv_stile.Columns.Count; i++)
                {
                    if (item.SubItems[i] == subITem)
                    {
                        cx = i;
                        break;
                    }
                }

                // Column 2 holds the object type name; the picker opens at that cell's screen
                // position and is given the current name.
                if (cx == 2)
                {
                    Point Pt = new Point(subITem.Bounds.X, subITem.Bounds.Y);
                    FormTreeObj form = new FormTreeObj(subITem.Text);
                    form.Location = lv_stile.PointToScreen(Pt);
                    if(form.ShowDialog() == DialogResult.OK)
                    {
                        // Only the row's text changes here; the element's ObjectType is set from
                        // this name later by UpdateFromListview through GetObjectType.
                        subITem.Text = form.SelectedObject.Name;
                        isToSaveUserStyle = true;
                    }
                }
            }
        }

        void Translate()
        {
            // The translated title gets the scenario name appended, as "<title> - Scenario
            // <name>".
            Text = diz.TrMsg(Text) + " - Scenario " + clsmgr.GetScenarioName();
            l_class.Text = diz.TrMsg(l_class.Text);
            l_stile.Text = diz.TrMsg(l_stile.Text);
            toolStripLabel1.Text = diz.TrMsg(toolStripLabel1.Text);
            toolStripLabel2.Text = diz.TrMsg(toolStripLabel2.Text);

            tsbc_add.Text = diz.TrMsg(tsbc_add.Text);
            tsbc_add.ToolTipText = diz.TrMsg(tsbc_add.ToolTipText);

            tsbc_delete.Text = diz.TrMsg(tsbc_delete.Text);
            tsbc_delete.ToolTipText = diz.TrMsg(tsbc_delete.ToolTipText);

            tsbc_edit.Text = diz.TrMsg(tsbc_edit.Text);
            tsbc_edit.ToolTipText = diz.TrMsg(tsbc_edit.ToolTipText);

            tsbc_find.Text = diz.TrMsg(tsbc_find.Text);
            tsbc_find.ToolTipText = diz.TrMsg(tsbc_find.ToolTipText);

            tsb_add.Text = diz.TrMsg(tsb_add.Text);
            tsb_add.ToolTipText = diz.TrMsg(tsb_add.ToolTipText);

            tsb_delete.Text = diz.TrMsg(tsb_delete.Text);
            tsb_delete.ToolTipText = diz.TrMsg(tsb_delete.ToolTipText);

            tsb_addLayer.Text = diz.TrMsg(tsb_addLayer.Text);
            tsb_addLayer.ToolTipText = diz.TrMsg(tsb_addLayer.ToolTipText);

            tsb_exit.Text = diz.TrMsg(tsb_exit.Text);
            tsb_exit.ToolTipText = diz.TrMsg(tsb_exit.ToolTipText);
        }

        private void FormClassificationManager_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the layer column filling the rest of the grid on resize, with the
            // constructor's formula.
            lv_stile.Columns[3].Width = lv_stile.Width - 110 - 120 - 120 - 5;
        }

        private void cb_class_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = cb_class.SelectedIndex;
            // The wait window is created every time but shown only for a real classification;
            // index 0 loads nothing.
            WaitWnd.WaitWndFun w = new WaitWnd.WaitWndFun(diz.TrMsg("Caricamento..."), WaitWnd.GIF_TYPE.BACK_GROUND, Color.Empty, Color.Empty);

            if(idx > 0)
            {
                w.Show(null);
            }

            // Turns the combo index into a list index: index 0 gives -1, which only clears the
            // form.
            LoadTreeViewClassification(idx - 1);

            if (idx > 0)
            {
                // Blocks the UI thread for a further 500 ms before the wait window closes.
                Thread.Sleep(500);
                w.Close();
            }
        }

        void LoadTreeViewClassification(int idx)
        {
            // Done before currentStyle is cleared: if a style was selected, this raises
            // cb_stili_SelectedIndexChanged, which still sees the old style and writes its pending
            // edits to the classification being left.
            cb_stili.SelectedIndex = -1;
            currentStyle = null;
            lv_stile.Items.Clear();
            tv_class.Nodes.Clear();
            cb_stili.Items.Clear();
            tsb_add.Enabled = tsb_delete.Enabled = tsb_addLayer.Enabled = false;
            tsbc_edit.Enabled = tsbc_delete.Enabled = false;
            // On a negative index the form stays empty and currentCls keeps its previous value.
            if (idx < 0 || idx > clsmgr.Classifications.Count)
            {
                return;
            }

            currentCls = clsmgr.Classifications[idx];
            currentCls.UserStyles.ForEach(t => cb_stili.Items.Add(t.Name));

            // Subdivision maps a level number to its elements. Level 1 becomes the roots and level
            // i is hung under the nodes of level i - 1 (TreeNode.Level i - 2), so levels must be
            // visited in ascending order for the parents to exist.
            foreach (int i in currentCls.Subdivision.Keys)
            {

                if (i == 1)
                {
                    int c = 0;
                    currentCls.Subdivision[1].ForEach(t =>
                    {
                        // The insert position c grows by one per element, so the roots keep the
                        // list order; each node's Tag is its element.
                        tv_class.Nodes.Insert(c, t.CodeDesc).Tag = t;
                        c++;
                    });
                }
                else if (i > 1)
                {
                    List<ClassificationElement> list1 = currentCls.Subdivision[i];
                    foreach (TreeNode node in TreeViewExt.GetAllNodes(tv_class, i - 2))
                    {
                        // A child goes under a node when its code, with every ".00" removed,
                        // starts with the node's code stripped the same way: parent "21.00" gives
                        // "21", and child "21.10" matches.
                        string baseCode = ((ClassificationElement)node.Tag).Code.Replace(".00", "");
                        // Only nodes of the parent level are used, whatever else GetAllNodes
                        // returns.
                        if (node.Level == i - 2)
                        {
                            int c = 0;
                            foreach (ClassificationElement el in list1)
                            {
                                if (el.Code.Replace(".00", "").StartsWith(baseCode))
                                {
                                    node.Nodes.Insert(c, el.CodeDesc).Tag = el;
                                    c++;
                                }
                            }
                        }
                    }
                }
            }

            tsb_add.Enabled = true;
            tsbc_edit.Enabled = true;
            // Deletion stays disabled for the classifications named OmniClass or UniClass, in any
            // letter case.
            if (cb_class.Text.ToLower() != "omniclass" && cb_class.Text.ToLower() != "uniclass")
            {                 
                tsbc_delete.Enabled = true;
            }
            // Selecting the first style raises cb_stili_SelectedIndexChanged, which fills the
            // grid.
            if (cb_stili.Items.Count > 0)
            {
                cb_stili.SelectedIndex = 0;
            }
        }

        private void cb_stili_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentCls == null)
            {
                return;
            }

            // Pending edits of the style being left are written back before currentStyle changes.
            // A grid with two rows of the same type and layer is only warned of (UpdateFromListview)
            // and not written: the style file keeps its last saved state, and the switch drops the
            // grid's type and layer edits. A write failure is only reported. The switch goes on.
            if(currentStyle != null && isToSaveUserStyle)
            {
                if(UpdateFromListview() != 0 && currentCls.WriteUserStyle(currentStyle) == 0)
                {
                    MessageBox.Show(this, diz.TrMsg("Problemi durante la scrittura dello stile \"") + currentStyle.Name + "\"", "CIVIL Design");
                }
            }
            
            // The flag is cleared even when the write above was skipped or failed.
            isToSaveUserStyle = false;

            lv_stile.Items.Clear();
            // With no style selected the grid stays empty and currentStyle keeps its previous
            // value.
            if (cb_stili.SelectedIndex == -1)
            {
                return;
            }
            currentStyle = currentCls.UserStyles[cb_stili.SelectedIndex];

            // Rebuilt for each style, so a name added with tsb_addLayer is dropped here unless an
            // element of the newly shown style uses it.
            layersBIM.Clear();
            layersBIM.Add(layerNonDefinito);

            layersBIM.AddRange(this.layersBIMdwg.Cast<string>().ToArray());

            // Adds each layer used by the style once, skipping names already in the drawing list
            // or in layersBIM.
            currentStyle.Elements.Select(t => t.ObjectLayer).ToList().ForEach(t =>
            {
                if (!this.layersBIMdwg.Contains(t) && !layersBIM.Contains(t))
                {
                    layersBIM.Add(t);
                }
            }); 

            currentStyle.Elements.ForEach(t =>
            {
                // Columns are code, description, object type name and layer; Tag keeps the element
                // instance that UpdateFromListview later updates.
                ListViewItem lvi = new ListViewItem(t.Code);
                lvi.SubItems.Add(t.Description);
                lvi.SubItems.Add(CdObjectsManager.GetObjectName(t.ObjectType));
                lvi.SubItems.Add(t.ObjectLayer);
                lvi.Tag = t;
                ListViewItem nuovoitem = lv_stile.Items.Add(lvi);
                // Column 3 of the new row gets a combo cell listing layersBIM.
                lv_stile.AddComboBoxCell(nuovoitem.Index, 3, layersBIM);
            });
            tsb_delete.Enabled = true;
            tsb_addLayer.Enabled = true;
            // Sorts the rows once by their text, the code, then turns sorting off so rows added
            // later stay where they are added.
            lv_stile.Sorting = SortOrder.Ascending;
            lv_stile.Sort();
            lv_stile.Sorting = SortOrder.None;
        }

        private void tsb_add_Click(object sender, EventArgs e)
        {
            FormNew form = new FormNew(FormNew.NEW_CONTEXT.NEWSTYLE, diz);
            

            if (form.ShowDialog() == DialogResult.OK)
            {
                string txt = form.NewText;
                // The name must not match any existing style exactly.
                if (cb_stili.FindStringExact(txt) == -1)
                {
                    // The combo item is added and the style created before the index is set, since
                    // the selection handler reads UserStyles at that index; the handler also
                    // writes the pending edits of the style being left.
                    int idx = cb_stili.Items.Add(txt);
                    currentCls.AddUserStyle(txt);

                    cb_stili.SelectedIndex = idx;
                    // The same style the handler picked, since the new style is last in both
                    // lists.
                    currentStyle = currentCls.UserStyles.Last();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, diz.TrMsg("Nome stile già esistente!"), diz.TrMsg("Attenzione"));
                }
            }          
        }

        private void tsb_delete_Click(object sender, EventArgs e)
        {
            // The button is enabled only while a style is shown, so currentStyle is set here.
            if (MessageBox.Show(this, diz.TrMsg("Procedere con l'eliminazione dello stile \"") + currentStyle.Name + "\"?", "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                int index = cb_stili.SelectedIndex;
                // DeleteUserStyle returns 0 on failure; the style then stays in the list and the
                // form.
                if (currentCls.DeleteUserStyle(currentStyle.Name) == 0)
                {
                    MessageBox.Show(this, diz.TrMsg("Problemi durante l'eliminazione del file"), "CIVIL Design");
                    return;
                }
                MessageBox.Show(this, diz.TrMsg("Stile \"") + currentStyle.Name + "\" eliminato!", "CIVIL Design");
                // Cleared before the combo changes so the selection handler does not write the
                // deleted style back.
                isToSaveUserStyle = false;
                cb_stili.Items.RemoveAt(index);
                cb_stili.SelectedIndex = -1;
                currentStyle = null;
                tsb_delete.Enabled = false;
                tsb_addLayer.Enabled = false;
                lv_stile.Items.Clear();
            }          
        }

        private void tsb_exit_Click(object sender, EventArgs e)
        {
            // The dialog is modal: the result closes it, and a refused FormClosing keeps it open (a Close() here
            // would end the modal loop under Mono even when the closing is cancelled).
            DialogResult = DialogResult.OK;
        }

        private void tv_class_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Dragging starts only with a style selected, since a drop adds to currentStyle; the
            // dragged data is the TreeNode itself.
            if(cb_stili.SelectedIndex != -1)
                 DoDragDrop(e.Item, DragDropEffects.Copy);
        }
        private void tv_class_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        private void lv_stile_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
                // The element added is the instance in the tree node's Tag, not a copy; its type
                // and layer are set on that instance.
                ClassificationElement el = (ClassificationElement)tn.Tag;

                // A code already in the grid is refused; only cms_lv_duplica_Click makes two rows
                // with one code.
                if (el != null && !lv_stile.Items.Cast<ListViewItem>().Any(i => i.Text == el.Code))
                {
                    ListViewItem item = new ListViewItem(el.Code);
                    item.SubItems.Add(el.Description);
                    // New rows start with object type 7 and the placeholder layer, on both the row
                    // and the element.
                    item.SubItems.Add(CdObjectsManager.GetObjectName(7));
                    item.SubItems.Add(layerNonDefinito);
                    item.Tag = el;
                    ListViewItem nuovoitem = lv_stile.Items.Add(item);
                    lv_stile.AddComboBoxCell(nuovoitem.Index, 3, layersBIM);
                    isToSaveUserStyle = true;
                    el.ObjectLayer = layerNonDefinito;
                    el.ObjectType = 7;
                    this.currentStyle.Elements.Add(el);
                    lv_stile.Sorting = SortOrder.Ascending;
                    lv_stile.Sort();
                    lv_stile.Sorting = SortOrder.None;
                }
            }
        }
        private void lv_stile_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void cms_tree_aggiungi_Click(object sender, EventArgs e)
        {
            // A style is needed, as the row is added to currentStyle.
            if (cb_stili.SelectedIndex == -1)
            {
                return;
            }

            // The node chosen by the right-click in tv_class_MouseDown.
            TreeNode tn = tv_class.SelectedNode;
            if (tn != null)
            {
                ClassificationElement el = (ClassificationElement)tn.Tag;
                if (el != null && !lv_stile.Items.Cast<ListViewItem>().Any(i => i.Text == el.Code))
                {
                    ListViewItem item = new ListViewItem(el.Code);
                    item.SubItems.Add(el.Description);
                    // The row shows the name for type -1 while the element gets type 0;
                    // UpdateFromListview later sets ObjectType from the row's name. Unlike the
                    // drop, the rows are not re-sorted.
                    item.SubItems.Add(CdObjectsManager.GetObjectName(-1));
                    item.SubItems.Add(layerNonDefinito);
                    item.Tag = el;
                    ListViewItem nuovoitem = lv_stile.Items.Add(item);
                    lv_stile.AddComboBoxCell(nuovoitem.Index, 3, layersBIM);
                    isToSaveUserStyle = true;
                    el.ObjectLayer = layerNonDefinito;
                    el.ObjectType = 0;
                    this.currentStyle.Elements.Add(el);
                }
            }
        }

        private void cms_lv_elimina_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem lvi in lv_stile.SelectedItems)
            {
                // Each row removes its own element, the instance kept in the row's Tag.
                ClassificationElement item = (ClassificationElement)lvi.Tag;
                // A row without an element is only removed from the grid.
                if (item != null)
                {
                    this.currentStyle.Elements.Remove(item);
                }
                lvi.Remove();
                isToSaveUserStyle = true;
            }
        }

        private void cms_lv_duplica_Click(object sender, EventArgs e)
        {
            // Only the first selected row is duplicated.
            if(lv_stile.SelectedItems.Count > 0)
            {
                ClassificationElement old = (ClassificationElement)lv_stile.SelectedItems[0].Tag;
                // A new element, not the old instance, so the two rows can take different types
                // and layers; code and description are copied, while type 7 and the placeholder
                // layer are set afresh.
                ClassificationElement el = new ClassificationElement();

                el.Code = old.Code;
                el.Description = old.Description;
                el.ObjectLayer = layerNonDefinito;
                el.ObjectType = 7;

                ListViewItem item = new ListViewItem(el.Code);
                item.SubItems.Add(el.Description);
                item.SubItems.Add(CdObjectsManager.GetObjectName(el.ObjectType));
                item.SubItems.Add(layerNonDefinito);
                item.Tag = el;
                ListViewItem nuovoitem = lv_stile.Items.Add(item);
                lv_stile.AddComboBoxCell(nuovoitem.Index, 3, layersBIM);
                isToSaveUserStyle = true;
                this.currentStyle.Elements.Add(el);
                lv_stile.Sorting = SortOrder.Ascending;
                lv_stile.Sort();
                lv_stile.Sorting = SortOrder.None;
            }    
        }

        /// <summary>
        /// A right-click does not select a node in a TreeView, so the clicked node is selected
        /// here, for the menu handlers. Only leaves get the "add to style" menu. With no node, the
        /// previous menu is kept.
        /// </summary>
        private void tv_class_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = tv_class.GetNodeAt(e.X, e.Y) ?? tv_class.SelectedNode;
                if (node != null)
                {
                    tv_class.SelectedNode = node;
                    if (node.Nodes.Count == 0)
                    {
                        tv_class.ContextMenuStrip = cms_tree;
                    }
                    else
                    {
                        tv_class.ContextMenuStrip = null;
                    }
                }
            }
        }

        private void FormClassificationManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only "Salva ed esci" sets OK; any other way of closing saves nothing.
            if (DialogResult == DialogResult.OK)
            {
                if (currentCls != null && currentStyle != null)
                {
                    // Two rows with the same type and layer cancel the close, keeping the form
                    // open after the warning.
                    if (UpdateFromListview() == 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                    
                    // The style is written on OK whether or not isToSaveUserStyle is set; a write
                    // failure is reported and the form closes without SaveCurrent storing the
                    // selection.
                    if (currentCls.WriteUserStyle(currentStyle) == 0)
                    {
                        MessageBox.Show(null, diz.TrMsg("Problemi durante la scrittura dello stile \"") + currentStyle.Name + "\"", "CIVIL Design");
                        return;
                    }
                }

                // Stores the shown classification and style names, the ones LoadCurrent hands to
                // the constructor next time; a failure shows clsmgr.MsgErr and the form still
                // closes.
                if (clsmgr.SaveCurrent(cb_class.Text, cb_stili.Text) == 0)
                {
                    MessageBox.Show(null, clsmgr.MsgErr, "CIVIL Design");
                }
            }
        }

        /// <summary>
        /// Checks the grid and copies it into the elements. Returns 0, after a warning and with
        /// nothing copied, when two rows share type name and layer; otherwise 1, also when no
        /// classification is loaded.
        /// </summary>
        private int UpdateFromListview()
        {
            if (currentCls == null)
            {
                return 1;
            }
            // Counts pairs whose first row has the placeholder layer; only tested for being above
            // 0.
            int l = 0;
            foreach (ListViewItem lvi1 in lv_stile.Items)
            {
                foreach (ListViewItem lvi2 in lv_stile.Items)
                {
                    if (lvi1 != lvi2)
                    {
                        // Rows with the placeholder are left out of the duplicate test, and a
                        // single row forms no pair, so it raises neither warning.
                        if(lvi1.SubItems[3].Text == layerNonDefinito)
                        {
                            l++;
                        }
                        else if (lvi1.SubItems[2].Text == lvi2.SubItems[2].Text && lvi1.SubItems[3].Text == lvi2.SubItems[3].Text)
                        {
                            // Rows A and B with the same type name and layer "BIM_1" end the check
                            // here with 0.
                            MessageBox.Show(this, diz.TrMsg("Ci sono più righe con stesso tipo e stesso layer!"), diz.TrMsg("Attenzione"));
                            return 0;
                        }
                    }
                }
            }
            foreach (ListViewItem lvi in lv_stile.Items)
            {               
                ClassificationElement el = (ClassificationElement)lvi.Tag;
                if (el != null)
                {                    
                    // The type name is turned back into a type number; the placeholder is stored
                    // as a layer name like any other.
                    el.ObjectType = CdObjectsManager.GetObjectType(lvi.SubItems[2].Text);
                    el.ObjectLayer = lvi.SubItems[3].Text;
                }
            }

            if(l > 0)
            {
                // Only a warning: the result stays 1, so the style is still written.
                MessageBox.Show(this, diz.TrMsg("Ci righe con layer non definito!"), diz.TrMsg("Attenzione"));
            }
            return 1;
        }

        private void tsb_addLayer_Click(object sender, EventArgs e)
        {
            FormNew form = new FormNew(FormNew.NEW_CONTEXT.NEWLAYER, diz);
          
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Entered names get the "BIM_" prefix, so "Muri" becomes "BIM_Muri".
                string txt = "BIM_" + form.NewText;
                // Checked against layersBIM, so names already used by the drawing or the style are
                // refused.
                if (!layersBIM.Contains(txt))
                {
                    layersBIM.Add(txt);                   
                    // The name goes only into layersBIM, and the grown list is passed to the grid
                    // with row -1.
                    lv_stile.AddComboBoxCell(-1, 3, layersBIM);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Layer già esistente"), diz.TrMsg("Attenzione"));
                    return;
                }

            }
        }

        private void cms_lv_Opening(object sender, CancelEventArgs e)
        {
            // Only item 0, Elimina, depends on a selection; Duplica stays enabled and checks the
            // selection itself.
            if(lv_stile.SelectedItems.Count == 0)
            {
                cms_lv.Items[0].Enabled = false;
            }
            else
            {
                cms_lv.Items[0].Enabled = true;
            }
        }

        private void b_addClass_Click(object sender, EventArgs e)
        {
            // Opens the add dialog with no classification and ignores its result; cb_class is not
            // updated.
            FormAddCalssification form = new FormAddCalssification(clsmgr, diz, null);
            form.ShowDialog();
        }

        private void tsbc_add_Click(object sender, EventArgs e)
        {
            
            FormAddCalssification form = new FormAddCalssification(clsmgr, diz, null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The new classification is taken as the last in clsmgr.Classifications; adding
                // its name last to cb_class keeps the offset of one, and selecting it loads the
                // tree.
                string txt = this.clsmgr.Classifications.Last().Name;
                int idx = cb_class.Items.Add(txt);
                cb_class.SelectedIndex = idx;
            }
        }

        private void tsbc_edit_Click(object sender, EventArgs e)
        {
            // Passes the loaded classification to the dialog; the tree and styles shown are not
            // reloaded afterwards.
            FormAddCalssification form = new FormAddCalssification(clsmgr, diz, this.currentCls);
            form.ShowDialog();
        }

        private void tsbc_delete_Click(object sender, EventArgs e)
        {
            string name = cb_class.Text;
            int index = cb_class.SelectedIndex;
            if (MessageBox.Show(this, diz.TrMsg("Tutti i dati della classificazione \"") + name + diz.TrMsg("\" saranno eliminati! Procedere ugualmente?"), diz.TrMsg("Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // A failure is only reported; the combo entry is removed in any case.
                if (clsmgr.DeleteClassification(name) == 0)
                {
                    MessageBox.Show(null, diz.TrMsg("Problemi durante l'eliminazione della classificazione!"), diz.TrMsg("Attenzione"));
                }
                // Selecting "no classification" first clears the tree and styles, so the entry
                // removed next is no longer the selected one.
                cb_class.SelectedIndex = 0;
                cb_class.Items.RemoveAt(index);
            }
        }

        private void tsbc_find_Click(object sender, EventArgs e)
        {
            // Each click shows the next match and advances; past the last one a click only resets.
            // With two matches, clicks give match 1, match 2, nothing, then match 1 again.
            if (this.curFoundNode < this.foundNodes.Count)
            {
                this.foundNodes[this.curFoundNode].EnsureVisible();
                this.tv_class.SelectedNode = this.foundNodes[this.curFoundNode];
                this.tv_class.Focus();
                this.curFoundNode++;
            }
            else
            {
                this.curFoundNode = 0;
            }
        }

        private void tb_find_Validating(object sender, CancelEventArgs e)
        {
            // Empty text keeps the previous results.
            if (this.tb_find.Text == "")
            {
                return;
            }
            this.foundNodes.Clear();

            // Case-insensitive substring match on node text over the nodes GetAllNodes returns for
            // -1; runs when the text box is validated.
            string desc = this.tb_find.Text.ToLower();
            foreach (TreeNode node in TreeViewExt.GetAllNodes(this.tv_class, -1))
            {
                if (node.Text.ToLower().Contains(desc))
                {
                    this.foundNodes.Add(node);
                }
            }
            // Restarts the cycle at the first match.
            this.curFoundNode = 0;
        }

        private void FormClassificationManager_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string helpFile = "Comando_Gestione_classificazione_oggetti_cdbimclass_.htm";
            // The argument is the CD path and help file joined by "|" inside double quotes;
            // GetCDPath is also joined straight to "cdhelp.exe", so it must end with a separator.
            string helpFileFull = "\"" + CDProjectManager.Utils().GetCDPath() + "|" + helpFile + "\"";
            try
            {
                // Any failure to start the help viewer is ignored.
                Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", helpFileFull);
            }
            catch
            {
            }
        }
    }
}
