/*
 * Gives the images as static properties, and each property builds a new blank 16×16 bitmap on
 * every access, so each caller gets its own instance.
 */
using System.Drawing;

namespace CDProject3D.Properties
{
	/// <summary>The buttons' and trees' images: blank placeholders.</summary>
	internal static class Resources
	{
		internal static Bitmap load => new Bitmap(16, 16);
		internal static Bitmap excel => new Bitmap(16, 16);
		internal static Bitmap save => new Bitmap(16, 16);
		internal static Bitmap ok => new Bitmap(16, 16);
		internal static Bitmap cancel => new Bitmap(16, 16);
		internal static Bitmap category => new Bitmap(16, 16);
		internal static Bitmap dwg => new Bitmap(16, 16);
	}
}
