using System.Windows.Forms;
using System.Xml.Serialization;
using CADBridge;
using GEOLIB = CADGeometries.Geometry;
using CADGeometries;
using CADFactory;

namespace IFC_DATA
{
    /// <summary>
    /// Members take implicit values from BREP = 0, so inserting or reordering members renumbers
    /// every later one.
    /// </summary>
    public enum RepresentationTypes
    {
        BREP,
        TESSELLATION,
        BREP_SWEPT,
        TESSELLETION_SWEPT
    }
}
