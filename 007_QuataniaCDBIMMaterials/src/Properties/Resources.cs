/*
 * Supplies the material dialogs' button images as 16x16 bitmaps, each getter read building a new
 * Bitmap for its caller.
 */
using System.Drawing;

namespace Quatania.CDBIM_Materials.Properties
{
    // The dialogs' button images: blank placeholders.
    internal static class Resources
    {
        internal static Bitmap add { get { return new Bitmap(16, 16); } }
        internal static Bitmap save { get { return new Bitmap(16, 16); } }
        internal static Bitmap edit { get { return new Bitmap(16, 16); } }
        internal static Bitmap delete { get { return new Bitmap(16, 16); } }
    }
}
