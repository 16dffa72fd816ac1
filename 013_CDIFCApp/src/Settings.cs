/*
 * Declares the options struct that is passed to the native IFC routines, plus enums for space
 * decomposition, IFC representation kinds and macro-element categories. WaitForm passes a Settings
 * value to CDIFCApp.unmanagedAddElementToIFCModel for each exported element and uses MACRO_ELEMENT
 * to ask for per-category counts.
 */
using Quatania.CDTranslatorMgd;
using System.Runtime.InteropServices;

namespace CDIFCApp
{
    public enum SPACEDECOMPOSITION
    {
        NONE, 
        LONG,
        LONG_LAT,
        LONG_VERT
    };
    /// <summary>
    /// Sequential layout and the MarshalAs on each field fix what native code receives: I1 bools as
    /// one byte, I4 ints, R8 doubles, and LPWStr strings as pointers to UTF-16 text. Field order
    /// and types must therefore stay in step with the native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Settings
    {
        [MarshalAs(UnmanagedType.I4)]
        public int representationType;
        [MarshalAs(UnmanagedType.I1)]
        public bool isFull;
        [MarshalAs(UnmanagedType.I1)]
        public bool isCDPunto;
        [MarshalAs(UnmanagedType.R8)]
        public double pointThick;
        [MarshalAs(UnmanagedType.R8)]
        public double polyThick;
        [MarshalAs(UnmanagedType.I1)]
        public bool isPolyPntSolid;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string givenName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string familyName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string organization;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ifcVer;
        [MarshalAs(UnmanagedType.I1)]
        public bool importExistProp;
        [MarshalAs(UnmanagedType.I1)]
        public bool importExistGeom;
        [MarshalAs(UnmanagedType.I1)]
        public bool importNew;
        [MarshalAs(UnmanagedType.I1)]
        public bool alignment_offset;
        [MarshalAs(UnmanagedType.I1)]
        public bool isTraslazione;
        [MarshalAs(UnmanagedType.R8)]
        public double X_vect;
        [MarshalAs(UnmanagedType.R8)]
        public double Y_vect;
        [MarshalAs(UnmanagedType.R8)]
        public double Z_vect;
        [MarshalAs(UnmanagedType.I4)]
        public int import3DRepresentionType;
        [MarshalAs(UnmanagedType.I4)]
        public int spaceDecomposition;
        [MarshalAs(UnmanagedType.I1)]
        public bool splitLV_ByLayer;
    }
    public enum IFCREPRESENTATION_TYPE
    {
        BREP, TESSELLATION, BREP_SWEPT, TESSELATION_SWEPT
    };
    /// <summary>
    /// These values are explicit and start at 1000, so they do not line up with the zero-based
    /// enums above.
    /// </summary>
    public enum MACRO_ELEMENT { OBJ3D = 1000, SEWER = 1001, CULVERT = 1002, POLYLINE2D = 1003, POLYLINE3D = 1004, POINT = 1005, ALIGNMENT = 1006, NET = 1007, BRIDGE = 1008, MARINE = 1009
    };
    
}
