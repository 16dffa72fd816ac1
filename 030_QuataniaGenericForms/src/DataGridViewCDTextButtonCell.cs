/*
 * A text cell edited through the text-button control, with a read-only flag that keeps typing out
 * of the text box so the value can come only from the button. The flag is true when either the
 * owning text-button column or the cell sets it. A read-only cell enters edit mode as soon as it
 * is entered, so the button is available at once.
 */
using System;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	public class DataGridViewCDTextButtonCell : DataGridViewTextBoxCell
	{
		private bool _textBoxEditingReadOnly;

		public DataGridViewCDTextButtonCell()
		{
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			TextCellEditing.Initialize(this, rowIndex, initialFormattedValue, dataGridViewCellStyle, base.InitializeEditingControl);
			DataGridViewCDTextButtonEditingControl ctl = DataGridView.EditingControl as DataGridViewCDTextButtonEditingControl;
			if (this.Value != null)
			{
				ctl.Value = this.Value.ToString();
			}
			else
			{
				ctl.Value = "";
			}
			ctl.TextBoxReadOnly = TextBoxEditingReadOnly;
		}

		public override bool KeyEntersEditMode(KeyEventArgs e)
		{
			return base.KeyEntersEditMode(e);
		}

		protected override void OnEnter(int rowIndex, bool throughMouseClick)
		{
			base.OnEnter(rowIndex, throughMouseClick);
			// Only read-only cells start editing on entry; editable cells wait for the grid's
			// usual edit triggers.
			if (TextBoxEditingReadOnly)
			{
				DataGridView.BeginEdit(false);
			}
		}

		public override void DetachEditingControl()
		{
			base.DetachEditingControl();
		}

		public override Type EditType
		{
			get
			{
				return typeof(DataGridViewCDTextButtonEditingControl);
			}
		}

		/// <summary>
		/// A true on the owning column overrides a false on the cell, so the getter returns true
		/// for every cell of that column.
		/// </summary>
		public bool TextBoxEditingReadOnly
		{
			get
			{
				if (this.OwningColumn != null && this.OwningColumn is DataGridViewCDTextButtonColumn)
				{
					DataGridViewCDTextButtonColumn dataGridViewColumn = this.OwningColumn as DataGridViewCDTextButtonColumn;
					if (dataGridViewColumn.TextBoxEditingReadOnly)
						return true;
				}
				return _textBoxEditingReadOnly;
			}
			// Setting false also clears the column flag, which affects every cell in the column;
			// setting true changes only this cell. For example, with the column true and a cell
			// set to false, the column becomes false, and every cell whose own flag is false then
			// reads false.
			set
			{
				if (this.OwningColumn != null && this.OwningColumn is DataGridViewCDTextButtonColumn)
				{
					DataGridViewCDTextButtonColumn dataGridViewColumn = this.OwningColumn as DataGridViewCDTextButtonColumn;
					if (!value)
					{
						dataGridViewColumn.TextBoxEditingReadOnly = value;
					}
				}

				_textBoxEditingReadOnly = value;
			}
		}
	}
}
