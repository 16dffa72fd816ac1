/*
 * Event data carrying the row index of the slider being edited and its text at the moment of a
 * text change; both can be set after construction.
 */
using System;

namespace Quatania.GenericForms
{
	class DataGridViewCDSliderEditingControlEventArgs : EventArgs
	{
		private int _rowIndex;
		public int RowIndex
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

		private string _text;
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		public DataGridViewCDSliderEditingControlEventArgs(int rowIndex, string text)
		{
            _rowIndex = rowIndex;
			_text = text;
		}
	}
}
