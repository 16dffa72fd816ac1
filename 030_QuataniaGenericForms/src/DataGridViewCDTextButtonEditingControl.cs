/*
 * Edits a text cell through the inherited text box and button. When TextBoxReadOnly is false,
 * typing replaces the text and marks the cell dirty. When it is true, the text box is read-only
 * and the value changes only through the button. The button raises ButtonClick with the current
 * cell's position and takes any InputValue a handler returns as the new text. Each change to this
 * control's text flags the control as changed and the cell as dirty.
 */
using System;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	public class DataGridViewCDTextButtonEditingControl : CDTextButtonCtrl, IDataGridViewEditingControl
	{
		public delegate void DataGridViewCDTextButtonCellEventHandler(object sender, DataGridViewCDTextButtonCellEventArgs e);
		public event DataGridViewCDTextButtonCellEventHandler ButtonClick;

		private DataGridView _dataGridView;
		private bool _valueChanged = false;
		private int _rowIndex = -1;
		/// <summary>
		/// Copied from the cell's TextBoxEditingReadOnly when editing starts, and read when the
		/// control is prepared.
		/// </summary>
		private bool _textBoxReadOnly = false;

		public bool TextBoxReadOnly
		{
			get
			{
				return _textBoxReadOnly; 
			}
			set
			{
				_textBoxReadOnly = value;
			}
		}

		/// <summary>
		/// Reports whether ButtonClick has a subscriber; only then can a click change the text.
		/// </summary>
		public bool IsButtonClickHandled()
		{
			if (ButtonClick == null)
				return false;
			return true;
		}

		public string  Value
		{
			get
			{
				return this.textBox1.Text;
			}
			set
			{
				this.textBox1.Text = value;
			}
		}

		public object EditingControlFormattedValue
		{
			get
			{
				return this.textBox1.Text;
			}
			set
			{
				this.textBox1.Text = value as String;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{           
		}

		public int EditingControlRowIndex
		{
			get
			{
				return _rowIndex;
			}
			set
			{
				_rowIndex = value;
			}
		}

		/// <summary>
		/// Each key press sets the whole text to that one character, replacing it rather than
		/// appending: pressing "a" and then "b" leaves "b". The caret is then moved to the end.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!_textBoxReadOnly)
			{
				this.Value = e.KeyChar.ToString();
				_valueChanged = true;
				this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
				this.textBox1.SelectionStart = this.textBox1.Text.Length;
				this.textBox1.ScrollToCaret();
			}
		}

		/// <summary>
		/// In read-only mode, Left and Right also go back to the grid, so they move between cells.
		/// In both modes, Up, Down, PageUp, PageDown and Escape go back to the grid.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			if (_textBoxReadOnly)
			{
				switch (key & Keys.KeyCode)
				{
					case Keys.Right:
					case Keys.PageUp:
					case Keys.PageDown:
					case Keys.Up:
					case Keys.Left:
					case Keys.Down:
					case Keys.Escape:
						return false;
					default:
						return true;
				}
			}
			else
			{
				switch (key & Keys.KeyCode)
				{
					case Keys.Up:
					case Keys.Down:
					case Keys.PageUp:
					case Keys.PageDown:
					case Keys.Escape:
						return false;
					default:
						return true;
				}
			}
		}

		/// <summary>
		/// Focus goes to the text box only when it can be typed into; read-only mode leaves focus
		/// where the grid put it.
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			if (_textBoxReadOnly)
			{
				this.textBox1.ReadOnly = true;
			}
			else
			{
				this.textBox1.ReadOnly = false;
				this.textBox1.Focus();
			}
		}

		public bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}

		public DataGridView EditingControlDataGridView
		{
			get
			{
				return _dataGridView;
			}
			set
			{
				_dataGridView = value;
			}
		}

		public bool EditingControlValueChanged
		{
			get
			{
				return _valueChanged;
			}
			set
			{
				_valueChanged = value;
			}
		}

		public Cursor EditingPanelCursor
		{
			get
			{
				return base.Cursor;
			}
		}

		/// <summary>
		/// Sets the changed flag and dirties the cell before the base handler runs, so
		/// EditingControlDataGridView must already be assigned.
		/// </summary>
		protected override void OnTextChanged(EventArgs eventargs)
		{
			_valueChanged = true;
			this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
			base.OnTextChanged(eventargs);
		}

		/// <summary>
		/// With no handler the click does nothing, and a handler that leaves InputValue null leaves
		/// the text unchanged.
		/// </summary>
		protected override void OnButtonClick()
		{
			if (ButtonClick != null)
			{
				DataGridViewCDTextButtonCellEventArgs args = new DataGridViewCDTextButtonCellEventArgs(_dataGridView.CurrentCell.ColumnIndex, _dataGridView.CurrentCell.RowIndex);
				ButtonClick(this, args);
				if (args.InputValue != null)
				{
					textBox1.Text = args.InputValue;
				}
			}
		}
	}
}
