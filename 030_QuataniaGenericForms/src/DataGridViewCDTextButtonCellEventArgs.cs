/*
 * Event data for a text-button click. It carries the cell's column and row, fixed at construction,
 * and an InputValue that starts null; a handler sets it to give the cell new text.
 */
using System;

namespace Quatania.GenericForms
{
	public class DataGridViewCDTextButtonCellEventArgs : EventArgs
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
		/// Takes the column first, then the row.
		/// </summary>
		public DataGridViewCDTextButtonCellEventArgs(int columnIndex, int rowIndex)
		{
			_rowIndex = rowIndex;
			_columnIndex = columnIndex;
			_inputValue = null;
		}
	}
}
