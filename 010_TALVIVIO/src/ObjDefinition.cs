/*
 * Provides a user control for classifying an object: a classification combo, a style combo and an
 * object-type button, above a split pane with a checkable classification list and a checkable
 * material list. The host fills these controls through the exposed properties and receives user
 * choices through three delegate fields, which the event handlers call directly. The ItemCheck
 * handlers keep track of the last item checked in each list, so that only one item stays checked
 * and it is highlighted. Every combo is owner-drawn by DrawCombo. Objects3D is a separate holder
 * for Obj3D objects and layer names, searched by layer.
 */
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TALVIVIO
{
    public partial class ObjDefinition : UserControl
    {
        IDizionarioMgd diz;

        /// <summary>
        /// This callback is invoked with no null check, so the host must assign it before the user
        /// can change cb_class.
        /// </summary>
        public delegate void GetClassNameDelegate(string name);

        public GetClassNameDelegate GetClassNameDelegateCallback = null;

        public delegate void GetStyleNameDelegate(string name);

        /// <summary>
        /// It is called without a null check whenever cb_stili's selection changes, including
        /// changes made in code.
        /// </summary>
        public GetStyleNameDelegate GetStyleNameDelegateCallback = null;

        public delegate void BObjDelegate();

        /// <summary>
        /// Called from B_obj_Click. A click before assignment throws NullReferenceException.
        /// </summary>
        public BObjDelegate ObjDelegateCallback = null;


        /// <summary>
        /// These wrappers give the host access to the designer's private controls, for example to
        /// fill the lists and combos.
        /// </summary>
        public GroupBox GB_class { get { return this.gb_class; } }
        public ListView LV_class {get { return this.lv_class; }}
        public ComboBox CB_class {get { return this.cb_class; }}
        public ComboBox CB_stili {get { return this.cb_stili; }}
        public ComboBox CB_obj {get { return this.cb_obj; }}
        public ComboBox CB_objEnum { get { return this.cb_objEnum; } }
        public GroupBox GB_materiali { get { return this.gb_materiali; } }
        public ListViewGroupCollapse.ListViewExtended LV_materiali { get { return this.lv_materiali; } }
        public SplitContainer SC_1 { get { return this.splitContainer1; } }
        public Label L_Ifc_Class { get { return this.l_ifc_class; } }
        public Label L_obj { get { return this.l_oggetto; } }

        public Button B_Obj { get { return this.b_obj; } }


        /// <summary>
        /// These fields store the item most recently seen by each ItemCheck handler. The handlers
        /// use them to clear the previous check and highlight.
        /// </summary>
        ListViewItem lastClassItemChecked = null;
        ListViewItem lastMaterialItemChecked = null;

        /// <summary>
        /// _diz must not be null, because every caption is translated through it here. The code
        /// indexes Columns[0..2] of lv_class and Columns[0..1] of lv_materiali, which assumes the
        /// designer's three and two columns.
        /// </summary>
        public ObjDefinition(IDizionarioMgd _diz)
        {
            InitializeComponent();
            cb_obj.Visible = false;
            diz = _diz;
            l_oggetto.Text = diz.TrMsg(l_oggetto.Text);
            label3.Text = diz.TrMsg(label3.Text);
            gb_class.Text = diz.TrMsg(gb_class.Text);
            gb_materiali.Text = diz.TrMsg(gb_materiali.Text);
            lv_class.Columns[0].Text = diz.TrMsg(lv_class.Columns[0].Text);
            lv_class.Columns[1].Text = diz.TrMsg(lv_class.Columns[1].Text);
            lv_class.Columns[2].Text = diz.TrMsg(lv_class.Columns[2].Text);
            lv_materiali.Columns[0].Text = diz.TrMsg(lv_materiali.Columns[0].Text);
            lv_materiali.Columns[1].Text = diz.TrMsg(lv_materiali.Columns[1].Text);
            l_class.Text = diz.TrMsg(l_class.Text);
            this.LV_materiali.SendToBack();
            this.b_obj.Click += B_obj_Click;
        }

        
        private void cb_class_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetClassNameDelegateCallback(cb_class.Text);

        }


        public void cb_stili_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetStyleNameDelegateCallback(cb_stili.Text);
        }


        /// <summary>
        /// ItemCheck is raised before Checked changes. Example: A is checked and the user checks B.
        /// A.Checked = false raises this handler again for A, which clears A's colour. The outer
        /// call then records B and colours it green. An event on the same item as last time only
        /// clears its colour, whatever its new state.
        /// </summary>
        private void lv_class_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lastClassItemChecked != null && lastClassItemChecked.Checked && lastClassItemChecked != lv_class.Items[e.Index])
            {
                lastClassItemChecked.Checked = false;
                lastClassItemChecked.BackColor = Color.Empty;
            }
            bool ss = false;
            if (lastClassItemChecked != null && lastClassItemChecked == lv_class.Items[e.Index])
            {
                ss = true;
            }
            lastClassItemChecked = lv_class.Items[e.Index];
            if (ss)
            {
                lastClassItemChecked.BackColor = Color.Empty;
            }
            else
            {
                lastClassItemChecked.BackColor = Color.LightGreen;
            }
        }

        /// <summary>
        /// This follows the same single-check logic as lv_class_ItemCheck, but highlights in
        /// LightSkyBlue.
        /// </summary>
        private void lv_materiali_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lastMaterialItemChecked != null && lastMaterialItemChecked.Checked && lastMaterialItemChecked != lv_materiali.Items[e.Index])
            {
                lastMaterialItemChecked.Checked = false;
                lastMaterialItemChecked.BackColor = Color.Empty;
            }
            bool ss = false;
            if (lastMaterialItemChecked != null && lastMaterialItemChecked == lv_materiali.Items[e.Index])
            {
                ss = true;
            }
            lastMaterialItemChecked = lv_materiali.Items[e.Index];
            if (ss)
            {
                lastMaterialItemChecked.BackColor = Color.Empty;
            }
            else
            {
                lastMaterialItemChecked.BackColor = Color.LightSkyBlue;
            }
        }

        /// <summary>
        /// Reimposta le checkbox del Listview delle classificazioni
        /// </summary>
        public void lv_class_ClearChecks() {

            // Unchecking an item raises lv_class_ItemCheck, so that handler resets the highlight.
            foreach (ListViewItem i in lv_class.Items)
            {
                    i.Checked = false;
            }
        }

        /// <summary>
        /// Reimposta le checkbox del Listview dei materiali
        /// </summary>
        public void lv_materiali_ClearChecks()
        {
            foreach (ListViewItem i in lv_materiali.Items)
            {
                    i.Checked = false;
            }
        }

        
        private void cb_obj_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(cb_obj, e);
        }

        private void cb_objEnum_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(cb_objEnum, e);
        }

        /// <summary>
        /// Only items with Index &gt;= 0 are drawn. The two exact state combinations, which are the
        /// closed edit portion and unfocused list rows, get white with black text. Every other
        /// state, including Selected, gets blue with white text.
        /// </summary>
        private void DrawCombo(ComboBox combo, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rec = e.Bounds;
            if (e.Index >= 0)
            {
                string text = "";
                if (combo == cb_obj)
                {
                    // Items in cb_obj must be KeyValuePair<int, string>, and the pair's Value is
                    // shown. Any other item type yields null, and reading .Value then throws.
                    text = (combo.Items[e.Index] as KeyValuePair<int, string>?).Value.Value;
                }
                else
                {
                    text = combo.Items[e.Index].ToString();
                }


                if ((e.State == (DrawItemState.ComboBoxEdit
                                | DrawItemState.Disabled
                                | DrawItemState.NoAccelerator
                                | DrawItemState.NoFocusRect)))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), rec);
                    g.DrawString(text, e.Font, Brushes.Black, rec);
                    e.DrawFocusRectangle();
                }
                else if ((e.State == (DrawItemState.NoAccelerator
                                | DrawItemState.NoFocusRect)))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), rec);
                    g.DrawString(text, e.Font, Brushes.Black, rec);
                    e.DrawFocusRectangle();
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.Blue), rec);
                    g.DrawString(text, e.Font, Brushes.White, rec);
                    e.DrawFocusRectangle();
                }
            }
            g.Dispose();
        }
        private void cb_class_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(cb_class, e);
        }

        private void cb_stili_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(cb_stili, e);
        }
        private void B_obj_Click(object sender, EventArgs e)
        {
            ObjDelegateCallback();
        }
    }


    public class Objects3D
    {
        public List<Obj3D> Objs3D { get; set; } = new List<Obj3D>();

        public List<string> LayerList { get; set; } = new List<string>();

        private Dictionary<int, string> objTypes = new Dictionary<int, string>();

        IDizionarioMgd diz;

        public Objects3D(IDizionarioMgd _diz)
        {
            diz = _diz;
        }


        /// <summary>
        /// The lookup is rebuilt on each call. Layer matching is exact. Example: asking for "Muri"
        /// returns every Obj3D whose Layer is "Muri", or a new empty list when there is none, never
        /// null.
        /// </summary>
        public List<Obj3D> GetObj3DOfLayer(string layer)
        {
            List<Obj3D> res = new List<Obj3D>();
            var lookup = Objs3D.ToLookup(t => t.Layer);
            if (lookup.Contains(layer))
            {
                res = lookup[layer].ToList();
            }
            return res;
        }



        public string GetObject3DName(int _type)
        {
            return Quatania.CDBIM_Objects.CdObjectsManager.GetObjectName(_type);
        }


    }
}
