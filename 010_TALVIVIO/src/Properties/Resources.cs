using System.Drawing;

namespace TALVIVIO.Properties
{
    // The menu and button images: blank placeholders.
    internal static class Resources
    {
        internal static Bitmap add => new Bitmap(16, 16);
        internal static Bitmap arrow_down => new Bitmap(16, 16);
        internal static Bitmap cddef3dobj => new Bitmap(16, 16);
        internal static Bitmap delete => new Bitmap(16, 16);
        internal static Bitmap find => new Bitmap(16, 16);
        internal static Bitmap findLS => new Bitmap(16, 16);
        internal static Bitmap join => new Bitmap(16, 16);
        internal static Bitmap off => new Bitmap(16, 16);
        internal static Bitmap on => new Bitmap(16, 16);
        internal static Bitmap rename => new Bitmap(16, 16);
        internal static Bitmap sweep => new Bitmap(16, 16);
    }
}
