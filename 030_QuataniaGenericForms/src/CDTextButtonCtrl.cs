using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>A text box with a "..." button at its right; the button calls OnButtonClick and the text's changes raise TextChanged.</summary>
	public class CDTextButtonCtrl : CDButtonCtrl
	{
		protected TextBox textBox1;

		public CDTextButtonCtrl() : this(new TextBox { BorderStyle = BorderStyle.None })
		{
		}

		private CDTextButtonCtrl(TextBox text) : base(text)
		{
			textBox1 = text;
			textBox1.TextChanged += (s, e) => { if (Attached) OnTextChanged(e); };
		}

		/// <summary>
		/// Mono hands an editing control its grid only after the cell has put its value in: until then
		/// text changes are not handed on (the editing controls built on this one tell the grid).
		/// </summary>
		private bool Attached
		{
			get { IDataGridViewEditingControl ec = this as IDataGridViewEditingControl; return ec == null || ec.EditingControlDataGridView != null; }
		}
	}
}
