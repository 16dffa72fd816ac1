using System.Drawing;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>A borderless box opened at a cell, holding the control the caller adds above its closing button.</summary>
	public class CellDetailsForm : Form
	{
		public Button Button1;

		public CellDetailsForm()
		{
			Button1 = new Button();
			Button1.Dock = DockStyle.Bottom;
			Button1.Height = 23;
			Button1.Text = "OK";
			Button1.DialogResult = DialogResult.OK;
			Controls.Add(Button1);
			AcceptButton = Button1;
			CancelButton = Button1;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
		}
	}
}
