/*
 * Event data for an image-button click. It carries the cell's column and row, fixed at
 * construction, and an InputValue that starts null; a handler sets it to supply a new image for
 * the cell.
 */
using System;
using System.Drawing;

namespace Quatania.GenericForms
{
	public class DataGridViewCDImageButtonCellEventArgs : EventArgs
	{
		private int _rowIndex = -1;
		private int _columnIndex = -1;
		private Image _inputValue;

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

		public Image InputValue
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
		public DataGridViewCDImageButtonCellEventArgs(int columnIndex, int rowIndex)
		{
			_rowIndex = rowIndex;
			_columnIndex = columnIndex;
			_inputValue = null;
		}
	}
}
