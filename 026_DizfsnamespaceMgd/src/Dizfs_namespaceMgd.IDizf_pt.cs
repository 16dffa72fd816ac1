/*
 * Declares one point's accessors. Coordinates and colour can be read through arrays, pointers or
 * refs, and set along with rf.
 */
namespace Dizfs_namespaceMgd {
    public interface IDizf_pt {
        // Methods
        void getcoord(double[] coo);
        /// <summary>
        /// The caller passes three writable double locations.
        /// </summary>
        unsafe void getxyz(double* x, double* y, double* z);
        void setcoord(double x, double y, double z);
        void getrgb(int[] rgb);
        unsafe void getrgb3(byte* r, byte* g, byte* b);
        void getrgb3int(ref int r, ref int g, ref int b);
        int rgb();
        void setrgb(byte r, byte g, byte b);
        void setrgb_i(int rgb);
        void setrf(int p);
    }
}
