/*
 * Lets a DataGridView edit a cell through the inherited slider control, whose text box holds the
 * value as text. The grid sets the row and grid properties, and the cell copies the value and
 * range in. PrepareEditingControlForEdit then refreshes the range and raises a text change. Each
 * text change marks the control as changed, flags the current cell dirty and raises
 * CDSliderEditingControlTextChanged with the row index and the current text.
 */
using System;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	internal class CDSliderEditingControl : CDSliderControl, IDataGridViewEditingControl
	{
		public delegate void DataGridViewCDSliderEditingControlEventHandler(object sender, DataGridViewCDSliderEditingControlEventArgs e);

		/// <summary>
		/// Raised from OnTextChanged with rowIndex and the text box text, after the grid has been
		/// told the cell is dirty.
		/// </summary>
		public event DataGridViewCDSliderEditingControlEventHandler CDSliderEditingControlTextChanged;

		private DataGridView dataGridView;
		private bool valueChanged;
		private int rowIndex;

		public string Value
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
				return this.rowIndex;
			}
			set
			{
				this.rowIndex = value;
			}
		}

		/// <summary>
		/// Up, Down, PageUp and PageDown, ignoring modifiers, go back to the grid for row
		/// navigation; every other key stays with the slider.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			switch (key & Keys.KeyCode)
			{
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Up:
				case Keys.Down:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// Raising OnTextChanged here marks the cell dirty as soon as editing starts, even if the
		/// user changes nothing. Because that handler dereferences EditingControlDataGridView, the
		/// grid must already be assigned.
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			this.UpdateRange();
			this.OnTextChanged(new EventArgs());
			this.textBox1.Focus();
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
				return this.dataGridView;
			}
			set
			{
				this.dataGridView = value;
			}
		}

		public bool EditingControlValueChanged
		{
			get
			{
				return this.valueChanged;
			}
			set
			{
				this.valueChanged = value;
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
		/// Calls NotifyCurrentCellDirty before the base handler, so the grid must be attached
		/// whenever the text changes, including when the cell sets Value during initialization.
		/// </summary>
		protected override void OnTextChanged(EventArgs eventargs)
		{
			this.valueChanged = true;
			EditingControlDataGridView.NotifyCurrentCellDirty(true);
			base.OnTextChanged(eventargs);
			if (CDSliderEditingControlTextChanged != null)
			{
				DataGridViewCDSliderEditingControlEventArgs args = new DataGridViewCDSliderEditingControlEventArgs(rowIndex, this.textBox1.Text);
				CDSliderEditingControlTextChanged(this, args);
			}
		}
	}
}
