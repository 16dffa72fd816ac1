/*
 * Collects the elements of a drawing into one list per kind (3D objects, sewers, culverts,
 * polylines, points, alignments and networks) and derives from them the counts, groupings, space
 * records and assembly records used for IFC export. Every element derives from SingleElement,
 * whose IsToExport flag filters the queries and whose space and assembly fields tie the records
 * together. GetLVSpaces writes each element's LateralVerticalSpaceName, and GetAssemblies reads it
 * when decomposition is above 1, so for that case spaces are built before assemblies. IfcSettings
 * holds export options laid out for XML serialization.
 */
using Quatania.CDBIM_Objects;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;



namespace CDIFCApp
{
    /// <summary>
    /// Owns the per-kind element lists; the setters replace a whole list, so every query reads
    /// whichever list is currently assigned.
    /// </summary>
    public class IFCManagerMgd
    {
        /// <summary>
        /// Each list starts empty, so every query works before any element is added.
        /// </summary>
        List<SEWER_Single_Element> _SEWER_elements = new List<SEWER_Single_Element>();
        List<CULVERT_Single_Element> _CULVERT_elements = new List<CULVERT_Single_Element>();
        List<OBJ3D_Single_Element> _OBJ3D_elements = new List<OBJ3D_Single_Element>();
        List<POLYLINE_Single_Element> _POLYLINE_elements = new List<POLYLINE_Single_Element>();
        List<POINT_Single_Element> _POINT_elements = new List<POINT_Single_Element>();
        List<ALIGNMENT_Single_Element> _ALIGNMENT_elements = new List<ALIGNMENT_Single_Element>();
        List<NET_Single_Element> _NET_elements = new List<NET_Single_Element>();

        public List<SEWER_Single_Element> SEWER_Elements { get { return _SEWER_elements; } set { _SEWER_elements = value; } }
        public List<CULVERT_Single_Element> CULVERT_Elements { get { return _CULVERT_elements; } set { _CULVERT_elements = value; } }
        public List<OBJ3D_Single_Element> OBJ3D_Elements { get { return _OBJ3D_elements; } set { _OBJ3D_elements = value; } }
        public List<POLYLINE_Single_Element> POLYLINE_elements { get { return _POLYLINE_elements; } set { _POLYLINE_elements = value; } }
        public List<POINT_Single_Element> POINT_elements { get { return _POINT_elements; } set { _POINT_elements = value; } }
        public List<ALIGNMENT_Single_Element> ALIGNMENT_elements { get { return _ALIGNMENT_elements;} set { _ALIGNMENT_elements = value; } }
        public List<NET_Single_Element> NET_elements { get { return _NET_elements; } set { _NET_elements = value; } }

