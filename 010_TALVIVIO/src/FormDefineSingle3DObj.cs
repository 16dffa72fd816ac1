/*
 * Edits the BIM definition of one 3D CAD object, the first entry of the Objects3D passed in: its
 * object type and IFC enum, classification, style and element, material, reference alignment and
 * linear-placement flag. The constructor fills an embedded ObjDefinition control with the
 * classifications, materials and alignments from the managers, then SetObjectDefinitionData
 * preselects the object's current values. Callbacks from that control keep the class, style and
 * element lists consistent and track type changes in shared fields (lastCB_class_index,
 * lastCB_stili_index, precType, numTypeChanges, currentCls). Only when the dialog closes with OK
 * does FormClosing write the choices back to the object, asking for confirmation first if the type
 * was changed.
 */
using Quatania.CADFactoryMgd;
using Quatania.CDBIM_Classifications;
using Quatania.CDBIM_Materials;
using Quatania.CDBIM_Objects;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace TALVIVIO
{
    public class FormDefineSingle3DObj : Form
    {
        #region Elements definition variables

        /// <summary>
        /// Translation dictionary; every user-visible string passes through its TrMsg before
        /// display or comparison.
        /// </summary>
        IDizionarioMgd diz;
        ObjDefinition od;
        Objects3D o3d;
        /// <summary>
        /// The object being edited; the constructor takes element 0 of o3d.Objs3D, and FormClosing
        /// writes back only to it.
        /// </summary>
        Obj3D ob;
        CdClassificationManager clsMgr;
        CDMaterialManager matMgr;

        /// <summary>
        /// Classification picked in CB_class; OnUC_Style_Changed looks up styles only inside it and
        /// does nothing while it is null.
        /// </summary>
        Classification currentCls;
        UserStyle currentStyle;

        List<ITracciato> assi;
        private double distAlong = double.NaN;
        #endregion
     

        #region Private variables
        private ToolTip tp = new ToolTip();

        /// <summary>
        /// Kept index-aligned with cb_trac items and with nomiInterniAssi, with a placeholder entry
        /// at index 0.
        /// </summary>
        private List<string> nomiAssi = new List<string>();
        /// <summary>
        /// Values matched against and stored in ob.NomeInteroTrac; cb_trac.SelectedIndex indexes
        /// this list directly. It stays empty when no alignments are passed.
        /// </summary>
        private List<string> nomiInterniAssi = new List<string>();

        private System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
        Point3DMgd offsets;

        Point3DMgd objPosition;

        /// <summary>
        /// Counts type picks that differ from the previous pick. It is never decremented, so any
        /// differing pick makes OK ask for confirmation.
        /// </summary>
        int numTypeChanges = 0;

        /// <summary>
        /// Result of the type-change confirmation, copied to ob.Reset on OK.
        /// </summary>
        bool resetObj;

        /// <summary>
        /// Remembered CB_class and CB_stili indices, restored when the type changes back from 0 or
        /// when a class without styles is rejected; -1 means nothing is remembered.
        /// </summary>
        int lastCB_class_index = -1;
        int lastCB_stili_index = -1;

        /// <summary>
        /// Class and style names used for preselection: taken from the object when it already has a
        /// classification element, otherwise loaded from the manager's current setting.
        /// </summary>
        string curCls = "";
        string curStyle = "";

        /// <summary>
        /// Set to -1 after a position pick, just before cb_trac_SelectedIndexChanged is called.
        /// </summary>
        int lastTracIndex;

        /// <summary>
        /// Label of CB_class item 0. Because of this entry, classification indices are shifted by
        /// one, and FormClosing compares against its translated text.
        /// </summary>
        string nessunaClassificazione = "--- Nessuna ---";
        #endregion

        #region Designer variables
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private Button button2;
        private Button button1;
        private Label l_matCad;
        private TextBox tb_volume;
        private Label label3;
        private TextBox tb_area;
        private Label label2;
        private TextBox tb_lung;
        private Label label1;
        private Button b_help;
        private Label l_pos;
        private Button b_xyz;
        private ComboBox cb_trac;
        private ComboBox cb_ext;
        private Label l_ext;
        private Button b_xy;
        private Button b_z;
        private GroupBox gb_trac;
        private CheckBox ck_linearPlacement;
        #endregion

        #region Public methods

        /// <summary>
        /// Index into the eight cb_ext options added in the constructor, so their order is the
        /// meaning callers rely on (0 = do not extend).
        /// </summary>
        public int GetEstendiDefinizione()
        {
            return cb_ext.SelectedIndex;
        }

        /// <summary>
        /// Index 0 is the "none" placeholder; higher values are alignments in the order of the list
        /// passed to the constructor, shifted by one.
        /// </summary>
        public int GetTracSelectedIndex()
        {
            return cb_trac.SelectedIndex;
        }
        #endregion


        /// <summary>
        /// Builds the dialog in a fixed order: classification and material lists first, then
        /// SetObjectDefinitionData, which searches those lists. Quantities, the alignment combo and
        /// the extend options come after that. When showQuantities is false, the quantity and
        /// alignment controls are hidden and the splitter is moved.
        /// </summary>
        public FormDefineSingle3DObj(IDizionarioMgd _diz, Objects3D _o3d, CdClassificationManager _clsMgr, CDMaterialManager _matMgr, List<ITracciato> _assi, bool showQuantities = true)
        {
            InitializeComponent();
            diz = _diz;
            o3d = _o3d;
            clsMgr = _clsMgr;
            matMgr = _matMgr;
            assi = _assi;
            l_matCad.Visible = false;
            ob = o3d.Objs3D[0];

            #region init userControl
            od = new ObjDefinition(diz);
            od.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(od);
            od.GetClassNameDelegateCallback = OnUC_Class_Changed;
            od.GetStyleNameDelegateCallback = OnUC_Style_Changed;
            od.ObjDelegateCallback = OnUC_Obj_Click;

            // The classification group box gets half the height of the upper panel.
            int h_gb = splitContainer1.Panel1.Height;
            od.GB_class.Height = h_gb / 2;
            #endregion
            this.Text = diz.TrMsg("Definizione singolo Oggetto 3D");
            od.L_obj.Text = diz.TrMsg("Definisci Oggetto 3D");

            // Turns off owner drawing, so the three combos draw their items as plain text.
            od.CB_class.DrawMode = od.CB_stili.DrawMode = od.CB_objEnum.DrawMode = DrawMode.Normal;
            #region load classifications
            // With no classification element on the object, the manager's current class and style
            // (filled through ref) become the defaults.
            if (ob.ClassificationElement == null)
            {
                clsMgr.LoadCurrent(ref curCls, ref curStyle);
            }
            else
            {
                curCls = ob.ClassificationName;
                curStyle = ob.UserStyleName;
            }


            // The translated "none" entry must be added before the real classifications so that it
            // sits at index 0.
            od.CB_class.Items.Add(diz.TrMsg(nessunaClassificazione));
            clsMgr.Classifications.ForEach(delegate (Classification t)
            {
                od.CB_class.Items.Add(t.Name);
            });
            #endregion

            #region load materials

            List<string> categories = matMgr.GetAllCategories();
            if (categories.Count > 0)
            {
                // One collapsible ListView group per material category; its header text is the
                // category name.
                categories.ForEach(t =>
                {
                    ListViewGroup gr = new ListViewGroup(t, HorizontalAlignment.Left);
                    od.LV_materiali.Groups.Add(gr);
                });
            }

            matMgr.Materials.ForEach(t =>
            {
                ListViewItem _li = od.LV_materiali.Items.Add(t.Name);
                _li.SubItems.Add(t.Descriprion);
                _li.Tag = t;
                // An item joins the group whose header equals its category. With no match it stays
                // ungrouped, and with duplicate headers the last match wins.
                foreach (ListViewGroup gr in od.LV_materiali.Groups)
                {
                    if (gr.Header == t.Category)
                    {
                        _li.Group = gr;

                    }
                }
            });

            #endregion

            // A CAD-assigned material hides the material panel and shows the notice label instead.
            if (ob.HasCADMaterial)
            {
                od.SC_1.Panel2Collapsed = true;
                l_matCad.Visible = true;
                l_matCad.Text = diz.TrMsg("All'entità è assegnato un materiale CAD");

            }


            // Example: with an LV_class width of 400, column 1 becomes 290. The same rules are
            // reapplied on every resize.
            od.LV_class.Columns[0].Width = 100;
            od.LV_class.Columns[1].Width = od.LV_class.Width - 110;

            od.LV_materiali.Columns[0].Width = od.LV_materiali.Width - 150;
            od.LV_materiali.Columns[1].Width = 120;
            od.LV_materiali.SetGroupState(ListViewGroupCollapse.ListViewGroupState.Collapsible, "");


            #region Set Object Definition
            // Must run after CB_class and LV_materiali are filled, because it selects items by
            // searching them.
            SetObjectDefinitionData();
            #endregion
            #region init quantities
            if (showQuantities)
            {
                double area = 0, volume = 0;
                // Area and volume come from the CAD modeling utilities for the entity. Length is
                // taken from the object and formatted with current-culture N3, for example 1234.5
                // becomes "1,234.500" in an English culture.
                CADFactory.GetModelingUtils().GetQuantities(ob.EntId, ref area, ref volume);
                tb_lung.Text = ob.Length.ToString("N3", ci);
                tb_area.Text = area.ToString("N3", ci);
                tb_volume.Text = volume.ToString("N3", ci);
            }
            else
            {
                // With quantities hidden, tb_lung stays empty, so the TryParse in FormClosing
                // fails and ob.Length is left unchanged.
                tb_lung.Visible = label1.Visible = tb_area.Visible = label2.Visible = tb_volume.Visible = label3.Visible = false;
                gb_trac.Visible = tb_area.Visible = tb_volume.Visible = label1.Visible = label2.Visible = label3.Visible = tb_lung.Visible = l_ext.Visible = cb_ext.Visible = false;
                splitContainer1.SplitterDistance = 590;
            }
            #endregion



            #region init ref position controls
            // The position pick buttons and label start hidden.
            l_pos.Text = "";
            b_xyz.Visible = b_xy.Visible = b_z.Visible = l_pos.Visible = false;

            // Without alignments both name lists stay empty; FormClosing checks for that before
            // indexing nomiInterniAssi.
            if (assi == null)
            {
                cb_trac.Enabled = false;
                ck_linearPlacement.Enabled = false;
            }
            else
            {

                // Placeholders at index 0 keep both lists aligned with cb_trac items.
                nomiAssi.Add(diz.TrMsg("Nessuno"));
                nomiInterniAssi.Add(diz.TrMsg(""));

                assi.ForEach(t =>
                {
                    // The same DatoMgd receives both reads: the first value is the shown name, the
                    // second the value matched to ob.NomeInteroTrac.
                    DatoMgd dato = new DatoMgd();
                    ((ICDObjectMgd)t).getDato(22400, dato);

                    nomiAssi.Add(dato.stringa);
                    ((ICDObjectMgd)t).getDato(22403, dato);
                    nomiInterniAssi.Add(dato.stringa);
                });

                cb_trac.Items.AddRange(nomiAssi.ToArray());

                // Example: with internal names [placeholder, "A1", "A2"] and a stored "A2", index
                // 2 is selected. A missing name gives -1, which falls back to 0.
                int rif_trac = nomiInterniAssi.FindIndex(t => t == ob.NomeInteroTrac);
                cb_trac.SelectedIndex = (rif_trac > 0) ? rif_trac : 0;

                ck_linearPlacement.Checked = ob.ExportLinearPlacement;
            }

            // The item order matches the integer returned by GetEstendiDefinizione, so new options
            // must be appended, not inserted.
            cb_ext.Items.Add(diz.TrMsg("Non estendere la definizione"));
            cb_ext.Items.Add(diz.TrMsg("Tipo oggetto, Classificazione e Materiale"));
            cb_ext.Items.Add(diz.TrMsg("Classificazione e Materiale"));
            cb_ext.Items.Add(diz.TrMsg("Tipo oggetto"));
            cb_ext.Items.Add(diz.TrMsg("Classificazione"));
            cb_ext.Items.Add(diz.TrMsg("Materiale"));
            cb_ext.Items.Add(diz.TrMsg("Rif. a questo tracciato"));
            cb_ext.Items.Add(diz.TrMsg("Rif. al proprio tracciato"));

            cb_ext.SelectedIndex = 0;
            #endregion

            tp.IsBalloon = true;
            Translate();
        }
        
        /// <summary>
        /// Re-translates the designer-set texts of labels, group box and buttons through the
        /// dictionary.
        /// </summary>
        private void Translate()
        {
            this.Text = diz.TrMsg(this.Text);
            label1.Text = diz.TrMsg(label1.Text);
            label2.Text = diz.TrMsg(label2.Text);
            label3.Text = diz.TrMsg(label3.Text);
            cb_ext.Text = diz.TrMsg(cb_ext.Text);
            l_ext.Text = diz.TrMsg(l_ext.Text);
            gb_trac.Text = diz.TrMsg(gb_trac.Text);
            b_xyz.Text = diz.TrMsg(b_xyz.Text);
            button2.Text = diz.TrMsg(button2.Text);
        }

        /// <summary>
        /// Sentinel meaning no type has been picked yet; see OnUC_Obj_Click.
        /// </summary>
        int precType = -9999;


        #region UC Callbacks

        /// <summary>
        /// Called by ObjDefinition when the class changes. It clears the style list, and selecting
        /// index 0 also clears the elements and forgets the style. If the chosen class has no
        /// styles, the previous class and style are restored: for example, from class 2 with style
        /// 1, picking a styleless class 3 goes back to 2 and 1.
        /// </summary>
        private void OnUC_Class_Changed(string className)
        {
            // Saved before lastCB_class_index is overwritten so a styleless class can be undone.
            int precIndex = lastCB_class_index;
            int precIndexStyle = lastCB_stili_index;
            
            lastCB_class_index = od.CB_class.SelectedIndex;

            od.CB_stili.Items.Clear();
            if (od.CB_class.SelectedIndex == 0)
            {
                od.LV_class.Items.Clear();
                lastCB_stili_index = -1;
                return;
            }
            currentCls = clsMgr.Classifications.FirstOrDefault(t => t.Name == className);
            if (currentCls != null)
            {
                currentCls.UserStyles.ForEach(t => od.CB_stili.Items.Add(t.Name));
                od.CB_stili.SelectedIndex = -1;
                od.LV_class.Items.Clear();

                if (currentCls.UserStyles.Count == 0)
                {
                    od.CB_class.SelectedIndex = precIndex;
                    od.CB_stili.SelectedIndex = precIndexStyle;
                }
            }
        }

        /// <summary>
        /// Fills LV_class with the style's elements (code, description, layer). Each item's Tag
        /// keeps the ClassificationElement so FormClosing can read back the checked one.
        /// </summary>
        private void OnUC_Style_Changed(string styleName)
        {
            if (currentCls == null)
                return;
            lastCB_stili_index = od.CB_stili.SelectedIndex;
            od.LV_class.Items.Clear();
            currentStyle = currentCls.UserStyles.FirstOrDefault(t => t.Name == styleName);
            if (currentStyle != null)
            {
                currentStyle.Elements.ForEach(t =>
                {
                    ListViewItem _li = od.LV_class.Items.Add(t.Code);
                    _li.SubItems.Add(t.Description);
                    _li.SubItems.Add(t.ObjectLayer);
                    _li.Tag = t;
                    _li.Selected = false;

                });
            }
        }

        private void OnUC_Obj_Changed()
        {

        }

        /// <summary>
        /// Opens the object tree just below the object button and applies the picked type. Type 0
        /// resets the classification to "none" and disables the class and material groups. Any
        /// other type restores the remembered class and style and reloads the IFC enum list.
        /// </summary>
        private void OnUC_Obj_Click()
        {
            FormTreeObj ftb = new FormTreeObj(od.B_Obj.Text);
            Point _loc = od.B_Obj.Location;
            int _h = od.B_Obj.Height;

            Point p1 = od.Parent.PointToScreen(_loc);
            // Shifting by the button height places the tree dialog under the button rather than
            // over it.
            p1.Y += (_h);

            ftb.StartPosition = FormStartPosition.Manual;
            ftb.Location = p1;
            if (ftb.ShowDialog() == DialogResult.OK)
            {
                BimObj objDef = ftb.SelectedObject;

                int objType = CdObjectsManager.GetObjectType(objDef.Name);

                // -9999 means no type has been picked in this dialog yet. The first pick is
                // compared with the object's stored type.
                if (precType == (-9999))
                    precType = ob.ObjType;
                if (objType != precType)
                {
                    numTypeChanges++;
                }
                od.B_Obj.Tag = objType;
                od.B_Obj.Text = objDef.Name;

                if (objType == 0)
                {
                    // Index 0 is the "none" classification entry; the remembered indices are reset
                    // as well, so a later non-zero type does not bring the old class back.
                    od.CB_class.SelectedIndex = 0;
                    lastCB_class_index = 0;
                    od.CB_stili.SelectedIndex = -1;
                    lastCB_stili_index = -1;
                    od.GB_class.Enabled = false;
                    od.GB_materiali.Enabled = false;
                    precType = objType;
                    od.CB_objEnum.Items.Clear();
                    od.L_Ifc_Class.Text = "";
                    return;
                }
                // Restores the class and style that were remembered before switching to type 0, or
                // those chosen earlier in this dialog.
                od.CB_class.SelectedIndex = lastCB_class_index;
                od.CB_stili.SelectedIndex = lastCB_stili_index;

                od.GB_class.Enabled = true;
                od.GB_materiali.Enabled = true;
                precType = objType;
                var leEnum = CdObjectsManager.GetObjectEnumTypes(objType);
                od.CB_objEnum.Enabled = true;
                od.CB_objEnum.Items.Clear();
                od.CB_objEnum.Items.AddRange(leEnum.ToArray());
                
                od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(objType);
                // Enum choice: a single value is selected automatically. Otherwise the object's
                // stored enum is used, and when it has none, "NOTDEFINED" is used if the list
                // offers it.
                if (leEnum.Count == 1)
                {
                    od.CB_objEnum.SelectedIndex = 0;
                }
                else
                {
                    if (ob.ObjTypeEnum == "")
                    {
                        if(leEnum.Contains("NOTDEFINED"))
                            od.CB_objEnum.Text = "NOTDEFINED";
                    }
                    else
                    {
                        od.CB_objEnum.Text = ob.ObjTypeEnum;
                    }
                    
                }
            }
            

        }
        #endregion

        /// <summary>
        /// Reapplies the column widths from the constructor so the second LV_class column and the
        /// first LV_materiali column follow the list width.
        /// </summary>
        private void FormDefineSingle3DObj_SizeChanged(object sender, EventArgs e)
        {
            od.LV_class.Columns[0].Width = 100;
            od.LV_class.Columns[1].Width = od.LV_class.Width - 110;

            od.LV_materiali.Columns[0].Width = od.LV_materiali.Width - 150;

            od.LV_materiali.Columns[1].Width = 120;

        }



        /// <summary>
        /// Preselects the object's current type, enum, IFC class, classification, style, element
        /// and material in the embedded control, and disables the material group for certain
        /// layers.
        /// </summary>
        private void SetObjectDefinitionData()
        {
            #region set ObjDefinition
            od.B_Obj.Text = CdObjectsManager.GetObjectName(ob.ObjType);
            od.B_Obj.Tag = ob.ObjType;
            od.CB_objEnum.Items.Clear();
            od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(ob.ObjType).ToArray());
            od.CB_objEnum.Text = ob.ObjTypeEnum;
            
            od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(ob.ObjType);

            // Falls back to the default class name when the object's own name is not in the list;
            // if neither is found, FindStringExact returns -1 and nothing is selected.
            int index = od.CB_class.FindStringExact(ob.ClassificationName);
            if (index == -1)
            {
                od.CB_class.SelectedIndex = od.CB_class.FindStringExact(curCls);
            }
            else
                od.CB_class.SelectedIndex = index;



            if (ob.ClassificationElement != null)
            {
                // The style can only be found if the class selection above has already filled
                // CB_stili; otherwise the index is -1.
                index = od.CB_stili.FindStringExact(ob.UserStyleName);
                od.CB_stili.SelectedIndex = index;
                // For an untyped object, the type Tag is taken from the classification element's
                // object type, so OK stores that type.
                if (ob.ObjType == 0)
                {
                    od.B_Obj.Tag = ob.ClassificationElement.ObjectType;
                }

                // Only the first element whose code matches is checked, highlighted and scrolled
                // into view.
                foreach (ListViewItem _li in od.LV_class.Items)
                {
                    if (_li.Text == ob.ClassificationElement.Code)
                    {
                        _li.Checked = true;
                        od.LV_class.EnsureVisible(_li.Index);
                        _li.BackColor = System.Drawing.Color.LightGreen;
                        break;
                    }
                }
            }
            else
            {
                index = od.CB_stili.FindStringExact(curStyle);
                od.CB_stili.SelectedIndex = index;
                od.lv_class_ClearChecks();
            }
            if (ob.Material != null)
            {
                foreach (ListViewItem _li in od.LV_materiali.Items)
                {
                    // The item Tag is compared with the object's material using the == operator on
                    // CDMaterial.
                    if ((CDMaterial)_li.Tag == ob.Material)
                    {
                        string _groupName = _li.Group != null ? _li.Group.Header : "";
                        // First every group gets Hidden|Collapsible through the empty name, then
                        // the group holding the material gets Collapsible, so the material's group
                        // stands out.
                        od.LV_materiali.SetGroupState(ListViewGroupCollapse.ListViewGroupState.Hidden | ListViewGroupCollapse.ListViewGroupState.Collapsible, "");
                        od.LV_materiali.SetGroupState(ListViewGroupCollapse.ListViewGroupState.Collapsible, _groupName);

                        _li.Checked = true;
                        _li.EnsureVisible();
                        _li.BackColor = System.Drawing.Color.LightSkyBlue;

                        break;
                    }
                }
            }
            else
                od.LV_materiali.SelectedItems.Clear();
            #endregion
            // Sewer layers containing "-C-" or "-J-", and the culvert layer, get the material
            // group disabled.
            if (ob.Layer.StartsWith("BIM_SEWER3D-"))
            {
                if (ob.Layer.Contains("-C-") || ob.Layer.Contains("-J-"))
                {
                    od.GB_materiali.Enabled = false;
                }
            }
            if(ob.Layer == "BIM_CULVERT3D")
            {
                od.GB_materiali.Enabled = false;
            }


        }

        /// <summary>
        /// Runs only for OK, which is button1's DialogResult. A type change needs a Yes answer; No
        /// cancels the close and keeps the dialog open. The values are then copied from the
        /// controls to the object.
        /// </summary>
        private void FormDefineSingle3DObj_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                #region type check
                if (numTypeChanges > 0)
                {
                    if (MessageBox.Show(this, diz.TrMsg("E' stato cambiato il tipo di oggetto!\nSaranno perse le sue seguenti informazioni:\n\nGUID\nProprietà\nQuantità\n\nProcedere?"),
                            diz.TrMsg("Attenzione"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        // rimetti a posto il tipo precedente
                        od.B_Obj.Tag = precType;
                        e.Cancel = true;
                        return;
                    }
                    resetObj = true;
                }
                else
                {
                    resetObj = false;
                }
                #endregion

                // The button Tag holds the type as an int, set either by SetObjectDefinitionData
                // or by the last pick in the tree.
                ob.ObjType = (int)od.B_Obj.Tag;

                ob.ObjTypeEnum = od.CB_objEnum.Text;

                ob.ClassificationName = od.CB_class.Text;

                // The CB_class text is compared with the translated "none" label, because item 0
                // was added in its translated form.
                if (ob.ClassificationName != diz.TrMsg(nessunaClassificazione))
                {
                    ob.UserStyleName = od.CB_stili.Text;
                    ob.ClassificationElement = null;
                    // The loop does not stop at the first hit, so if several elements are checked
                    // the last one wins. With none checked, the element stays null.
                    foreach (ListViewItem _li in od.LV_class.Items)
                    {
                        if (_li.Checked)
                        {
                            ClassificationElement ce = (ClassificationElement)_li.Tag;
                            ob.ClassificationElement = ce;

                        }
                    }
                }
                else
                {
                    ob.ClassificationName = "";
                    ob.UserStyleName = "";
                    ob.ClassificationElement = null;
                }
                // The material is replaced only while the list is enabled; otherwise the object
                // keeps its current material. As with elements, the last checked item wins.
                if (od.LV_materiali.Enabled)
                {
                    ob.Material = null;
                    foreach (ListViewItem _li in od.LV_materiali.Items)
                    {
                        if (_li.Checked)
                        {
                            CDMaterial cdm = (CDMaterial)_li.Tag;
                            ob.Material = cdm;
                        }
                    }
                }
                double newLength = 0;
                // Parses with the current culture, which accepts the group separators produced by
                // the N3 format, so "1,234.500" reads back as 1234.5. Unparsable text leaves the
                // length unchanged.
                if (double.TryParse(tb_lung.Text, out newLength))
                {
                    ob.Length = newLength;
                }

                // Guards the index: the list is empty when no alignments were passed. Index 0
                // stores the placeholder value.
                if (nomiInterniAssi.Count > 0)
                    ob.NomeInteroTrac = nomiInterniAssi[cb_trac.SelectedIndex];
                // Choosing the "none" alignment always turns off the linear-placement export,
                // whatever the checkbox shows.
                if (cb_trac.SelectedIndex == 0)
                {
                    ob.ExportLinearPlacement = false;
                }
                else if (nomiInterniAssi.Count > 0)
                {
                    ob.ExportLinearPlacement = ck_linearPlacement.Checked;

                }
                ob.Reset = resetObj;
            }
        }

        /// <summary>
        /// Starts cdhelp.exe from the application path with the quoted path and topic as its
        /// argument. Any launch failure is swallowed so the dialog stays open.
        /// </summary>
        private void b_help_Click(object sender, EventArgs e)
        {

            string _ht = "\"" + CDProjectManager.Utils().GetCDPath() + "|Comando_Definizione_singolo_oggetto_3D_cddef3dobj_.htm\"";
            try
            {
                System.Diagnostics.Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", _ht);
            }
            catch
            {
            }
        }

        private void cb_trac_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Hides the dialog and hands focus to the main CAD window for a point pick, then shows the
        /// dialog again. XYZ copies all three coordinates, XY keeps the stored Z, and Z keeps the
        /// stored X and Y. A result of 0 or less means no point was picked, and nothing changes.
        /// </summary>
        private void B_pos_click(object sender, EventArgs e)
        {
            CadUtility._EnableMainWindow(true);
            CadUtility._SetActiveMainWindow();
            this.Visible = false;
            CadUtility._SetFocusMainWindow();
            string msg = "";
            if (sender == b_xyz)
            {
                msg = diz.TrMsg("\nSelezionare un punto per la posizione XYZ dell'oggetto...");
            }
            else if (sender == b_xy)
            {
                msg = diz.TrMsg("\nSelezionare un punto per la posizione XY dell'oggetto...");
            }
            else if (sender == b_z)
            {
                msg = diz.TrMsg("\nSelezionare un punto per la posizione Z dell'oggetto...");
            }
            Point3DMgd result = null;
            int inserted = CADFactory.GetGeneralUtils().GetPoint(null, msg, out result);
            this.Visible = true;
            CadUtility._EnableMainWindow(false);
            if (inserted <= 0)
                return;

            // Created on the first successful pick; before that, the hover tooltip shows the
            // geometric center instead.
            if (objPosition == null)
                objPosition = new Point3DMgd();

            if (sender == b_xyz)
            {
                objPosition.x = result.x;
                objPosition.y = result.y;
                objPosition.z = result.z;
            }
            else if (sender == b_xy)
            {
                objPosition.x = result.x;
                objPosition.y = result.y;
            }
            else if (sender == b_z)
            {
                objPosition.z = result.z;
            }
            lastTracIndex = -1;
            cb_trac_SelectedIndexChanged(null, new EventArgs());
        }

        /// <summary>
        /// Shows the picked position for 4 s, or, if none was picked, the center of the entity's
        /// extents for 3 s. Example: min (0,0,0) and max (10,4,2) give "(5.000, 2.000, 1.000)".
        /// </summary>
        private void B_pos_MouseHover(object sender, EventArgs e)
        {

            string msg = "";
            if (objPosition == null)
            {
                Point3DMgd min, max;
                ob.EntId.GetGeomExtents(out min, out max);
                msg = string.Format("({0:N3}, {1:N3}, {2:N3})", (min.x + max.x) / 2.0, (min.y + max.y) / 2.0, (min.z + max.z) / 2.0);

                tp.Show(msg, b_xyz, 3000);

                return;
            }


            msg = string.Format("({0:N3}, {1:N3}, {2:N3})", objPosition.x, objPosition.y, objPosition.z);
            tp.Show(msg, b_xyz, 4000);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// button1 and button2 carry the OK and Cancel dialog results that FormClosing checks.
        /// FormClosing and SizeChanged are hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.l_pos = new System.Windows.Forms.Label();
            this.l_matCad = new System.Windows.Forms.Label();
            this.b_z = new System.Windows.Forms.Button();
            this.b_xyz = new System.Windows.Forms.Button();
            this.b_xy = new System.Windows.Forms.Button();
            this.cb_ext = new System.Windows.Forms.ComboBox();
            this.gb_trac = new System.Windows.Forms.GroupBox();
            this.ck_linearPlacement = new System.Windows.Forms.CheckBox();
            this.cb_trac = new System.Windows.Forms.ComboBox();
            this.b_help = new System.Windows.Forms.Button();
            this.tb_volume = new System.Windows.Forms.TextBox();
            this.l_ext = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_area = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_lung = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gb_trac.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.l_pos);
            this.splitContainer1.Panel1.Controls.Add(this.l_matCad);
            this.splitContainer1.Panel1.Controls.Add(this.b_z);
            this.splitContainer1.Panel1.Controls.Add(this.b_xyz);
            this.splitContainer1.Panel1.Controls.Add(this.b_xy);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cb_ext);
            this.splitContainer1.Panel2.Controls.Add(this.gb_trac);
            this.splitContainer1.Panel2.Controls.Add(this.b_help);
            this.splitContainer1.Panel2.Controls.Add(this.tb_volume);
            this.splitContainer1.Panel2.Controls.Add(this.l_ext);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.tb_area);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.tb_lung);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.button2);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Size = new System.Drawing.Size(464, 641);
            this.splitContainer1.SplitterDistance = 480;
            this.splitContainer1.TabIndex = 0;
            // 
            // l_pos
            // 
            this.l_pos.AutoSize = true;
            this.l_pos.Location = new System.Drawing.Point(49, 318);
            this.l_pos.Name = "l_pos";
            this.l_pos.Size = new System.Drawing.Size(21, 13);
            this.l_pos.TabIndex = 2;
            this.l_pos.Text = "res";
            // 
            // l_matCad
            // 
            this.l_matCad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.l_matCad.AutoSize = true;
            this.l_matCad.Location = new System.Drawing.Point(9, 455);
            this.l_matCad.Name = "l_matCad";
            this.l_matCad.Size = new System.Drawing.Size(43, 13);
            this.l_matCad.TabIndex = 1;
            this.l_matCad.Text = "matCad";
            // 
            // b_z
            // 
            this.b_z.Location = new System.Drawing.Point(136, 273);
            this.b_z.Name = "b_z";
            this.b_z.Size = new System.Drawing.Size(25, 23);
            this.b_z.TabIndex = 1;
            this.b_z.Text = "Z";
            this.b_z.UseVisualStyleBackColor = true;
            // 
            // b_xyz
            // 
            this.b_xyz.Location = new System.Drawing.Point(52, 273);
            this.b_xyz.Name = "b_xyz";
            this.b_xyz.Size = new System.Drawing.Size(37, 23);
            this.b_xyz.TabIndex = 1;
            this.b_xyz.Text = "XYZ";
            this.b_xyz.UseVisualStyleBackColor = true;
            // 
            // b_xy
            // 
            this.b_xy.Location = new System.Drawing.Point(95, 273);
            this.b_xy.Name = "b_xy";
            this.b_xy.Size = new System.Drawing.Size(35, 23);
            this.b_xy.TabIndex = 1;
            this.b_xy.Text = "XY";
            this.b_xy.UseVisualStyleBackColor = true;
            // 
            // cb_ext
            // 
            this.cb_ext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ext.FormattingEnabled = true;
            this.cb_ext.Location = new System.Drawing.Point(220, 90);
            this.cb_ext.Name = "cb_ext";
            this.cb_ext.Size = new System.Drawing.Size(239, 21);
            this.cb_ext.TabIndex = 7;
            // 
            // gb_trac
            // 
            this.gb_trac.Controls.Add(this.ck_linearPlacement);
            this.gb_trac.Controls.Add(this.cb_trac);
            this.gb_trac.Location = new System.Drawing.Point(220, 7);
            this.gb_trac.Name = "gb_trac";
            this.gb_trac.Size = new System.Drawing.Size(238, 73);
            this.gb_trac.TabIndex = 6;
            this.gb_trac.TabStop = false;
            this.gb_trac.Text = "Tracciato di riferimento";
            // 
            // ck_linearPlacement
            // 
            this.ck_linearPlacement.AutoSize = true;
            this.ck_linearPlacement.Location = new System.Drawing.Point(9, 49);
            this.ck_linearPlacement.Name = "ck_linearPlacement";
            this.ck_linearPlacement.Size = new System.Drawing.Size(199, 17);
            this.ck_linearPlacement.TabIndex = 1;
            this.ck_linearPlacement.Text = "Esporta riferimento asse-profilo in IFC";
            this.ck_linearPlacement.UseVisualStyleBackColor = true;
            // 
            // cb_trac
            // 
            this.cb_trac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_trac.FormattingEnabled = true;
            this.cb_trac.Location = new System.Drawing.Point(9, 19);
            this.cb_trac.Name = "cb_trac";
            this.cb_trac.Size = new System.Drawing.Size(223, 21);
            this.cb_trac.TabIndex = 0;
            // 
            // b_help
            // 
            this.b_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_help.Location = new System.Drawing.Point(273, 127);
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(75, 23);
            this.b_help.TabIndex = 5;
            this.b_help.Text = "?";
            this.b_help.UseVisualStyleBackColor = true;
            this.b_help.Click += new System.EventHandler(this.b_help_Click);
            // 
            // tb_volume
            // 
            this.tb_volume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_volume.Location = new System.Drawing.Point(74, 60);
            this.tb_volume.Name = "tb_volume";
            this.tb_volume.ReadOnly = true;
            this.tb_volume.Size = new System.Drawing.Size(115, 20);
            this.tb_volume.TabIndex = 3;
            // 
            // l_ext
            // 
            this.l_ext.AutoSize = true;
            this.l_ext.Location = new System.Drawing.Point(8, 93);
            this.l_ext.Name = "l_ext";
            this.l_ext.Size = new System.Drawing.Size(181, 13);
            this.l_ext.TabIndex = 2;
            this.l_ext.Text = "Estendi definizione ad altri oggetti 3D";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Volume";
            // 
            // tb_area
            // 
            this.tb_area.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_area.Location = new System.Drawing.Point(74, 33);
            this.tb_area.Name = "tb_area";
            this.tb_area.ReadOnly = true;
            this.tb_area.Size = new System.Drawing.Size(115, 20);
            this.tb_area.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Area";
            // 
            // tb_lung
            // 
            this.tb_lung.Location = new System.Drawing.Point(74, 6);
            this.tb_lung.Name = "tb_lung";
            this.tb_lung.Size = new System.Drawing.Size(115, 20);
            this.tb_lung.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Lunghezza";
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(195, 127);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "Annulla";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(117, 127);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FormDefineSingle3DObj
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(464, 641);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDefineSingle3DObj";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDefineSingle3DObj_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FormDefineSingle3DObj_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.gb_trac.ResumeLayout(false);
            this.gb_trac.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
