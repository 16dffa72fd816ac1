/*
 * A combo box cell whose editing control takes its drop-down style and new-item index from the
 * cell. Text typed into the editor can therefore become a value. When the editor validates, text
 * not already in the cell's Items is added, kept as the editor text, and the editor's NewItemIndex
 * is copied back to the cell. The handler then unsubscribes itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	public class DataGridViewCDComboBoxCell : DataGridViewComboBoxCell
	{
		private ComboBoxStyle _comboBoxStyle = ComboBoxStyle.DropDownList;
		private int _newItemIndex = -1;

		public ComboBoxStyle DropDownStyle
		{
			get
			{
				return _comboBoxStyle;
			}
			set
			{
				_comboBoxStyle = value;
			}
		}

		public int NewItemIndex
		{
			get
			{
				return _newItemIndex;
			}
			set
			{
				_newItemIndex = value;
			}
		}

		/// <summary>
		/// Overwrites the passed style with the default control colors and font before the base
		/// call applies it to the editor.
		/// </summary>
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			dataGridViewCellStyle.ForeColor = Control.DefaultForeColor;
			dataGridViewCellStyle.BackColor = Control.DefaultBackColor;
			dataGridViewCellStyle.Font = new System.Drawing.Font(Control.DefaultFont, Control.DefaultFont.Style);
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			DataGridViewCDComboBoxEditingControl ctl = DataGridView.EditingControl as DataGridViewCDComboBoxEditingControl;
			ctl.NewItemIndex = NewItemIndex;
			ctl.DropDownStyle = DropDownStyle;
			// Paired with the removal inside ctl_Validating, so each edit start adds one handler
			// that runs on the next validation and then detaches.
			ctl.Validating += ctl_Validating;
		}

		private void ctl_Validating(object sender, CancelEventArgs e)
		{
			if (sender is DataGridViewCDComboBoxEditingControl)
			{
				DataGridViewCDComboBoxEditingControl ctl = sender as DataGridViewCDComboBoxEditingControl;

				// Items is this cell's own collection, so a typed value added here is offered only
				// in this cell.
				if (!Items.Contains(ctl.Text))
				{
					string selectedValue = ctl.Text;

					Items.Add(selectedValue);

					ctl.Text = selectedValue;
					_newItemIndex = ctl.NewItemIndex;
				}
				ctl.Validating -= ctl_Validating;
			}
		}

		public override Type EditType
		{
			get
			{
				return typeof(DataGridViewCDComboBoxEditingControl);
			}
		}
	}
}
