/*
 * Exposes the toolbar images as properties, and each getter returns a fresh blank 32 by 32 bitmap
 * from Blank instead of loading stored pictures.
 */
using System.Drawing;

namespace galriDor.Properties
{
    /// <summary>The toolbar images; blank placeholders drawn in code.</summary>
    internal static class Resources
    {
        /// <summary>
        /// Every call allocates a separate Bitmap, so two reads of the same property give two
        /// distinct objects, each owned by its caller.
        /// </summary>
        static Bitmap Blank() { return new Bitmap(32, 32); }
        internal static Bitmap open { get { return Blank(); } }
        internal static Bitmap settings { get { return Blank(); } }
        internal static Bitmap import_shape { get { return Blank(); } }
        internal static Bitmap select { get { return Blank(); } }
        internal static Bitmap import { get { return Blank(); } }
        internal static Bitmap contour { get { return Blank(); } }
        internal static Bitmap image { get { return Blank(); } }
        internal static Bitmap ecw { get { return Blank(); } }
    }
}
