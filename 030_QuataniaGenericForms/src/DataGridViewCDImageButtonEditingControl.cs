/*
 * Edits an image cell through the inherited image-button control, whose picture box holds the
 * value. A button click raises ButtonClick with the current cell's position. When a handler sets
 * InputValue, that image replaces the picture, the control is marked as changed and the cell is
 * flagged dirty. Arrow and page keys go back to the grid so the user can move away from the cell.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	public class DataGridViewCDImageButtonEditingControl : CDImageButtonCtrl, IDataGridViewEditingControl
	{
		public delegate void DataGridViewCDImageButtonCellEventHandler(object sender, DataGridViewCDImageButtonCellEventArgs e);
		public event DataGridViewCDImageButtonCellEventHandler ButtonClick;

		/// <summary>
		/// Reports whether ButtonClick has any subscriber; without one, a button click does
		/// nothing.
		/// </summary>
		public bool IsButtonClickHandled()
		{
			if (ButtonClick == null)
				return false;
			return true;
		}

		private DataGridView dataGridView;
		private bool valueChanged = false;
		private int rowIndex;

		public Image Value
		{
			get
			{
				return this.pictureBox1.Image;
			}
			set
			{
				this.pictureBox1.Image = value;
			}
		}

		public object EditingControlFormattedValue
		{
			get
			{
				return this.pictureBox1.Image;
			}
			set
			{
				this.pictureBox1.Image = value as Image;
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
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		/// <summary>
		/// Left, Right, Up, Down, PageUp and PageDown, ignoring modifiers, go to the grid; every
		/// other key stays with the control.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			switch (key & Keys.KeyCode)
			{
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Left:
				case Keys.Down:
				case Keys.Up:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// Focus goes to the button, whose PreviewKeyDown handler is attached here each time an
		/// edit is prepared.
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			button1.PreviewKeyDown += button1_PreviewKeyDown;
			button1.Focus();
		}

		/// <summary>
		/// Setting IsInputKey makes these keys raise the button's key events instead of being used
		/// to move focus between controls.
		/// </summary>
		private void button1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode & Keys.KeyCode)
			{
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Left:
				case Keys.Down:
				case Keys.Up:
					e.IsInputKey = true;
					break;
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
				return dataGridView;
			}
			set
			{
				dataGridView = value;
			}
		}

		public bool EditingControlValueChanged
		{
			get
			{
				return valueChanged;
			}
			set
			{
				valueChanged = value;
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
		/// ButtonClick receives the current cell's column and row. Only a non-null InputValue
		/// changes anything, so a handler that leaves it null keeps the image and the dirty state
		/// as they were.
		/// </summary>
		protected override void OnButtonClick()
		{
			if (ButtonClick != null)
			{
				DataGridViewCDImageButtonCellEventArgs args = new DataGridViewCDImageButtonCellEventArgs(dataGridView.CurrentCell.ColumnIndex, dataGridView.CurrentCell.RowIndex);
				ButtonClick(this, args);
				if (args.InputValue != null)
				{
					this.valueChanged = true;
					this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
					pictureBox1.Image = args.InputValue;
				}
			}
		}
	}
}
