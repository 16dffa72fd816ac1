/*
 * Event data naming a cell by column and row, with an optional text value that handlers can set.
 * Both indexes are fixed at construction, and the -1 initial values are always overwritten by the
 * constructors. The two-argument constructor leaves InputValue null.
 */
using System;

namespace Quatania.GenericForms
{
	public class DataGridViewCDComboBoxCellEventArgs : EventArgs
	{
		private int _rowIndex = -1;
		private int _columnIndex = -1;
		private string _inputValue;

		public int RowIndex
		{
			get
			{
				return _rowIndex;
			}
		}

		public int ColumnIndex
		{
			get
			{
				return _columnIndex;
			}
		}

		public string InputValue
		{
			get
			{
				return _inputValue;
			}
			set
			{
				_inputValue = value;
			}
		}

		/// <summary>
		/// Takes the column first, then the row, which is the reverse of the field order.
		/// </summary>
		public DataGridViewCDComboBoxCellEventArgs(int columnIndex, int rowIndex)
		{
			_rowIndex = rowIndex;
			_columnIndex = columnIndex;
			_inputValue = null;
		}

		public DataGridViewCDComboBoxCellEventArgs(int columnIndex, int rowIndex, string inputValue)
		{
			_rowIndex = rowIndex;
			_columnIndex = columnIndex;
			_inputValue = inputValue;
		}
	}
}
