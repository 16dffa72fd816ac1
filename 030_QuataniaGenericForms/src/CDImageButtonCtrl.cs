using System.Drawing;
using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>An image with a "..." button at its right; the button calls OnButtonClick.</summary>
	public class CDImageButtonCtrl : UserControl
	{
		protected PictureBox pictureBox1;
		protected Button button1;

		public CDImageButtonCtrl()
		{
			pictureBox1 = new PictureBox();
			button1 = new Button();
			SuspendLayout();
			button1.Dock = DockStyle.Right;
			button1.Size = new Size(24, 20);
			button1.Text = "...";
			button1.UseVisualStyleBackColor = true;
			button1.Click += (s, e) => OnButtonClick();
			pictureBox1.Dock = DockStyle.Fill;
			pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			Controls.Add(pictureBox1);
			Controls.Add(button1);
			Size = new Size(120, 20);
			ResumeLayout(false);
		}

		protected virtual void OnButtonClick()
		{
		}
	}
}