        /// <summary>
        /// Counts the MACRO_ELEMENT values that have at least one exportable element; POLYLINE2D
        /// and POLYLINE3D are counted apart, so a polyline list holding both kinds adds 2.
        /// </summary>
        internal int GetMacroElementNumber()
        {
            int result = 0;

            foreach (MACRO_ELEMENT mac_el in Enum.GetValues(typeof(MACRO_ELEMENT)))
            {
                if (GetSubElementNumberToExport(mac_el) > 0)
                {
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Counts the exportable elements of one macro kind, with polylines split by Is2D between
        /// POLYLINE2D and POLYLINE3D; a value that matches no branch yields 0.
        /// </summary>
        internal int GetSubElementNumberToExport(MACRO_ELEMENT macro_el)
        {
            int result = 0;

            if(macro_el == MACRO_ELEMENT.OBJ3D)
            { result = OBJ3D_Elements.Where(t => t.IsToExport).Count(); }
            else if(macro_el == MACRO_ELEMENT.SEWER)
            { result = SEWER_Elements.Where(t => t.IsToExport).Count(); }
            else if(macro_el == MACRO_ELEMENT.CULVERT)
            { result = CULVERT_Elements.Where(t => t.IsToExport).Count(); }
            else if(macro_el == MACRO_ELEMENT.POLYLINE2D)
            { result = POLYLINE_elements.Where(t => t.Is2D == true && t.IsToExport).ToList().Count; }
            else if(macro_el == MACRO_ELEMENT.POLYLINE3D)
            { result = POLYLINE_elements.Where(t => t.Is2D == false && t.IsToExport).ToList().Count; }
            else if(macro_el == MACRO_ELEMENT.POINT)
            { result = POINT_elements.Where(t => t.IsToExport).ToList().Count; }
            else if (macro_el == MACRO_ELEMENT.ALIGNMENT)
            { result = ALIGNMENT_elements.Where(t => t.IsToExport).ToList().Count; }
            else if(macro_el == MACRO_ELEMENT.NET)
            { result = NET_elements.Where(t => t.IsToExport).ToList().Count; }

            return result;
        }

        /// <summary>
        /// Splits the sewer elements into one list per distinct NomeRete, in order of each name's
        /// first appearance, and each list keeps the elements' original order; exportability is not
        /// checked. Example: names A, B, A give [[e1, e3], [e2]].
        /// </summary>
        public List<List<SEWER_Single_Element>> GetRetiSewer()
        {
            List<List<SEWER_Single_Element>> outList = new List<List<SEWER_Single_Element>>();
            List<IGrouping<string, SEWER_Single_Element>> lookupNames = SEWER_Elements.ToLookup(t => t.NomeRete).ToList();

            for (int i = 0; i < lookupNames.Count; i++)
            {
                List<SEWER_Single_Element> areaSewer = SEWER_Elements.Where(t => t.NomeRete == lookupNames[i].Key).ToList();
                outList.Add(areaSewer);
            }

            return outList;
        }

        /// <summary>
        /// Applies the same grouping as GetRetiSewer to network elements, by their NomeRete,
        /// exportable or not.
        /// </summary>
        public List<List<NET_Single_Element>> GetRetiTecnologiche()
        {
            List<List<NET_Single_Element>> outList = new List<List<NET_Single_Element>>();
            List<IGrouping<string, NET_Single_Element>> lookupNames = NET_elements.ToLookup(t => t.NomeRete).ToList();

            for (int i = 0; i < lookupNames.Count; i++)
            {
                List<NET_Single_Element> areaSewer = NET_elements.Where(t => t.NomeRete == lookupNames[i].Key).ToList();
                outList.Add(areaSewer);
            }

            return outList;
        }

        /// <summary>
        /// True when any alignment, 3D object, sewer, culvert or network element with internal
        /// section name ni is marked for export; polylines and points are not consulted.
        /// </summary>
        public bool IsAlignmentToExport(string ni)
        {
            List<SingleElement> sumEl = new List<SingleElement>();
            sumEl.AddRange(ALIGNMENT_elements);
            sumEl.AddRange(OBJ3D_Elements);
            sumEl.AddRange(SEWER_Elements);
            sumEl.AddRange(CULVERT_Elements);
            sumEl.AddRange(NET_elements);
            if (sumEl.FirstOrDefault(t => t.NomeInternoTrac == ni && t.IsToExport == true) != null)
            { return true; }
            else
            { return false; }
        }

        /// <summary>
        /// Builds the lateral (decomposition 2) or vertical (decomposition 3) spaces of one
        /// longitudinal space and stamps each matching element's LateralVerticalSpaceName. An
        /// element matches a secondary-space key when that entry lists both its ObjType and its
        /// Layer; facilityType 0 picks the road definitions and any other value picks the rail
        /// definitions.
        /// </summary>
        public List<LVSpace> GetLVSpaces(int decomposition, int facilityType, string ni_trac, string longitudinalSpace, bool spliLV_ByLayer = false)
        {
            // The secondary-space definitions are read again on every call.
            CDSecondarySpaces s = CdSpacesManager.ReadSecondarySpaces();

            // Alignments, polylines and points never take part in lateral or vertical spaces.
            List<SingleElement> sumEl = new List<SingleElement>();
            sumEl.AddRange(OBJ3D_Elements);
            sumEl.AddRange(SEWER_Elements);
            sumEl.AddRange(NET_elements);
            sumEl.AddRange(CULVERT_Elements);

            List<LVSpace> lVSpaces = new List<LVSpace>();

            Dictionary<string, CDSecondaryElement> dict = null;
            string name = "";

            // Only decomposition 2 and 3 choose a definition set and a name prefix.
            if (decomposition == 2)
            {
                name = "LT_";

                if (facilityType == 0)
                { dict = s.Laterals.RoadSpaces; }
                else
                { dict = s.Laterals.RailSpaces; }
            }
            else if (decomposition == 3)
            {
                name = "VT_";

                if (facilityType == 0)
                { dict = s.Verticals.RoadSpaces; }
                else 
                { dict = s.Verticals.RailSpaces; }
            }

            // counter advances only when a new space is created, so names run LT_1, LT_2 and so on
            // in creation order, across all keys.
            int counter = 1;
            foreach (SingleElement el in sumEl)
            {
                if(el.IsToExport == true && el.LongitudinalSpaceName == longitudinalSpace)
                {
                    // An element that matches several keys is handled once per key, and its name
                    // ends up set by the last matching key.
                    foreach (string k in dict.Keys)
                    {
                        if(dict[k].ObjIds.Contains(el.ObjType) && dict[k].Layers.Contains(el.Layer))
                        {
                            LVSpace lVSpace = null;
                            // Without splitting there is one space per key. With splitting, an
                            // existing space is reused whenever its Id ends with an underscore
                            // plus the element's layer, whatever its key.
                            if (!spliLV_ByLayer)
                            { lVSpace = lVSpaces.FirstOrDefault(t => t.SpaceType == k); }
                            else
                            { lVSpace = lVSpaces.FirstOrDefault(t => t.Id.EndsWith("_" + el.Layer)); }


                            // This suffix is appended to both the space Id and the element's space
                            // name when splitting by layer.
                            string ag = spliLV_ByLayer ? "_" + el.Layer : "";

                            if (lVSpace == null)
                            {
                                LVSpace item = new LVSpace();
                                item.SpaceType = k;
                                item.Name = name + counter.ToString();
                                // Example: ni_trac T1, longitudinalSpace L1, first new lateral
                                // space, layer A with splitting gives Name LT_1, Id T1|L1|LT_1_A
                                // and element name L1|LT_1_A; without splitting the Id is
                                // T1|L1|LT_1.
                                item.Id = ni_trac + "|" + longitudinalSpace + "|" + item.Name + ag;
                                item.Description = k;
                                lVSpaces.Add(item);
                                el.LateralVerticalSpaceName = longitudinalSpace + "|" + item.Name + ag;
                                counter++;
                            }
                            else
                            { el.LateralVerticalSpaceName = longitudinalSpace + "|" + lVSpace.Name + ag; }
                        }
                    }
                }

                // Any element of this longitudinal space still without a name, exportable or not,
                // falls back to the longitudinal space name.
                if(el.LateralVerticalSpaceName == "" && el.LongitudinalSpaceName == longitudinalSpace)
                { el.LateralVerticalSpaceName = longitudinalSpace; }
            }


            


            return lVSpaces;
        }

        /// <summary>
        /// Builds one AssemblyElement per distinct non-empty AssemblyGuid among exportable 3D
        /// objects, sewers, culverts and network elements, keyed by that GUID.
        /// </summary>
        public Dictionary<string, AssemblyElement> GetAssemblies(int decomposition)
        {
            Dictionary<string, AssemblyElement> outDict = new Dictionary<string, AssemblyElement>();

            List<SingleElement> sumEl = new List<SingleElement>();
            sumEl.AddRange(OBJ3D_Elements.Where(t => t.IsToExport == true && t.AssemblyGuid != ""));
            sumEl.AddRange(SEWER_Elements.Where(t => t.IsToExport == true && t.AssemblyGuid != ""));
            sumEl.AddRange(CULVERT_Elements.Where(t => t.IsToExport == true && t.AssemblyGuid != ""));
            sumEl.AddRange(NET_elements.Where(t => t.IsToExport == true && t.AssemblyGuid != ""));


            // Only the first element per GUID is kept, taken in the order 3D objects, sewers,
            // culverts, networks, so that element supplies the type, section and space names.
            List<SingleElement> grouped = sumEl.GroupBy(t => t.AssemblyGuid)
                .Select(x => x.First())
                .ToList();

            // counter numbers the assemblies in grouped order: a first one with type T becomes
            // T_1, and an untyped second one becomes NOTDEFINED_2.
            int counter = 1;
            grouped.ForEach(t =>
            {
                if (!outDict.ContainsKey(t.AssemblyGuid))
                {
                    AssemblyElement item = new AssemblyElement();
                    item.Guid = t.AssemblyGuid;
                    item.Type = t.AssemblyType;
                    item.NI_trac = t.NomeInternoTrac;
                    item.SetNameByType(counter);

                    // With a longitudinal space, decomposition 1 uses it and any higher value uses
                    // the lateral or vertical name written by GetLVSpaces; 0 or below gives an
                    // empty name.
                    if (t.LongitudinalSpaceName != "")
                    {
                        if (decomposition == 1)
                        { item.SpaceName = t.LongitudinalSpaceName; }
                        else if(decomposition > 1)
                        { item.SpaceName = t.LateralVerticalSpaceName; }
                        else
                        { item.SpaceName = ""; }
                    }
                    else
                    {
                        // An element with no longitudinal space takes OtherSpaceDecomposition only
                        // under decomposition 1; otherwise SpaceName keeps its empty default.
                        if(t.OtherSpaceDecomposition != "" && decomposition == 1)
                        { item.SpaceName = t.OtherSpaceDecomposition; }
                    }
                        

                    outDict.Add(t.AssemblyGuid, item);

                    counter++;
                } });

            return outDict;
        }

    }

    //Classi utili per l'esportazione
    #region Classi esportazione

    public class AssemblyElement
    {
        /// <summary>
        /// Name stays empty until SetNameByType is called.
        /// </summary>
        public string Name { get; set; } = "";
        public string Guid { get; set; } = "";
        public string Type { get; set; } = "";
        public string NI_trac { get; set; } = "";
        public string SpaceName { get; set; } = "";

        /// <summary>
        /// Builds Name from Type and the running counter: an empty Type with counter 3 gives
        /// NOTDEFINED_3, and Type T with counter 2 gives T_2.
        /// </summary>
        public void SetNameByType(int counter)
        {
            if (this.Type == "")
            { this.Name = "NOTDEFINED_" + counter.ToString(); }
            else
            { this.Name = this.Type + "_" + counter.ToString(); }
        }
    }

    /// <summary>
    /// Base of every element kind. It holds the export flag, identifiers and space and assembly
    /// links that IFCManagerMgd reads and GetLVSpaces writes. String fields start empty, so the
    /// comparisons against "" in the manager hold for new elements.
    /// </summary>
    public class SingleElement
    {
        #region Sovrascrive quello in C++

        /// <summary>
        /// Assigned by subclass constructors; the public ElementType has no setter.
        /// </summary>
        protected IFCEXP_CDOBJ.Type _elementType;



        private string nomeInternoTrac = "";
        private int _objType;
        private bool isToExport;
        private string layer = "";
        private string longitudinalSpaceName = "";
        private string lateralVerticalSpaceName = "";
        private string otherSpaceDecomposition = "";
        private string assemblyGuid = "";
        private string assemblyType = "";

        public IFCEXP_CDOBJ.Type ElementType { get { return _elementType; } }
        /// <summary>
        /// Versione a strighe degli IfcID in IFCEXP_CDOBJ.h
        /// </summary>
        public string ElementTypeString
        {
            get
            {
                // Any type value not listed returns an empty string.
                switch (_elementType)
                {
                    case IFCEXP_CDOBJ.Type.SEWER:
                        return "SEWER";
                    case IFCEXP_CDOBJ.Type.SEWER_JUNC:
                        return "SEWER_JUNC";
                    case IFCEXP_CDOBJ.Type.SEWER_COND:
                        return "SEWER_COND";
                    case IFCEXP_CDOBJ.Type.CULVERT:
                        return "CULVERT";
                    case IFCEXP_CDOBJ.Type.OBJ3D:
                        return "OBJ3D";
                    case IFCEXP_CDOBJ.Type.POLYLINE:
                        return "POLYLINE";
                    case IFCEXP_CDOBJ.Type.POINT:
                        return "POINT";
                    case IFCEXP_CDOBJ.Type.ALIGNMENT:
                        return "ALIGNMENT";
                    default:
                        return "";
                }

            }
        }

        public bool IsToExport { get { return isToExport; } set { isToExport = value; } }
        /// <summary>
        /// _GET_CD_OBJECT_TYPE_ su CdBimObjects/CDEntityAccess.cpp
        /// Identifica la tipologia macroscopica di oggetto.
        /// </summary>
        public int ObjType { get { return _objType; } set { _objType = value; } }
        /// <summary>
        /// Nome interno della tratta nella quale è presente l'oggetto, utile per risalire all'entityPath dell'elemento da esportare.
        /// </summary>
        public string NomeInternoTrac { get { return nomeInternoTrac; } set { nomeInternoTrac = value; } }
        /// <summary>
        /// Layer dell'elemento.
        /// </summary>
        public string Layer { get { return layer; } set { layer = value; } }

        /// <summary>
        /// Written by GetLVSpaces, either as longitudinal|LT_n (plus an optional layer suffix) or
        /// as the bare longitudinal name, and read by GetAssemblies when decomposition exceeds 1.
        /// </summary>
        public string LateralVerticalSpaceName { get { return lateralVerticalSpaceName; } set { lateralVerticalSpaceName = value; } }

        /// <summary>
        /// Matched against the longitudinalSpace argument of GetLVSpaces to select elements; when
        /// it is empty, GetAssemblies falls back to OtherSpaceDecomposition.
        /// </summary>
        public string LongitudinalSpaceName { get { return longitudinalSpaceName; } set { longitudinalSpaceName = value; } }

        public string OtherSpaceDecomposition { get { return otherSpaceDecomposition; } set { otherSpaceDecomposition = value; } }

        /// <summary>
        /// Empty means no assembly, and GetAssemblies skips such elements.
        /// </summary>
        public string AssemblyGuid { get { return assemblyGuid; } set { assemblyGuid = value; } }

        public string AssemblyType { get { return assemblyType; } set { assemblyType = value; } }

        #endregion

    }

    /// <summary>
    /// 3D object element whose constructor fixes its type to OBJ3D and sets its layer.
    /// </summary>
    public class OBJ3D_Single_Element : SingleElement
    {
        #region

        private string _handle = "";
        private string _handled_TR = "";

        #endregion

        #region Costruttori

        public OBJ3D_Single_Element(string _layer)
        {
            this._elementType = IFCEXP_CDOBJ.Type.OBJ3D;
            this.Layer = _layer;
        }

        #endregion

        #region Proprietà

        public string Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public string Handled_TR
        {
            get { return _handled_TR; }
            set { _handled_TR = value; }
        }


        #endregion

    }

    /// <summary>
    /// Polyline element whose Is2D flag decides whether it counts under POLYLINE2D or POLYLINE3D.
    /// </summary>
    public class POLYLINE_Single_Element : SingleElement
    {
        #region

        private bool _is2D;
        private string _handle = "";

        #endregion

        #region Costruttori

        public POLYLINE_Single_Element(string layer)
        {
            this._elementType = IFCEXP_CDOBJ.Type.POLYLINE;
            this.Layer = layer;
        }

        #endregion

        #region Proprietà

        public string Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        /// <summary>
        /// Vero se è una polilinea nasce come 2D, falso altrimenti.
        /// </summary>
        public bool Is2D
        {
            get { return _is2D; }
            set { _is2D = value; }
        }


        #endregion

    }

    /// <summary>
    /// Point element whose constructor fixes its type to POINT and sets its layer.
    /// </summary>
    public class POINT_Single_Element : SingleElement
    {
        #region

        private bool _isCDPunto;
        private string _handle = "";

        #endregion

        #region Costruttori

        public POINT_Single_Element(string layer)
        {
            this._elementType = IFCEXP_CDOBJ.Type.POINT;
            this.Layer = layer;
        }

        #endregion

        #region Proprietà

        public string Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        /// <summary>
        /// Vero se l'oggetto è un CDPunto, falso se è un blocco generico.
        /// </summary>
        public bool IsCDPunto
        {
            get { return _isCDPunto; }
            set { _isCDPunto = value; }
        }


        #endregion

    }

    /// <summary>
    /// Sewer element whose type is supplied by the caller; NomeRete groups it in GetRetiSewer, and
    /// Layer stays empty unless set.
    /// </summary>
    public class SEWER_Single_Element : SingleElement
    {
        #region

        private IEntityIDMgd _entID;
        /// <summary>
        /// The names default to "-" rather than empty; the constructor overwrites the network name.
        /// </summary>
        private string _nomeRete = "-";
        private string _nomeJunc = "-";
        private string nomeRamo = "-";
        private string _handled_TR = "";

        #endregion

        #region Costruttori

        public SEWER_Single_Element(string _nomeRete, IFCEXP_CDOBJ.Type _elType)
        {
            this._nomeRete = _nomeRete;
            this._elementType = _elType;
        }

        #endregion

        #region Proprietà

        public string NomeRete
        {
            get { return _nomeRete; }
            set { _nomeRete = value; }
        }

        public IEntityIDMgd EntID
        {
            get { return _entID; }
            set { _entID = value; }
        }

        public string NomeJunc
        {
            get { return _nomeJunc; }
            set { _nomeJunc = value; }
        }

        public string NomeRamo
        {
            get { return nomeRamo; }
            set { nomeRamo = value; }
        }

        public string Handled_TR
        {
            get { return _handled_TR; }
            set { _handled_TR = value; }
        }


        #endregion

    }

    /// <summary>
    /// Culvert element built from a name; its type is fixed to CULVERT, and Layer stays empty
    /// unless set.
    /// </summary>
    public class CULVERT_Single_Element : SingleElement
    {
        #region

        private string _nome = "";
        private string _handle = "";
        private string _handled_TR = "";

        #endregion

        #region Costruttori

        public CULVERT_Single_Element(string _nome)
        {
            this._nome = _nome;
            this._elementType = IFCEXP_CDOBJ.Type.CULVERT;
        }
        #endregion

        #region Proprietà

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        public string Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public string Handled_TR
        {
            get { return _handled_TR; }
            set { _handled_TR = value; }
        }


        #endregion

    }

    /// <summary>
    /// Alignment element with a fixed ALIGNMENT type; name and handle are set afterwards.
    /// </summary>
    public class ALIGNMENT_Single_Element : SingleElement
    {
        #region
        
        private string _nome = "";
        private string _handle = "";

        #endregion

        #region Costruttori

        public ALIGNMENT_Single_Element()
        {
            this._elementType = IFCEXP_CDOBJ.Type.ALIGNMENT;
        }
        #endregion

        #region Proprietà

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        public string Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }


        #endregion

    }

    /// <summary>
    /// Network element whose type is supplied by the caller; NomeRete groups it in
    /// GetRetiTecnologiche.
    /// </summary>
    public class NET_Single_Element : SingleElement
    {
        #region

        public string NomeRete { get; set; } = "";
        public IEntityIDMgd EntID { get; set; }
        public string NomeNodo { get; set; } = "";
        public string NomeRamo { get; set; } = "";
        public string Handle { get; set; } = "";

        #endregion

        #region Costruttori

        public NET_Single_Element(string nomerete, IFCEXP_CDOBJ.Type elType)
        {
            this.NomeRete = nomerete;
            this._elementType = elType;
        }
        #endregion
    }

    /// <summary>
    /// One lateral or vertical space produced by GetLVSpaces. SpaceType and Description hold the
    /// secondary-space key, and Id is section|longitudinal|name with an optional layer suffix.
    /// </summary>
    public class LVSpace
    {
        public string SpaceType { get; set; } = "";
        public string Id { get; set; } = "";
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
    }

    /// <summary>
    /// Export options whose defaults come from field initializers; XmlSerializer reads and writes
    /// only the public properties.
    /// </summary>
    [Serializable]
    public class IfcSettings
    {
        #region Campi / Proprietà

        /// <summary>
        /// Static fields are not serialized; they serve as the IfcVer values, and IFC4 is the
        /// default.
        /// </summary>
        public static string IFC4 = "IFC4";
        public static string IFC4X3 = "IFC4X3";

        private int representationType;
        private bool isPolyPntSolid;
        private bool isModelTraslation;
        private bool alignment_offset;
        private int spaceDecomposition;
        private bool splitLV_ByLayer;
        public double PointThick { get { return pointThick; } set { pointThick = value; } }
        public double PolyThick { get { return polyThick; } set { polyThick = value; } }
        public int RepresentationType { get { return representationType; } set { representationType = value; } }
        public bool IsPolyPntSolid { get { return isPolyPntSolid; } set { isPolyPntSolid = value; } }
        public string GivenName { get { return givenName; } set { givenName = value; } }
        public string FamilyName { get { return familyName; } set { familyName = value; } }
        public string Organization { get { return organization; } set { organization = value; } }
        /// <summary>
        /// Excluded from XML, so a deserialized instance keeps the IFC4 default.
        /// </summary>
        [XmlIgnoreAttribute]
        public string IfcVer { get { return ifcVer; } set { ifcVer = value; } }
        public bool Alignment_offset { get { return alignment_offset; } set { alignment_offset = value; } }
        public bool IsModelTraslation { get { return isModelTraslation; } set { isModelTraslation = value; } }
        public Point3DMgd PntFrom { get { return pntFrom; } set { pntFrom = value; } }
        public Point3DMgd PntTo { get { return pntTo; } set { pntTo = value; } }
        public int SpaceDecomposition { get { return spaceDecomposition; } set { spaceDecomposition = value; } }
        public bool SplitLV_ByLayer { get { return splitLV_ByLayer; } set { splitLV_ByLayer = value; } }

        private double pointThick = 0.3;
        private double polyThick = 0.3;
        private string givenName = "";
        private string familyName = "";
        private string organization = "";
        private string ifcVer = IFC4;
        /// <summary>
        /// Both translation points start at the origin.
        /// </summary>
        private Point3DMgd pntFrom = new Point3DMgd(0, 0, 0);
        private Point3DMgd pntTo = new Point3DMgd(0, 0, 0);

        /// <summary>
        /// Labels for the RepresentationType values 0 to 3; a new dictionary is built on each call.
        /// </summary>
        public Dictionary<int, string> GetRepresentationStrings()
        {
            return new Dictionary<int, string>() {
                { 0, "Brep" },
                {1, "Tessellation" },
                {2, "Brep/Swept" },
                { 3, "Tesselation/Swept"}
            };
        }
        #endregion

    }
    #endregion

}
