using System.Drawing;

namespace Quatania.CDBIM_PQ_Set.Properties
{
    // The dialog's button images: blank placeholders.
    internal static class Resources
    {
        internal static Bitmap arrow_down { get { return new Bitmap(16, 16); } }
        internal static Bitmap select { get { return new Bitmap(16, 16); } }
    }
}
