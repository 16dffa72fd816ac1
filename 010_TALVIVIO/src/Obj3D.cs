/*
 * Holds the data for one object: its layer, object type, material, classification and style name,
 * plus runtime details about a CAD entity. Lists of these objects form the Elements of a
 * DefinitionStyle and are written to and read from its style file. Properties marked XmlIgnore are
 * left out by XmlSerializer, so only ObjType, Material, Layer, ClassificationName,
 * ClassificationElement, UserStyleName and ObjTypeEnum are kept in a style file. The ignored
 * properties come back at their field defaults after reading. Objects3D.GetObj3DOfLayer finds
 * entries by matching Layer exactly.
 */
using Quatania.CDBIM_Classifications;
using Quatania.CDBIM_Materials;
using System.Xml.Serialization;
using Quatania.CADInterfaceMgd;
using System;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace TALVIVIO
{
    [Serializable]
    public class Obj3D
    {
        /// <summary>
        /// Refers to a drawing entity, so it is set only at runtime and is null in any object read
        /// from a file.
        /// </summary>
        IEntityIDMgd entId = null;
        [XmlIgnore]
        public IEntityIDMgd EntId
        {
            get { return entId; }
            set { entId = value; }
        }
        /// <summary>
        /// Objects3D.GetObject3DName turns this number into a name. Its default is 0.
        /// </summary>
        int objType = 0;
        public int ObjType
        {
            get { return objType; }
            set { objType = value; }
        }

        /// <summary>
        /// No default is set, so Material is null until it is assigned or read from a file.
        /// </summary>
        CDMaterial material;
        public CDMaterial Material
        {
            get { return material; }
            set { material = value; }
        }

        /// <summary>
        /// Layer is the key that both the DefinitionStyle constructor and GetObj3DOfLayer match on,
        /// so the comparison is exact and case-sensitive. It starts as "", so it is not null unless
        /// set to null.
        /// </summary>
        string layer = "";
        public string Layer
        {
            get { return layer; }
            set { layer = value; }
        }

        string classificationName = "";
        public string ClassificationName
        {
            get { return classificationName; }
            set { classificationName = value; }
        }

        /// <summary>
        /// Like Material, this defaults to null and is written with the style when assigned.
        /// </summary>
        ClassificationElement classificationElement;
        public ClassificationElement ClassificationElement
        {
            get { return classificationElement; }
            set { classificationElement = value; }
        }

        string userStyleName = "";
        public string UserStyleName
        {
            get { return userStyleName; }
            set { userStyleName = value; }
        }

        bool hasCADMaterial = false;
        [XmlIgnore]
        public bool HasCADMaterial
        {
            get { return hasCADMaterial; }
            set { hasCADMaterial = value; }
        }

        double length = 0;
        [XmlIgnore]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        /// <summary>
        /// This is an int rather than a bool, so any value other than 0 can be stored.
        /// </summary>
        int readOnly = 0;
        [XmlIgnore]
        public int ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Excluded from the XML, so the value is "" after reading a style file.
        /// </summary>
        string _IFC_GUID = "";
        [XmlIgnore]
        public string IFC_GUID
        {
            get { return _IFC_GUID; }
            set { _IFC_GUID = value; }
        }

        string objTypeEnum = "";
        public string ObjTypeEnum
        {
            get { return objTypeEnum; }
            set { objTypeEnum = value; }
        }
        /// <summary>
        /// Defaults to false and, being ignored by the serializer, is false again after every read.
        /// </summary>
        bool reset = false;
        [XmlIgnore]
        public bool Reset {
            get { return reset; }
            set { reset = value; }
        }
        string longitudinalSpace = "";
        [XmlIgnore]
        public string LongitudinalSpace
        {
            get { return longitudinalSpace; }
            set { longitudinalSpace = value; }
        }

        string nomeInteroTrac = "";
        [XmlIgnore]
        public string NomeInteroTrac {
            get { return nomeInteroTrac; }
            set { nomeInteroTrac = value; }
        }

        string otherSpaceDecomposition = "";
        [XmlIgnore]
        public string OtherSpaceDecomposition
        {
            get { return otherSpaceDecomposition; }
            set { otherSpaceDecomposition = value; }
        }

        string assemblyGuid = "";
        [XmlIgnore]
        public string AssemblyGuid {
            get { return assemblyGuid; }
            set { assemblyGuid = value; }
        }
        string assemblyType = "";
        [XmlIgnore]
        public string AssemblyType {
            get { return assemblyType; }
            set { assemblyType = value; }
        }
        bool exportLinearPlacement = false;
        [XmlIgnore]
        public bool ExportLinearPlacement {
            get { return exportLinearPlacement; }
            set { exportLinearPlacement = value; }
        }
    }

}
