/*
 * Shows a property-grid value that holds an ArrayList of PointData items as a drop-down list.
 * EditValue fills a ListBox with the items and opens it through the grid's editor service.
 * Clicking an item sends that item to a second PropertyGrid, taken from the JoinData being edited,
 * and closes the drop-down. The list is then rebuilt from the ListBox and returned as the new
 * value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace PointCloudForm
{
    public class PtUIListBoxEditor : UITypeEditor
    {
        private IWindowsFormsEditorService _wfes;
        private ListBox _control;
        private ArrayList _list;
        private PropertyGrid _propgrid;
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            _wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // The context instance must be a JoinData, or this cast throws before the null checks
            // below run.
            _propgrid = ((JoinData)context.Instance).Pointdata_propgrid;
            if (_wfes == null)
            {
                return value;
            }
            if (value == null)
            {
                return value;
            }
            _control = new ListBox();
            _control.Name = "listbox2";
            _control.Height = 325;
            _control.Width = 300;
            _control.Dock = DockStyle.Fill;
            _control.SelectedIndexChanged += new System.EventHandler(ListItemSelected);
            _list = (ArrayList)value;
            _control.SelectionMode = System.Windows.Forms.SelectionMode.One;
            for (int i = 0; i < _list.Count; i++)
            {
                _control.Items.Add(_list[i]);
                _control.SetSelected(i, true);
            }
            // DropDownControl blocks until the drop-down closes, so RefreshList sees the final
            // ListBox contents.
            _wfes.DropDownControl(_control);
            RefreshList();
            value = _list;
            return value;
        }
        /// <summary>
        /// Builds a new ArrayList from the ListBox items in display order, and every item must cast
        /// to PointData.
        /// </summary>
        private void RefreshList()
        {
            PointData point = null;
            _list = new ArrayList();
            for (int i = 0; i < _control.Items.Count; i++)
            {
                point = (PointData)_control.Items[i];
                _list.Add(point);
            }
        }
        private void ListItemSelected(object sender, EventArgs e)
        {
            // Only single selection reacts to a click, multi-select modes keep the drop-down open,
            // and None closes it.
            switch (_control.SelectionMode)
            {
                case System.Windows.Forms.SelectionMode.One:
                    int i = _control.SelectedIndex;
                    // SelectedIndex is -1 when the selection clears, and this check skips that
                    // case.
                    if (i >= 0 && i < _list.Count)
                    {
                        _propgrid.SelectedObject = _list[i];
                    }
                    _wfes.CloseDropDown();
                    break;
                case System.Windows.Forms.SelectionMode.MultiExtended:
                case System.Windows.Forms.SelectionMode.MultiSimple:
                    break;
                default:
                    _wfes.CloseDropDown();
                    break;
            }
        }
    }
}
