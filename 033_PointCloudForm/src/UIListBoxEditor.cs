using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for UIListBoxEditor.
	/// </summary>
	public class UIListBoxEditor : UITypeEditor
	{
		//dispatcher for dropdown controls
		private IWindowsFormsEditorService _wfes;
		private ListBox _control;
		private ArrayList _list;

		private PropertyGrid _jdata_propgrid;
		private PropertyGrid _pointdata_propgrid;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			 _wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			 // The grids are read before the null checks, so context.Instance must be a
			 // Registration.
			 _jdata_propgrid = ((Registration)context.Instance).Jdata_propgrid;
			 _pointdata_propgrid = ((Registration)context.Instance).Ptdata_propgrid;

			if(_wfes == null)
				return value;

			if(value == null)
				return value;

			//Uses the IWindowsFormsEditorService to display a drop-down UI in the Properties window.
			_control = new System.Windows.Forms.ListBox();
			_control.Name = "listbox1";
			_control.Height = 325;
			_control.Width = 300;
			_control.Dock = System.Windows.Forms.DockStyle.Fill;

			_control.SelectedIndexChanged += new EventHandler(this.ListItemSelected);

			_list = (ArrayList)value;
			_control.SelectionMode = System.Windows.Forms.SelectionMode.One;

			for(int j=0; j<_list.Count; j++)
			{
				_control.Items.Add(_list[j]);
				// Each item is selected in turn; with single selection, the last one stays
				// selected when the list opens.
				_control.SetSelected(j, true);
			}

			//___drop down control
			_wfes.DropDownControl(_control);
			// Rebuilds the list from the control after the drop-down closes, which needs every
			// item to be a JoinData.
			RefreshList();

			value = _list;

			return value;
		}

		// REFRESH LIST: bind data
		private void RefreshList()
		{
			//bind data
			JoinData pntd = null;
			_list = new ArrayList();

			for(int i=0; i<_control.Items.Count; i++)
			{
				pntd = (JoinData)_control.Items[i];
				_list.Add(pntd);
			}			
		}

		// LIST ITEM CHANGED: event handler for list items
		private void ListItemSelected(object sender, EventArgs e)
		{
			switch(_control.SelectionMode)
			{
				case SelectionMode.One:
					////
					//index of selected element
					int index = _control.SelectedIndex;

					//if found
					if(index >= 0 && index < _list.Count)
					{
						//second property grid set element
						_jdata_propgrid.SelectedObject = _list[index];
						_pointdata_propgrid.SelectedObject = null;
					}

					// Closing after a single pick returns control from DropDownControl.
					_wfes.CloseDropDown();
					break;
				case SelectionMode.MultiSimple:
				case SelectionMode.MultiExtended:
					break;
				default:
					_wfes.CloseDropDown();
					break;
			}
		}
	}
}
