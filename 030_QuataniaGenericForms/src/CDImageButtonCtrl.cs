using System.Windows.Forms;

namespace Quatania.GenericForms
{
	/// <summary>An image with a "..." button at its right; the button calls OnButtonClick.</summary>
	public class CDImageButtonCtrl : CDButtonCtrl
	{
		protected PictureBox pictureBox1;

		public CDImageButtonCtrl() : this(new PictureBox { SizeMode = PictureBoxSizeMode.Zoom })
		{
		}

		private CDImageButtonCtrl(PictureBox picture) : base(picture)
		{
			pictureBox1 = picture;
		}
	}
}
