/*
 * Edits a DefinitionStyle, which holds one Obj3D entry per layer, through a three-level tree: the
 * style at the root, a layers node below it, and one node per layer. Selecting a layer node loads
 * its Obj3D into the embedded ObjDefinition control. Before the selection moves,
 * treeObjs_BeforeSelect writes the control's state back into that Obj3D, so edits land directly in
 * the passed defStyle. The classification combo fills the style combo, and the style combo fills
 * the classification element list; both run through callbacks from the control. The context menu
 * adds and removes layers in both the tree and defStyle.Elements. Closing with OK reselects the
 * root so the last edited layer is also written back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Quatania.CDBIM_Objects;
using Quatania.CDTranslatorMgd;
using Quatania.CDBIM_Classifications;
using Quatania.CDBIM_Materials;

namespace TALVIVIO
{
    public partial class FormDefine3DObjStyle : Form
    {
        #region UC_Class_variables
        /// <summary>
        /// CB_class index from before the latest change, with -1 meaning none yet.
        /// OnUC_Class_Changed reverts to it when the picked classification has no user styles, and
        /// OnUC_Obj_Click restores it when a non-zero object type is picked.
        /// </summary>
        private int lastCB_class_index = -1;
        /// <summary>
        /// CB_stili counterpart of lastCB_class_index. It is reset to -1 whenever the "none"
        /// classification or object type 0 is chosen.
        /// </summary>
        private int lastCB_stili_index = -1;
        /// <summary>
        /// Current classification and style names from clsMgr, used as defaults: the classification
        /// for a layer whose stored name is not listed, the style for a layer with no stored element.
        /// </summary>
        private string curCls = "";
        private string curStyle = "";
        #endregion

        /// <summary>
        /// Dictionary whose TrMsg translates every caption and message this form shows.
        /// </summary>
        IDizionarioMgd diz;
        /// <summary>
        /// Root node (level 0) and layers node (level 1). Only their level-2 children are edited,
        /// which is why the handlers test Level &lt; 2.
        /// </summary>
        TreeNode styleNode;
        TreeNode layersNode;

        /// <summary>
        /// Editor control, created in the constructor and docked into the right panel of
        /// splitContainer2. Its combos, lists and B_Obj.Tag are what BeforeSelect reads back.
        /// </summary>
        ObjDefinition od;
        /// <summary>
        /// Style being edited. Each Obj3D in Elements is matched to its tree node by Layer text
        /// equal to the node text.
        /// </summary>
        DefinitionStyle defStyle;

        /// <summary>
        /// Untranslated text of CB_class item 0. BeforeSelect compares against its translation,
        /// because the combo holds the translated text.
        /// </summary>
        string nessunaClassificazione = "--- Nessuna ---";
        CdClassificationManager clsMgr;
        CDMaterialManager matMgr;
        /// <summary>
        /// Set by OnUC_Class_Changed and read by OnUC_Style_Changed. Choosing index 0 leaves the
        /// previous value in place.
        /// </summary>
        Classification currentCls = null;
        /// <summary>
        /// Style whose elements fill LV_class. SetFormClassification uses it to pre-check a default
        /// element.
        /// </summary>
        UserStyle currentStyle;
        /// <summary>
        /// Layer names carrying a CAD material. Selecting one of these layers collapses the
        /// material panel.
        /// </summary>
        List<string> cadLayer;
        /// <summary>
        /// Candidate layer names, used for the add-layer combo and for "add whole list".
        /// </summary>
        List<string> layers3d;

        public FormDefine3DObjStyle(IDizionarioMgd _diz, 
            DefinitionStyle _defStyle,
            CdClassificationManager _clsMgr, 
            CDMaterialManager _matMgr, 
            List<string> _cadLayers,
            List<string> _lays3d)
        {
            InitializeComponent();

            diz = _diz;
            defStyle = _defStyle;
            clsMgr = _clsMgr;
            matMgr = _matMgr;
            cadLayer = _cadLayers;
            layers3d = _lays3d;
            l_mat.Visible = false;

            // The control is created before InitializeTreeObj on purpose. Selecting the root there
            // fires AfterSelect, which sets od.Visible, so od must already exist.
            od = new ObjDefinition(diz);
            od.Dock = DockStyle.Fill;
            this.splitContainer2.Panel2.Controls.Add(od);

            // Lets the control report class-combo changes, style-combo changes and clicks on the
            // object button back to this form.
            od.GetClassNameDelegateCallback = OnUC_Class_Changed;
            od.GetStyleNameDelegateCallback = OnUC_Style_Changed;
            od.ObjDelegateCallback = OnUC_Obj_Click;

            this.Text = diz.TrMsg("Stile Definizione Oggetti 3D");

            od.L_obj.Text = diz.TrMsg("Definisci Oggetti 3D");

            InitializeTreeObj();
            od.Visible = false;
            od.CB_class.DrawMode = od.CB_stili.DrawMode = od.CB_objEnum.DrawMode = DrawMode.Normal;
            // Fills curCls and curStyle by ref. They are the defaults used by
            // SetFormClassification.
            clsMgr.LoadCurrent(ref curCls, ref curStyle);

            // Added first so that index 0 always means "no classification". OnUC_Class_Changed,
            // OnUC_Obj_Click and SetFormClassification all rely on this.
            od.CB_class.Items.Add(diz.TrMsg(nessunaClassificazione));

            clsMgr.Classifications.ForEach(t =>
            {
                od.CB_class.Items.Add(t.Name);
            });


            //CREAZIONE GRUPPI MATERIALI
            List<string> list = matMgr.GetAllCategories();
            // One group per category. Items are later attached to the group whose Header equals
            // their Category string.
            if (list.Count > 0)
            {
                list.ForEach(t =>
                {
                    ListViewGroup lvg = new ListViewGroup(t, HorizontalAlignment.Left);
                    od.LV_materiali.Groups.Add(lvg);
                });
            }

            // Each item's Tag holds its CDMaterial, which AfterSelect and BeforeSelect cast back.
            // A material whose category matches no header stays ungrouped; if several headers
            // match, the last one wins.
            matMgr.Materials.ForEach(t =>
            {
                ListViewItem lvi = od.LV_materiali.Items.Add(t.Name);
                lvi.SubItems.Add(t.Descriprion);
                lvi.Tag = t;
                foreach(ListViewGroup lg in od.LV_materiali.Groups)
                {
                    if(lg.Header == t.Category)
                    {
                        lvi.Group = lg;
                    }
                }
            });

            // Two fixed columns of 100 and 110, with the third taking the rest. For a list 500
            // wide the third column is 500 - 210 = 290. FormDefine3DObj_SizeChanged repeats the
            // same rules.
            od.LV_class.Columns[0].Width = 100;
            od.LV_class.Columns[1].Width = 110;
            od.LV_class.Columns[2].Width = od.LV_class.Width - 210;
            od.LV_materiali.Columns[0].Width = od.LV_materiali.Width - 150;
            od.LV_materiali.Columns[1].Width = 120;

            // The add-layer combo and these handlers are wired here rather than in
            // InitializeComponent.
            tscb_lay.Items.AddRange(layers3d.ToArray());
            Translate();
            tsmi_addLayAll.Click += Tsmi_AddLayAll_Click;
            tsmi_deleteLay.Click += Tsmi_DeleteLayer_Click;
            tscb_lay.SelectedIndexChanged += Tscb_SelectedIndexChanged;
            tscb_lay.KeyDown += Tscb_KeyDown;
            treeObjs.MouseDown += TreeObjs_MouseDown;
        }

        /// <summary>
        /// Passes the current title and Cancel caption through the dictionary.
        /// </summary>
        private void Translate()
        {
            this.Text = diz.TrMsg(this.Text);
            b_cancel.Text = diz.TrMsg(b_cancel.Text);
        }

        /// <summary>
        /// The previous indices are copied to locals first, because the next line overwrites
        /// lastCB_class_index and a revert needs the old values.
        /// </summary>
        private void OnUC_Class_Changed(string className)
        {
            int lastIndex = lastCB_class_index;
            int lastStyleIdx = lastCB_stili_index;

            lastCB_class_index = od.CB_class.SelectedIndex;

            od.CB_stili.Items.Clear();

            // The "none" entry clears the element list and forgets the style index. currentCls
            // keeps its earlier value.
            if (od.CB_class.SelectedIndex == 0)
            {
                od.LV_class.Items.Clear();
                lastCB_stili_index = -1;
                return;
            }
            // Takes the first classification whose name matches exactly. An unmatched name leaves
            // CB_stili empty.
            currentCls = clsMgr.Classifications.FirstOrDefault(t => t.Name == className);
            if (currentCls != null)
            {
                currentCls.UserStyles.ForEach(t =>
                {
                    od.CB_stili.Items.Add(t.Name);
                });

                // No style is preselected after the refill, so the user has to pick one before
                // LV_class shows elements.
                od.CB_stili.SelectedIndex = -1;
                // A classification with no user styles cannot be used, so both combos go back to
                // their previous indices.
                if(currentCls.UserStyles.Count == 0)
                {
                    od.CB_class.SelectedIndex = lastIndex;
                    od.CB_stili.SelectedIndex = lastStyleIdx;
                }
            }
        }

        /// <summary>
        /// Does nothing until a classification is chosen. Otherwise it rebuilds LV_class with code,
        /// description and object layer, keeping each ClassificationElement in Tag for
        /// SetFormClassification and BeforeSelect.
        /// </summary>
        private void OnUC_Style_Changed(string styleName)
        {
            if (currentCls == null) return;

            lastCB_stili_index = od.CB_stili.SelectedIndex;
            od.LV_class.Items.Clear();
            currentStyle = currentCls.UserStyles.FirstOrDefault(t => t.Name == styleName);
            if (currentStyle != null)
            {
                currentStyle.Elements.ForEach(t =>
                {
                    ListViewItem lvi = od.LV_class.Items.Add(t.Code);
                    lvi.SubItems.Add(t.Description);
                    lvi.SubItems.Add(t.ObjectLayer);
                    lvi.Tag = t;
                    lvi.Selected = false;
                });
            }
        }

        private void OnUC_Obj_Click()
        {
            // Opens the object picker just under B_Obj. For a button at (10, 40) with height 23
            // inside its parent, the picker appears at the screen point of (10, 63).
            FormTreeObj ftObj = new FormTreeObj(od.B_Obj.Text);
            Point pt = od.B_Obj.Location;
            int height = od.B_Obj.Height;
            Point abs = od.Parent.PointToScreen(pt);
            abs.Y += height;

            ftObj.StartPosition = FormStartPosition.Manual;
            ftObj.Location = abs;
            if (ftObj.ShowDialog() == DialogResult.OK)
            {
                BimObj sel = ftObj.SelectedObject;
                // The numeric type goes into B_Obj.Tag, which AfterSelect and BeforeSelect cast
                // back to int.
                int oType = CdObjectsManager.GetObjectType(sel.Name);
                od.B_Obj.Tag = oType;
                od.B_Obj.Text = sel.Name;

                // Type 0 forces "no classification" and disables the classification and material
                // groups. BeforeSelect then stores an empty classification.
                if (oType == 0)
                {
                    od.CB_class.SelectedIndex = 0;
                    lastCB_class_index = 0;
                    od.CB_stili.SelectedIndex = -1;
                    lastCB_stili_index = -1;

                    od.GB_class.Enabled = false;
                    od.GB_materiali.Enabled = false;
                    od.CB_objEnum.Items.Clear();
                    od.L_Ifc_Class.Text = "";
                }
                else
                {
                    // For any other type, the combos return to the last remembered selections.
                    od.CB_class.SelectedIndex = lastCB_class_index;
                    od.CB_stili.SelectedIndex = lastCB_stili_index;

                    od.GB_class.Enabled = true;
                    od.GB_materiali.Enabled = true;

                    List<String> enums = CdObjectsManager.GetObjectEnumTypes(oType);
                    od.CB_objEnum.Enabled = true;
                    od.CB_objEnum.Items.Clear();
                    od.CB_objEnum.Items.AddRange(enums.ToArray());
                    Obj3D cur3Dobj = defStyle.Elements.FirstOrDefault(t => t.Layer == treeObjs.SelectedNode.Text);
                    if (cur3Dobj != null)
                    {
                        od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(oType);
                    }
                    // Enum choice: a single value is selected automatically. Otherwise an empty
                    // stored enum defaults to NOTDEFINED when that value is offered, and a
                    // non-empty stored enum is shown as stored.
                    if (enums.Count == 1)
                    {
                        od.CB_objEnum.SelectedIndex = 0;
                    }
                    else if (cur3Dobj.ObjTypeEnum == "")
                    {
                        if (enums.Contains("NOTDEFINED"))
                        {
                            od.CB_objEnum.Text = "NOTDEFINED";
                        }
                    }
                    else
                    {
                        od.CB_objEnum.Text = cur3Dobj.ObjTypeEnum;
                    }
                }
            }
        }

        /// <summary>
        /// Layer nodes use the layer name as both key and text, with image 1; the root uses image
        /// 0. Selecting the root at the end leaves the editor hidden.
        /// </summary>
        void InitializeTreeObj()
        {
            styleNode = treeObjs.Nodes.Add("Style", defStyle.StyleName.ToUpper(), 0, 0);
            layersNode = styleNode.Nodes.Add("Layers", diz.TrMsg("Layer Oggetti 3D"), 1, 1);
            List<string> selectedLayers = defStyle.Elements.Select(t => t.Layer).ToList();
            foreach (string l in selectedLayers)
            {
                layersNode.Nodes.Add(l, l, 1, 1);
            }
            treeObjs.SelectedNode = styleNode;
            treeObjs.ExpandAll();
        }

        /// <summary>
        /// Levels 0 and 1 hide the editor. For a layer node, the name decides the layout: sewer
        /// layers containing "-C-" or "-J-" and culvert layers have predefined materials, so the
        /// material panel is collapsed and a note is shown. Every other layer shows the material
        /// panel unless it is in cadLayer.
        /// </summary>
        private void treeObjs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Level < 2)
            {
                od.Visible = false;
                return;
            }
            if(e.Node.Text.StartsWith("BIM_SEWER3D-") && e.Node.Text.Contains("-C-"))
            {
                od.Visible = true;
                od.SC_1.Panel2Collapsed = true;

                l_mat.Visible = true;
                l_mat.Text = diz.TrMsg("Il layer contiene oggetti con materiali predefiniti.");
                Obj3D cur = defStyle.Elements.FirstOrDefault(t => t.Layer == e.Node.Text);

                od.B_Obj.Text = CdObjectsManager.GetObjectName(cur.ObjType);
                od.B_Obj.Tag = cur.ObjType;

                od.CB_objEnum.Items.Clear();
                od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(cur.ObjType).ToArray());
                // The first enum is selected as a default, then the stored enum text is applied
                // over it.
                if(od.CB_objEnum.Items.Count > 0) od.CB_objEnum.SelectedIndex = 0;
                od.CB_objEnum.Text = cur.ObjTypeEnum;

                od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(cur.ObjType);
                if (cur != null)
                {
                    SetFormClassification(cur);
                }
                return;
            }
            if (e.Node.Text.StartsWith("BIM_SEWER3D-") && e.Node.Text.Contains("-J-"))
            {
                od.Visible = true;
                od.SC_1.Panel2Collapsed = true;

                // For layers containing "-J-", CB_obj is also disabled and set to the stored type.
                od.CB_obj.Enabled = false;

                l_mat.Visible = true;
                l_mat.Text = diz.TrMsg("Il layer contiene oggetti con materiali predefiniti.");
                Obj3D cur = defStyle.Elements.FirstOrDefault(t => t.Layer == e.Node.Text);

                od.CB_obj.SelectedValue = cur.ObjType;
                od.B_Obj.Text = CdObjectsManager.GetObjectName(cur.ObjType);
                od.B_Obj.Tag = cur.ObjType;

                od.CB_objEnum.Items.Clear();
                od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(cur.ObjType).ToArray());
                if (od.CB_objEnum.Items.Count > 0) od.CB_objEnum.SelectedIndex = 0;

                od.CB_objEnum.Text = cur.ObjTypeEnum;
                od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(cur.ObjType);
                if (cur != null)
                {
                    SetFormClassification(cur);
                }
            }
            else if (e.Node.Text.StartsWith("BIM_CULVERT3D"))
            {
                od.Visible = true;
                od.SC_1.Panel2Collapsed = true;

                l_mat.Visible = true;
                l_mat.Text = diz.TrMsg("Il layer contiene oggetti con materiali predefiniti.");
                Obj3D cur = defStyle.Elements.FirstOrDefault(t => t.Layer == e.Node.Text);

                od.B_Obj.Text = CdObjectsManager.GetObjectName(cur.ObjType);
                od.B_Obj.Tag = cur.ObjType;

                od.CB_objEnum.Items.Clear();
                od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(cur.ObjType).ToArray());
                if (od.CB_objEnum.Items.Count > 0) od.CB_objEnum.SelectedIndex = 0;
                od.CB_objEnum.Text = cur.ObjTypeEnum;

                od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(cur.ObjType);
                if (cur != null)
                {
                    SetFormClassification(cur);
                }
            }
            else
            {
                od.Visible = true;
                // Ordinary layers start with the material panel open. The cadLayer check below may
                // collapse it again.
                od.SC_1.Panel2Collapsed = false;

                Obj3D cur = defStyle.Elements.FirstOrDefault(t => t.Layer == e.Node.Text);
                if (cur != null)
                {
                    od.B_Obj.Text = CdObjectsManager.GetObjectName(cur.ObjType);
                    od.B_Obj.Tag = cur.ObjType;

                    od.CB_objEnum.Items.Clear();
                    od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(cur.ObjType).ToArray());
                    if (od.CB_objEnum.Items.Count > 0) od.CB_objEnum.SelectedIndex = 0;
                    od.CB_objEnum.Text = cur.ObjTypeEnum;

                    od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(cur.ObjType);

                    SetFormClassification(cur);

                    // Clears all material checks, then checks, highlights and scrolls to the one
                    // whose name and category both match the stored material.
                    od.lv_materiali_ClearChecks();
                    if (cur.Material != null)
                    {
                        foreach (ListViewItem l in od.LV_materiali.Items)
                        {
                            CDMaterial mat = (CDMaterial)l.Tag;
                            if (mat.Name == cur.Material.Name && mat.Category == cur.Material.Category)
                            {
                                l.Checked = true;
                                od.LV_materiali.EnsureVisible(l.Index);
                                l.BackColor = Color.LightSkyBlue;
                                break;
                            }
                        }
                    }
                    else
                    {
                        od.LV_materiali.SelectedItems.Clear();
                    }

                    // When the panel is collapsed here, BeforeSelect skips the material step and
                    // leaves the stored Material unchanged.
                    if (defStyle.Elements.FirstOrDefault(t => t.Layer == e.Node.Text && cadLayer.Contains(t.Layer)) != null)
                    {
                        od.SC_1.Panel2Collapsed = true;
                        l_mat.Visible = true;
                        l_mat.Text = diz.TrMsg("Il layer selezionato contiene un oggetto con materiale CAD associato");
                    }
                    else
                    {
                        l_mat.Visible = false;
                    }
                }
                // If no Obj3D matches the layer, the tag left by the previously shown layer
                // decides which groups are enabled.
                if ((int)od.B_Obj.Tag == 0)
                {
                    od.GB_class.Enabled = false;
                    od.GB_materiali.Enabled = false;
                    od.CB_class.SelectedIndex = 0;
                    od.CB_stili.SelectedIndex = -1;
                }
                else
                {
                    od.GB_class.Enabled = true;
                    od.GB_materiali.Enabled = true;
                }
            }
        }

        
        

        /// <summary>
        /// Shows the stored classification of a layer. An empty name is the stored "none" (index 0);
        /// an unknown classification name falls back to the current one loaded at construction.
        /// </summary>
        private void SetFormClassification(Obj3D ob)
        {
            // An empty stored name maps to item 0 ("none"). A name not in CB_class gives -1 from
            // FindStringExact and falls back to curCls.
            int index = ob.ClassificationName == "" ? 0 : od.CB_class.FindStringExact(ob.ClassificationName);

            if (index == -1)
            {
                od.CB_class.SelectedIndex = od.CB_class.FindStringExact(curCls);
            }
            else
            {
                od.CB_class.SelectedIndex = index;
            }

            // With a stored element, the stored user style is selected and the row matching both
            // Code and ObjectLayer is checked and highlighted.
            if (ob.ClassificationElement != null)
            {
                index = od.CB_stili.FindStringExact(ob.UserStyleName);
                od.CB_stili.SelectedIndex = index;

                foreach (ListViewItem li in od.LV_class.Items)
                {
                    ClassificationElement ce = (ClassificationElement)li.Tag;
                    if (ob.ClassificationElement.Code == ce.Code &&
                        ob.ClassificationElement.ObjectLayer == ce.ObjectLayer)
                    {
                        li.Checked = true;
                        od.LV_class.EnsureVisible(li.Index);
                        li.BackColor = Color.LightGreen;
                        break;
                    }
                }
            }
            else
            {
                // Without a stored element, curStyle is selected and the element of currentStyle
                // whose ObjectLayer equals this layer is pre-checked, matched by code.
                index = od.CB_stili.FindStringExact(curStyle);
                od.CB_stili.SelectedIndex = index;

                od.lv_class_ClearChecks();

                if (currentStyle == null) return;

                ClassificationElement sel = currentStyle.Elements.FirstOrDefault(t => t.ObjectLayer == ob.Layer);
                if(sel != null)
                {
                    
                    foreach (ListViewItem li in od.LV_class.Items)
                    {
                        if (li.Text == sel.Code)
                        {
                            li.Checked = true;
                            od.LV_class.EnsureVisible(li.Index);
                            li.BackColor = Color.LightGreen;
                            break;
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Saves the node being left into its Obj3D before the selection changes. Nodes above level
        /// 2 carry no object, so nothing is saved for them.
        /// </summary>
        private void treeObjs_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (treeObjs.SelectedNode == null) return;
            if (treeObjs.SelectedNode.Level < 2) return;

            Obj3D objToSave = new Obj3D();
            objToSave.Layer = treeObjs.SelectedNode.Text;
            objToSave.ObjType = (int)od.B_Obj.Tag;
            objToSave.ClassificationName = od.CB_class.Text;
            objToSave.ObjTypeEnum = od.CB_objEnum.Text;

            // A real classification keeps its style and a checked element whose ObjectType equals
            // the object type; if several qualify, the last one wins. The "none" entry stores
            // empty names and no element.
            if (objToSave.ClassificationName != diz.TrMsg(nessunaClassificazione))
            {
                objToSave.UserStyleName = od.CB_stili.Text;
                objToSave.ClassificationElement = null;
                foreach (ListViewItem li in od.LV_class.Items)
                {
                    if (li.Checked)
                    {
                        ClassificationElement ce = (ClassificationElement)li.Tag;
                        if (ce.ObjectType == objToSave.ObjType)
                        {
                            objToSave.ClassificationElement = ce;
                        }
                    }
                }
            }
            else
            {
                objToSave.ClassificationName = "";
                objToSave.UserStyleName = "";
                objToSave.ClassificationElement = null;
            }

            // The material is read only while the panel is visible, and the last checked item
            // wins. With the panel collapsed, the stored Material is left as it was.
            if (!od.SC_1.Panel2Collapsed)
            {
                objToSave.Material = null;
                foreach (ListViewItem li in od.LV_materiali.Items)
                {
                    if (li.Checked)
                    {
                        CDMaterial mat = (CDMaterial)li.Tag;
                        objToSave.Material = mat;
                    }
                }
            }

            Obj3D cur = defStyle.Elements.FirstOrDefault(t => t.Layer == treeObjs.SelectedNode.Text);

            if (cur != null)
            {
                cur.ClassificationElement = objToSave.ClassificationElement;
                cur.ClassificationName = objToSave.ClassificationName;
                cur.ClassificationElement = objToSave.ClassificationElement;
                cur.UserStyleName = objToSave.UserStyleName;

                // Reset is set when the object type changes. Nothing in this form clears it again.
                if(objToSave.ObjType != cur.ObjType)
                {
                    cur.Reset = true;
                }

                cur.ObjType = objToSave.ObjType;
                cur.ObjTypeEnum = objToSave.ObjTypeEnum;
                if (!od.SC_1.Panel2Collapsed)
                {
                    cur.Material = objToSave.Material;
                }
            }
        }

        /// <summary>
        /// Recomputes the same column widths as the constructor, so the flexible columns follow the
        /// new list widths.
        /// </summary>
        private void FormDefine3DObj_SizeChanged(object sender, EventArgs e)
        {
            od.LV_class.Columns[0].Width = 100;
            od.LV_class.Columns[1].Width = 110;
            od.LV_class.Columns[2].Width = od.LV_class.Width - 210;
            od.LV_materiali.Columns[0].Width = od.LV_materiali.Width - 150;
            od.LV_materiali.Columns[1].Width = 120;
        }

        /// <summary>
        /// Reselecting the root fires BeforeSelect, which writes back the layer still open. Cancel
        /// skips this, so only that last layer's pending edits are dropped; earlier ones are
        /// already in defStyle.
        /// </summary>
        private void FormDefine3DObj_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                treeObjs.SelectedNode = styleNode;
            }

        }

        #region Non_Usato
        private void SetCombos(bool enabled)
        {

        }

        #endregion

        private void b_help_Click(object sender, EventArgs e)
        {
            // The argument is a quoted "path|page" string passed to the help program found in the
            // same folder. Any failure to start it is ignored.
            string help = "\"" + Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath() + "|Comando_Definizione_globale_Oggetti_3D_cddef3dobjs_.htm\"";
            try
            {
                Process.Start(Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath() + @"cdhelp.exe", help);
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// Adds every layers3d name that is not already a node, each with a bare Obj3D that has
        /// only Layer set. Unlike the combo path, names are added without a "BIM_" prefix.
        /// </summary>
        private void Tsmi_AddLayAll_Click(object sender, EventArgs e)
        {
            
            foreach(string lay in layers3d)
            {
                bool alreadyExists = false;
                foreach (TreeNode lt in layersNode.Nodes)
                {
                    if (lt.Text == lay)
                    {
                        alreadyExists = true;
                        break;
                    }
                }
                if (!alreadyExists)
                {
                    layersNode.Nodes.Add(lay, lay, 1, 1);
                    Obj3D cur3Dobj = new Obj3D();
                    cur3Dobj.Layer = lay;
                    defStyle.Elements.Add(cur3Dobj);
                }
            }
        }

        /// <summary>
        /// Removes the selected layer node and the first Obj3D with its name. The menu item is only
        /// shown for level-2 nodes.
        /// </summary>
        private void Tsmi_DeleteLayer_Click(object sender, EventArgs e)
        {
            TreeNode layerNode = treeObjs.SelectedNode;
            string lay = treeObjs.SelectedNode.Text;
            Obj3D cur3Dobj = defStyle.Elements.FirstOrDefault(t => t.Layer == lay);

            if (cur3Dobj != null)
            {
                defStyle.Elements.Remove(cur3Dobj);
            }

            layersNode.Nodes.Remove(layerNode);
        }

        private void Tscb_SelectedIndexChanged(object sender, EventArgs e)
        {
            string newLayer = tscb_lay.Text;
            // Names are stored with a "BIM_" prefix, so "PIPE" becomes "BIM_PIPE" while "BIM_PIPE"
            // stays unchanged. A duplicate shows a message and nothing is added.
            if (!newLayer.StartsWith("BIM_"))
            {
                newLayer = "BIM_" + tscb_lay.Text;
            }
            foreach (TreeNode lt in layersNode.Nodes)
            {
                if (lt.Text == newLayer)
                {
                    MessageBox.Show(null, diz.TrMsg("Layer già definito"), "CIVIl Design");
                    return;
                }
            }
            layersNode.Nodes.Add(newLayer, newLayer, 1, 1);
            Obj3D cur3Dobj = new Obj3D();
            cur3Dobj.Layer = newLayer;
            defStyle.Elements.Add(cur3Dobj);
        }

        private void Tscb_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the combo runs the same add as picking an item from it.
            if(e.KeyCode == Keys.Return)
            {
                Tscb_SelectedIndexChanged(sender, new EventArgs());
            }
        }

        /// <summary>
        /// The menu is cleared on every mouse down and set again only on a right click: level 1
        /// shows "add", level 2 shows "delete", and the root gets no menu. Selecting the clicked
        /// node fires BeforeSelect, which saves the layer being left.
        /// </summary>
        private void TreeObjs_MouseDown(object sender, MouseEventArgs e)
        {
            treeObjs.ContextMenuStrip = null;
            if(e.Button == MouseButtons.Right)
            {
                TreeNode clicked = treeObjs.GetNodeAt(e.X, e.Y);
                if (clicked != null) treeObjs.SelectedNode = clicked;
                if(treeObjs.SelectedNode.Level == 1)
                {
                    treeObjs.ContextMenuStrip = cms_layer;
                    tsmi_addLay.Visible = true;
                    tsmi_deleteLay.Visible = false;
                }
                else if (treeObjs.SelectedNode.Level == 2)
                {
                    treeObjs.ContextMenuStrip = cms_layer;
                    tsmi_addLay.Visible = false;
                    tsmi_deleteLay.Visible = true;
                }
            }
        }
    }


}
