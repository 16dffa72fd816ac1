/*
 * Each getter returns a new blank 16 x 16 bitmap per call, which the caller owns.
 */
using System.Drawing;

namespace PointCloudForm.Properties
{
    /// <summary>The forms' images: blank placeholders.</summary>
    internal static class Resources
    {
        internal static Bitmap matrixExport => new Bitmap(16, 16);
        internal static Bitmap matrixImport => new Bitmap(16, 16);
    }
}
