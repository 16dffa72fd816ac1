using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Quatania.CDBIM_Objects.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Icons
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Icons()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new BlankIcons("Quatania.CDBIM_Objects.Properties.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, resourceCulture);
        }

        internal static Bitmap _0 { get { return GetBitmap("_0"); } }
        internal static Bitmap _1 { get { return GetBitmap("_1"); } }
        internal static Bitmap _10 { get { return GetBitmap("_10"); } }
        internal static Bitmap _11 { get { return GetBitmap("_11"); } }
        internal static Bitmap _12 { get { return GetBitmap("_12"); } }
        internal static Bitmap _13 { get { return GetBitmap("_13"); } }
        internal static Bitmap _14 { get { return GetBitmap("_14"); } }
        internal static Bitmap _15 { get { return GetBitmap("_15"); } }
        internal static Bitmap _16 { get { return GetBitmap("_16"); } }
        internal static Bitmap _17 { get { return GetBitmap("_17"); } }
        internal static Bitmap _18 { get { return GetBitmap("_18"); } }
        internal static Bitmap _19 { get { return GetBitmap("_19"); } }
        internal static Bitmap _2 { get { return GetBitmap("_2"); } }
        internal static Bitmap _20 { get { return GetBitmap("_20"); } }
        internal static Bitmap _21 { get { return GetBitmap("_21"); } }
        internal static Bitmap _22 { get { return GetBitmap("_22"); } }
        internal static Bitmap _23 { get { return GetBitmap("_23"); } }
        internal static Bitmap _24 { get { return GetBitmap("_24"); } }
        internal static Bitmap _25 { get { return GetBitmap("_25"); } }
        internal static Bitmap _26 { get { return GetBitmap("_26"); } }
        internal static Bitmap _27 { get { return GetBitmap("_27"); } }
        internal static Bitmap _28 { get { return GetBitmap("_28"); } }
        internal static Bitmap _29 { get { return GetBitmap("_29"); } }
        internal static Bitmap _3 { get { return GetBitmap("_3"); } }
        internal static Bitmap _30 { get { return GetBitmap("_30"); } }
        internal static Bitmap _31 { get { return GetBitmap("_31"); } }
        internal static Bitmap _32 { get { return GetBitmap("_32"); } }
        internal static Bitmap _33 { get { return GetBitmap("_33"); } }
        internal static Bitmap _34 { get { return GetBitmap("_34"); } }
        internal static Bitmap _35 { get { return GetBitmap("_35"); } }
        internal static Bitmap _36 { get { return GetBitmap("_36"); } }
        internal static Bitmap _37 { get { return GetBitmap("_37"); } }
        internal static Bitmap _38 { get { return GetBitmap("_38"); } }
        internal static Bitmap _39 { get { return GetBitmap("_39"); } }
        internal static Bitmap _4 { get { return GetBitmap("_4"); } }
        internal static Bitmap _40 { get { return GetBitmap("_40"); } }
        internal static Bitmap _41 { get { return GetBitmap("_41"); } }
        internal static Bitmap _42 { get { return GetBitmap("_42"); } }
        internal static Bitmap _43 { get { return GetBitmap("_43"); } }
        internal static Bitmap _44 { get { return GetBitmap("_44"); } }
        internal static Bitmap _5 { get { return GetBitmap("_5"); } }
        internal static Bitmap _6 { get { return GetBitmap("_6"); } }
        internal static Bitmap _7 { get { return GetBitmap("_7"); } }
        internal static Bitmap _8 { get { return GetBitmap("_8"); } }
        internal static Bitmap _9 { get { return GetBitmap("_9"); } }
        internal static Bitmap folder { get { return GetBitmap("folder"); } }
    }
}
