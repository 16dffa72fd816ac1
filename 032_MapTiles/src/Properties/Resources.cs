/*
 * Supplies the toolbar images: each getter builds a new blank 16 x 16 bitmap on every call, so
 * each caller gets its own image and must dispose it.
 */
using System.Drawing;

namespace MapTiles.Properties
{
    /// <summary>The toolbar images (blank placeholders: the original images are missing).</summary>
    internal static class Resources
    {
        internal static Bitmap providers { get { return new Bitmap(16, 16); } }
        internal static Bitmap settings { get { return new Bitmap(16, 16); } }
        internal static Bitmap info { get { return new Bitmap(16, 16); } }
        internal static Bitmap search { get { return new Bitmap(16, 16); } }
        internal static Bitmap points { get { return new Bitmap(16, 16); } }
    }
}
