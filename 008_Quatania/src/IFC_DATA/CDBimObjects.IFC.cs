/*
 * Lists geometry representation kinds, plain and swept.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IFC_DATA
{
    public enum RepresentationTypes
    {
        BREP,
        TESSELLATION,
        BREP_SWEPT,
        TESSELLETION_SWEPT
    }
}
