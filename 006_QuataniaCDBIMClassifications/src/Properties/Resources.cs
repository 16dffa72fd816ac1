/*
 * Supplies the classification dialog's toolbar images as 16x16 bitmaps; every getter read builds a
 * new Bitmap, so no two callers share one instance.
 */
using System.Drawing;

namespace Quatania.CDBIM_Classifications.Properties
{
    // The dialog's toolbar images: blank placeholders.
    internal static class Resources
    {
        internal static Bitmap add { get { return new Bitmap(16, 16); } }
        internal static Bitmap edit { get { return new Bitmap(16, 16); } }
        internal static Bitmap delete { get { return new Bitmap(16, 16); } }
        internal static Bitmap find { get { return new Bitmap(16, 16); } }
        internal static Bitmap exit { get { return new Bitmap(16, 16); } }
    }
}
