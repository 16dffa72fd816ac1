using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>A text box with a "..." button at its right; the button calls OnButtonClick and the text's changes raise TextChanged.</summary>
	public class CDTextButtonCtrl : UserControl
	{
		protected TextBox textBox1;
		protected Button button1;

		public CDTextButtonCtrl()
		{
			textBox1 = new TextBox();
			button1 = new Button();
			SuspendLayout();
			button1.Dock = DockStyle.Right;
			button1.Size = new Size(24, 20);
			button1.Text = "...";
			button1.UseVisualStyleBackColor = true;
			button1.Click += (s, e) => OnButtonClick();
			textBox1.Dock = DockStyle.Fill;
			textBox1.BorderStyle = BorderStyle.None;
			textBox1.TextChanged += (s, e) => { if (Attached) OnTextChanged(e); };
			Controls.Add(textBox1);
			Controls.Add(button1);
			Size = new Size(120, 20);
			ResumeLayout(false);
		}

		/// <summary>
		/// Mono hands an editing control its grid only after the cell has put its value in: until then
		/// text changes are not handed on (the editing controls built on this one tell the grid).
		/// </summary>
		private bool Attached
		{
			get { IDataGridViewEditingControl ec = this as IDataGridViewEditingControl; return ec == null || ec.EditingControlDataGridView != null; }
		}

		protected virtual void OnButtonClick()
		{
		}
	}
}
