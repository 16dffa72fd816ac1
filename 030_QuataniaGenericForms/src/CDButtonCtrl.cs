using System.Drawing;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>A control with a "..." button at its right, the given control filling the rest; the button calls OnButtonClick.</summary>
	public class CDButtonCtrl : UserControl
	{
		protected Button button1;

		protected CDButtonCtrl(Control fill)
		{
			button1 = new Button();
			SuspendLayout();
			button1.Dock = DockStyle.Right;
			button1.Size = new Size(24, 20);
			button1.Text = "...";
			button1.UseVisualStyleBackColor = true;
			button1.Click += (s, e) => OnButtonClick();
			fill.Dock = DockStyle.Fill;
			Controls.Add(fill);
			Controls.Add(button1);
			Size = new Size(120, 20);
			ResumeLayout(false);
		}

		protected virtual void OnButtonClick()
		{
		}
	}
}
