/*
 * Text column whose cells use the text-button cell template. When its TextBoxEditingReadOnly is
 * true, every cell of the column is read-only for typing, whatever the cell's own flag says.
 */
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	public class DataGridViewCDTextButtonColumn : DataGridViewTextBoxColumn
	{
		private bool _textBoxEditingReadOnly;

		public bool TextBoxEditingReadOnly
		{
			get
			{
				return _textBoxEditingReadOnly;
			}
			set
			{
				_textBoxEditingReadOnly = value;
			}
		}

		public DataGridViewCDTextButtonColumn()
		{
			this.CellTemplate = new DataGridViewCDTextButtonCell();
		}
	}
}
