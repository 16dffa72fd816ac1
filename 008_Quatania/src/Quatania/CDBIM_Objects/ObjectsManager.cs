/*
 * Loads, serves and saves BIM object definitions for two IFC schema versions, IFC4 and IFC4X3, and
 * builds longitudinal and secondary space data for alignments. Init must run first. It reads the
 * active schema version from xdata on an entity in the drawing, then parses the two pipe-separated
 * object files of the current scenario folder into the static versionObjects table, keyed by
 * version and then by integer object id. The lookup methods read that table through the shared
 * ifcVer field, and WriteObjectFile and RestoreObjectDataFiles write back to the scenario folder
 * chosen at the last load. CdSpacesManager turns an alignment's space group into a CDFacility and
 * reads and writes a tab-indented secondary-space file, and the remaining classes hold that data.
 */
using System;
using System.Collections.Generic;
using Quatania.CDTranslatorMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDBIM_Objects.Properties;
using Quatania.CADFactoryMgd;
using System.Drawing;
using Quatania.GenericDatoMgd;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Quatania.ProjectManager;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDEngineeringMix.Tracciato;
using BIM_REGAPPS_MGD;

namespace Quatania.CDBIM_Objects
{
    /// <summary>
    /// One object definition parsed from an object file: a display name, the IFC class, categories
    /// from the underscore-separated fourth field, and the enumeration types listed on the "*"
    /// lines that follow it.
    /// </summary>
    public class BimObj
    {
        public string Name { get; set; } = "";
        public List<string> Categories { get; set; } = new List<string>();
        public string IfcClass { get; set; } = "";
        public List<string> IfcEnumTypes = new List<string>();
    }
    /// <summary>
    /// All state here is static and shared by every caller. Init has to be called again to pick up
    /// another drawing's version or a changed scenario.
    /// </summary>
    public static class CdObjectsManager
    {

        /// <summary>
        /// Translator dictionary requested once from the factory when the class is first used.
        /// </summary>
        public static Quatania.CDTranslatorMgd.IDizionarioMgd Diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("cdbimobjects.dll");


        public static string IFC4 = "IFC4";
        public static string IFC4X3 = "IFC4X3";

        /// <summary>
        /// Current schema version used by the lookups. ReadIFCVersion sets it to IFC4 or IFC4X3,
        /// while WriteIFCVersion stores whatever string it is given.
        /// </summary>
        private static string ifcVer = IFC4;
        /// <summary>
        /// The outer key is IFC4 or IFC4X3, and the inner key is the object id from the first field
        /// of each file header line.
        /// </summary>
        private static Dictionary<string, Dictionary<int, BimObj>> versionObjects = new Dictionary<string, Dictionary<int, BimObj>>();
        /// <summary>
        /// Name list rebuilt in name order by each GetObjectsNames call; GetObjectName falls back
        /// to its entry with key 0.
        /// </summary>
        private static Dictionary<int, string> objectsNames = new Dictionary<int, string>();

        /// <summary>
        /// Entity holding the version xdata. When it is set, WriteIFCVersion updates that entity
        /// instead of drawing a new one.
        /// </summary>
        private static IEntityIDMgd ifcSettingId = null;

        /// <summary>
        /// Folder relative to the installation path, either "cdbim" or
        /// "cdbim\\Scenarios\\&lt;name&gt;", set by LoadObjectsData and reused by the write and
        /// restore methods.
        /// </summary>
        private static string scenarioFolder = "cdbim";
        /// <summary>
        /// ReadIFCVersion leaves ifcSettingId untouched when it finds no setting entity, so
        /// clearing it first makes a later WriteIFCVersion create a fresh entity rather than write
        /// to one remembered from an earlier call. Objects are reparsed only when reload is true or
        /// nothing is loaded yet.
        /// </summary>
        public static void Init(bool reload = false)
        {
            ifcSettingId = null;
            ReadIFCVersion();
            LoadObjectsData(reload);
        }
        /// <summary>
        /// An explicit IFC4 or IFC4X3 picks that table. Any other string, including the default
        /// empty one, falls back to the current version, and every value other than IFC4 is treated
        /// as IFC4X3.
        /// </summary>
        public static Dictionary<int, BimObj> GetObjects(string ver = "")
        {
            if (ver == IFC4 || ver == IFC4X3)
                return versionObjects[ver];

            if (ifcVer == IFC4)
                return versionObjects[IFC4];

            return versionObjects[IFC4X3];
        }
        /// <summary>
        /// Returns the shared objectsNames dictionary itself, cleared and refilled, so a reference
        /// kept from an earlier call changes as well. With no data loaded it comes back empty.
        /// </summary>
        public static Dictionary<int, string> GetObjectsNames()
        {
            objectsNames.Clear();
            Dictionary<int, BimObj> objects = null;

            if (versionObjects.Count == 0)
                return objectsNames;

            if (ifcVer == IFC4)
                objects = versionObjects[IFC4];
            else
                objects = versionObjects[IFC4X3];

            Dictionary<int, string> sorted = new Dictionary<int, string>();
            foreach (var o in objects)
            {
                sorted.Add(o.Key, o.Value.Name);
            }

            // OrderBy is stable and uses culture-aware string comparison. For example, "wall",
            // "Beam" and "Column" come out as Beam, Column, wall, and equal names keep their table
            // order.
            List<KeyValuePair<int, string>> sortedList = sorted.OrderBy(t => t.Value).ToList();
            sortedList.ForEach(t => objectsNames.Add(t.Key, t.Value));

            return objectsNames;
        }
        /// <summary>
        /// An unknown key returns the entry with key 0 from the list built by the last
        /// GetObjectsNames call, so that method must have run and produced such an entry.
        /// </summary>
        public static string GetObjectName(int key)
        {
            if (versionObjects[ifcVer].ContainsKey(key))
                return versionObjects[ifcVer][key].Name;

            return objectsNames[0];
        }
        public static string GetObjectIfcClass(int key)
        {
            if (versionObjects[ifcVer].ContainsKey(key))
                return versionObjects[ifcVer][key].IfcClass;

            return "";
        }
        /// <summary>
        /// Reverse lookup by exact, case-sensitive name. When no object matches, FirstOrDefault
        /// yields a default pair whose Key is 0, so 0 also means "not found". With duplicate names,
        /// the first one in table order wins.
        /// </summary>
        public static int GetObjectType(string name)
        {
            return versionObjects[ifcVer].FirstOrDefault((t) => t.Value.Name == name).Key;
        }
        /// <summary>
        /// Returns the object's own list rather than a copy. Changes made by the caller alter the
        /// loaded definition and are written out by a later WriteObjectFile.
        /// </summary>
        public static List<string> GetObjectEnumTypes(int key)
        {
            if (versionObjects[ifcVer].ContainsKey(key))
                return versionObjects[ifcVer][key].IfcEnumTypes;

            return new List<string>();
        }
        /// <summary>
        /// Parses both object files into new tables. The first line of the scenario file selects
        /// the folder: "Default" keeps "cdbim", and any other text names a subfolder of
        /// cdbim\\Scenarios.
        /// </summary>
        private static void LoadObjectsData(bool reload)
        {
            if (versionObjects.Count > 0 && !reload) return;

            // The table is replaced rather than cleared, so a reload that fails part way leaves a
            // new, partly filled table.
            versionObjects = new Dictionary<string, Dictionary<int, BimObj>>();

            scenarioFolder = "cdbim";
            // GetCDPath's result is joined to the file name directly, so it must already end with
            // a path separator.
            if (File.Exists(CDProjectManager.Utils().GetCDPath() + "cdbim\\CurrentScenario.set"))
            {
                StreamReader ssr = new StreamReader(CDProjectManager.Utils().GetCDPath() + "cdbim\\CurrentScenario.set");
                if (ssr != null)
                {
                    string s = ssr.ReadLine();
                    ssr.Close();

                    if (s != "Default")
                        scenarioFolder = "cdbim\\Scenarios\\" + s;
                }
            }

            StreamReader sr40 = null;
            StreamReader sr43 = null;
            try
            {
                string file40 = CDProjectManager.Utils().GetCDPath() + scenarioFolder + "\\cdifcobj40.set";
                string file43 = CDProjectManager.Utils().GetCDPath() + scenarioFolder + "\\cdifcobj43.set";

                // Both readers are opened before any parsing. If either file is missing, the load
                // stops before any table is added.
                sr40 = new StreamReader(file40);
                sr43 = new StreamReader(file43);

                if (sr40 != null && sr43 != null)
                {
                    StreamReader sr;
                    // Pass 0 reads the IFC4 file and pass 1 the IFC4X3 file; both files share one
                    // format.
                    for (int i = 0; i < 2; i++)
                    {

                        sr = null;
                        Dictionary<int, BimObj> objects = new Dictionary<int, BimObj>();
                        if (i == 0)
                            sr = sr40;
                        else
                            sr = sr43;

                        // An object is committed only when the next header line arrives or the
                        // file ends, because the "*" lines after a header still belong to it.
                        BimObj obj = null;
                        int key = -1;

                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] terms = line.Split(new string[] { "|" }, StringSplitOptions.None);

                            // A header needs at least three "|" fields: id, name and IFC class,
                            // with categories optional. For "12|Wall|IfcWall|A_B|" the split gives
                            // five terms: key 12, name Wall, class IfcWall, and categories A and
                            // B.
                            if (terms.Length >= 3)
                            {
                                if (obj != null)
                                    objects.Add(key, obj);

                                obj = new BimObj();
                                // A non-numeric id leaves key at 0, because TryParse writes 0 on
                                // failure.
                                int.TryParse(terms[0], out key);
                                obj.Name = terms[1];
                                obj.IfcClass = terms[2];
                                if (terms.Length >= 4)
                                {
                                    string cats = terms[3];
                                    // RemoveEmptyEntries drops trailing or doubled underscores, so
                                    // "A__B_" yields A and B, and an empty field yields no
                                    // category.
                                    string[] splittedCats = cats.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string c in splittedCats.ToList())
                                    {
                                        obj.Categories.Add(c);
                                    }
                                }
                            }
                            else
                            {
                                // Lines with fewer than three fields that do not start with "*"
                                // are ignored. Every "*" in the line is removed, not only the
                                // leading one.
                                if (line.StartsWith("*"))
                                {
                                    string t = line.Replace("*", "");
                                    obj.IfcEnumTypes.Add(t);
                                }
                            }
                        }
                        // Commits the last object, since no following header line has pushed it
                        // into the table.
                        objects.Add(key, obj);
                        if (i == 0)
                            versionObjects.Add(IFC4, objects);
                        else
                            versionObjects.Add(IFC4X3, objects);

                        sr.Close();
                    }
                }

            }
            catch
            {
                // Any I/O or parse error is swallowed here. Both readers are closed, and
                // versionObjects keeps whichever versions had already been added.
                if (sr40 != null)
                    sr40.Close();
                if (sr43 != null)
                    sr43.Close();
            }

            return;
        }
        /// <summary>
        /// Selects setting entities with the reserved-layer filter and reads the version from the
        /// second xdata item of the first match. On return, ifcVer is IFC4 or IFC4X3: no entity, no
        /// xdata or an unrecognised string all give IFC4X3.
        /// </summary>
        public static string ReadIFCVersion()
        {
            IEntityUtilsMgd e = CADFactory.GetEntityUtils();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(1001, BimRegApps.CD_BIM_IFC);
            filter.Add(5020, "LINE");
            filter.Add(8, "CD-RISERVATO");
            CADDatoArrayMgd ar = new CADDatoArrayMgd();
            e.SSGetEntity(ar, "X", null, null, filter, 10000);
            if (ar.GetCount() > 0)
            {
                // Remembering the entity lets WriteIFCVersion update this xdata instead of adding
                // a second setting entity.
                ifcSettingId = ar[0].GetEntityID();
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                ifcSettingId.GetXData(BimRegApps.CD_BIM_IFC, data);
                if (data.GetCount() > 0)
                {
                    ifcVer = data[1].GetStringa();
                    if (ifcVer != IFC4 && ifcVer != IFC4X3)
                        ifcVer = IFC4X3;
                }
                else
                    ifcVer = IFC4X3;
            }
            else
                ifcVer = IFC4X3;

            return ifcVer;
        }
        public static string GetIFCVersion()
        {
            return ifcVer;
        }
        /// <summary>
        /// Locks the document for the whole update and unlocks it at the end. AddLayer is called
        /// for the reserved layer on every write and the layer data is reapplied. The version is
        /// then either attached to a newly drawn entity or written into the existing entity's
        /// xdata.
        /// </summary>
        public static void WriteIFCVersion(string ver)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);

            // ifcVer changes at once. Both version tables are already in memory, so lookups switch
            // tables without a reload.
            ifcVer = ver;
            ITableUtilsMgd e = CADFactory.GetTableUtils();
            ILayerIDMgd ly = null;
            CADDatoArrayMgd layerDat = new CADDatoArrayMgd(); 
            layerDat.Add(10209, 1);
            layerDat.Add(10208, 1);
            e.AddLayer(out ly, "CD-RISERVATO", null, null);
            ly?.SetDato(layerDat);

            IEntityUtilsMgd ee = CADFactory.GetEntityUtils();
            CADDatoArrayMgd dat = new CADDatoArrayMgd();
            // The new entity is built from two points at (-10,-10,0) and (-10,-10,1) on the
            // reserved layer. Its xdata holds the BimRegApps.CD_BIM_IFC entry followed by the
            // version string, the layout ReadIFCVersion reads back at index 1.
            if (ifcSettingId == null)
            {
                dat.Add(10, new Point3DMgd(-10, -10, 0));
                dat.Add(11, new Point3DMgd(-10, -10, 1));
                dat.Add(8, "CD-RISERVATO");
                ee.DrawEntity(out ifcSettingId, 10020, dat, null);
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, BimRegApps.CD_BIM_IFC);
                data.Add(1000, ver);
                ifcSettingId.SetXData(data);
            }
            else
            {
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                ifcSettingId.GetXData(BimRegApps.CD_BIM_IFC, data);
                // Only the second item is replaced. Any other items are written back as read.
                if (data.GetCount() > 1)
                    data[1].Set(ver);
                ifcSettingId.SetXData(data);
            }

            CADFactory.GetGeneralUtils().LockCurDoc(false);

        }
        /// <summary>
        /// Icons are looked up by a resource name made of "_" plus the key, so key 12 reads "_12".
        /// The bitmap is copied into a new Bitmap before being returned.
        /// </summary>
        public static Image GetObjectIcon(int key)
        {
            System.Resources.ResourceManager res_man = Icons.ResourceManager;
            string imgName = "_" + key.ToString();
            Image img = new Bitmap((Bitmap)res_man.GetObject(imgName,
                System.Globalization.CultureInfo.CurrentCulture));
            return img;
        }
        /// <summary>
        /// Builds a new list on each call: the 21 shared classes for IFC4, those plus 12 more for
        /// IFC4X3, and an empty list for any other string.
        /// </summary>
        public static List<string> LoadIfcClasses(string ver)
        {
            List<string> classes = new List<string>();
            if (ver == IFC4 || ver == IFC4X3)
            {
                classes.Add("IfcGeographicElement");
                classes.Add("IfcDistributionChamberElement");
                classes.Add("IfcPipeSegment");
                classes.Add("IfcDuctSegment");
                classes.Add("IfcBuildingElementProxy");
                classes.Add("IfcWall");
                classes.Add("IfcFooting");
                classes.Add("IfcPile");
                classes.Add("IfcBeam");
                classes.Add("IfcSlab");
                classes.Add("IfcPlate");
                classes.Add("IfcColumn");
                classes.Add("IfcTendon");
                classes.Add("IfcTendonAnchor");
                classes.Add("IfcRailing");
                classes.Add("IfcCableSegment");
                classes.Add("IfcCableFitting");
                classes.Add("IfcCableCarrierSegment");
                classes.Add("IfcCableCarrierFitting");
                classes.Add("IfcPipeFitting");
                classes.Add("IfcCovering");
            }
            if (ver == IFC4X3)
            {
                classes.Add("IfcCourse");
                classes.Add("IfcEarthWorksCut");
                classes.Add("IfcEarthWorksFill");
                classes.Add("IfcImpactProtectionDevice");
                classes.Add("IfcKerb");
                classes.Add("IfcRail");
                classes.Add("IfcReinforcedSoil");
                classes.Add("IfcSignal");
                classes.Add("IfcSign");
                classes.Add("IfcSurfaceFeature");
                classes.Add("IfcTrackElement");
                classes.Add("IfcBuiltElement");
            }

            // Sort uses the default culture-aware comparer, so the IFC4X3-only classes end up
            // interleaved alphabetically with the shared ones.
            classes.Sort();

            return classes;
        }
        /// <summary>
        /// Writes one version's table in the format LoadObjectsData reads, overwriting the file for
        /// that version in the current scenario folder, and returns 1 once written.
        /// </summary>
        public static int WriteObjectFile(string ver)
        {
            string path = CDProjectManager.Utils().GetCDPath();
            Dictionary<int, BimObj> objs = new Dictionary<int, BimObj>();
            if (ver == IFC4)
            {
                path = path + scenarioFolder + "\\cdifcobj40.set";
                objs = versionObjects[IFC4];
            }
            else if (ver == IFC4X3)
            {
                path = path + scenarioFolder + "\\cdifcobj43.set";
                objs = versionObjects[IFC4X3];
            }

            StreamWriter sw = new StreamWriter(path);
            if (sw == null)
                return 0;

            foreach (int k in objs.Keys)
            {
                BimObj o = objs[k];
                // The line is built, trimmed, then closed. With categories A and B it grows to
                // "12|Wall|IfcWall|A_B_", the last character is cut to give "12|Wall|IfcWall|A_B",
                // and "|" is added back. With no categories, the trim removes the separator after
                // the class and the added "|" restores "12|Wall|IfcWall|", which reloads with no
                // categories.
                string line = k.ToString() + "|" + o.Name + "|" + o.IfcClass + "|";
                o.Categories.ForEach(t => line += (t + "_"));
                line = line.Substring(0, line.Length - 1);
                line += "|";
                sw.WriteLine(line);
                if (o.IfcEnumTypes.Count > 0)
                {
                    // Each enum type gets its own "*" line directly after the header, so the
                    // loader attaches it to this object.
                    o.IfcEnumTypes.ForEach(t => sw.WriteLine("*" + t));
                }

            }
            sw.Close();
            return 1;
        }

        /// <summary>
        /// Overwrites the scenario's file for one version with the copy under cdbim\\ifcobjdefault.
        /// Any copy error gives 0; otherwise the result is 1, including for an unknown version
        /// where nothing is copied. The loaded tables are not reread here, so Init(true) is needed
        /// for the restored data to take effect.
        /// </summary>
        public static int RestoreObjectDataFiles(string ver)
        {
            string curPath = CDProjectManager.Utils().GetCDPath();
            string from40 = curPath + "cdbim\\ifcobjdefault\\cdifcobj40.set";
            string from43 = curPath + "cdbim\\ifcobjdefault\\cdifcobj43.set";
            string to40 = curPath + scenarioFolder + "\\cdifcobj40.set";
            string to43 = curPath + scenarioFolder + "\\cdifcobj43.set";

            try
            {
                if (ver == IFC4)
                {
                    File.Copy(from40, to40, true);
                }
                else if (ver == IFC4X3)
                {
                    File.Copy(from43, to43, true);
                }
            }
            catch { return 0; }

            return 1;
        }
    }

    public static class CdSpacesManager
    {
        /// <summary>
        /// Builds a facility from an alignment: four data items give its names and its start and
        /// end progressives, and the space group gives the longitudinal spaces. A null alignment
        /// yields a default facility with empty names, zero progressives and no spaces.
        /// </summary>
        public static CDFacility GetFacilityFromAlignment(ITracciato tr)
        {
            if (tr == null)
                return new CDFacility();

            CDFacility facility = new CDFacility();

            DatoMgd nomeTrac = new DatoMgd(22400);
            DatoMgd nomeInternoTrac = new DatoMgd(22403);
            DatoMgd proiI = new DatoMgd(22153);
            DatoMgd proiF = new DatoMgd(22154);

            tr.getDato(nomeTrac);
            tr.getDato(nomeInternoTrac);
            tr.getDato(proiI);
            tr.getDato(proiF);

            facility.NomeTrac = nomeTrac.stringa;
            facility.NomeInternoTrac = nomeInternoTrac.stringa;

            facility.ProgI = proiI.reale;
            facility.ProgF = proiF.reale;

            facility.TipoTrac = tr.getTipoTracciato();

            // Iterates a copy of the alignment's space group, obtained through getCopia.
            IGroup gr = tr.getGroup((int)SubGroupsTrac.SpaceGr).getCopia() as IGroup;

            // isEmpty returns an int, and 0 means the group has members.
            if (gr != null && gr.isEmpty() == 0)
            {
                List<CDLongitudinalSpace> spaces = new List<CDLongitudinalSpace>();
                foreach (IGroupMember gm in gr)
                {
                    DatoMgd progI = new DatoMgd();
                    DatoMgd progF = new DatoMgd();
                    DatoMgd name = new DatoMgd();
                    DatoMgd spaceType = new DatoMgd();
                    DatoMgd spaceInterfereRelating = new DatoMgd();
                    DatoMgd interferenceType = new DatoMgd();

                    // Each member marks where a space starts and the next member where it ends.
                    // Members at 0, 100 and 250 give spaces 0–100 and 100–250. The last member
                    // only closes the previous space, and its own name and type are not read.
                    gm.getDato((int)GroupMemberData.ProgIndex, progI);
                    if (gm.getNext() != null)
                    {
                        gm.getNext().getDato((int)GroupMemberData.ProgIndex, progF);
                        gm.getDato((int)GroupMemberData.Nominativo, name);
                        gm.getDato((int)GroupMemberData.SpaceType, spaceType);
                        gm.getDato((int)GroupMemberData.SpaceInterfereRelating, spaceInterfereRelating);
                        gm.getDato((int)GroupMemberData.InterferenceType, interferenceType);

                        CDLongitudinalSpace space = new CDLongitudinalSpace();
                        space.Name = name.stringa;
                        space.ProgI = progI.reale;
                        space.ProgF = progF.reale;
                        space.Spacetype = spaceType.stringa;
                        space.SpaceInterfereRelating = spaceInterfereRelating.stringa;
                        space.InterferenceType = interferenceType.stringa;

                        spaces.Add(space);
                    }
                }
                // When no member has a next one, as with a single-member group, the facility keeps
                // its default empty list.
                if (spaces.Count == 0)
                    return facility;

                List<CDLongitudinalSpace> longitudinalSpaces = new List<CDLongitudinalSpace>();
                foreach (CDLongitudinalSpace ls in spaces)
                {
                    // Spaces with both an empty name and an empty type are dropped. The remaining
                    // spaces keep their own ranges, so gaps can appear between them.
                    if (ls.Name != "" || ls.Spacetype != "")
                        longitudinalSpaces.Add(ls);
                }

                facility.LongitudinalSpaces = longitudinalSpaces;

            }


            return facility;
        }

        /// <summary>
        /// Parses cdbim\\SecondarySpaces.set after stripping every tab from each line. LATERAL or
        /// VERTICAL sets the section and ROAD or RAIL the subsection. Any other line is an entry
        /// name, followed by a line of "|"-separated integer object ids and a line of "|"-separated
        /// layers. A missing file gives an empty result, while a bad id or a missing follow-up line
        /// makes the method return null.
        /// </summary>
        public static CDSecondarySpaces ReadSecondarySpaces()
        {
            CDSecondarySpaces ss = new CDSecondarySpaces();

            // type and subtype persist across lines, so a ROAD or RAIL line applies to every later
            // entry until the next one, even after a new section header.
            string type = "";
            string subtype = "";
            bool data = false;
            string[] delimArr = new string[] { "|" };

            string path = CDProjectManager.Utils().GetCDPath() + "cdbim\\SecondarySpaces.set";

            if (!File.Exists(path))
                return ss;

            System.IO.StreamReader sr = new System.IO.StreamReader(path);
            if (sr != null)
            {
                string line = "";
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine().Replace("\t", "");
                    switch (line)
                    {
                        case "LATERAL":
                            type = "LATERAL";
                            data = false;
                            break;
                        case "VERTICAL":
                            type = "VERTICAL";
                            data = false;
                            break;
                        case "ROAD":
                            subtype = "ROAD";
                            data = false;
                            break;
                        case "RAIL":
                            subtype = "RAIL";
                            data = false;
                            break;
                        default:
                            data = true;
                            break;
                    }

                    if (data)
                    {
                        string nominative = line;
                        CDSecondaryElement el = new CDSecondaryElement();

                        try
                        {
                            //obj ids
                            line = sr.ReadLine().Replace("\t", "");
                            List<string> termList = line.Split(delimArr, StringSplitOptions.RemoveEmptyEntries).ToList();
                            termList.ForEach(t => el.ObjIds.Add(Convert.ToInt32(t)));

                            //layers
                            line = sr.ReadLine().Replace("\t", "");
                            termList = line.Split(delimArr, StringSplitOptions.RemoveEmptyEntries).ToList();
                            termList.ForEach(t => el.Layers.Add(t));

                            // Entries read before any LATERAL or VERTICAL line, or before any ROAD
                            // or RAIL line, are consumed but not stored. A repeated name in the
                            // same subsection replaces the earlier entry.
                            if (type == "LATERAL")
                            {
                                if (subtype == "ROAD")
                                    ss.Laterals.RoadSpaces[nominative] = el;
                                else if (subtype == "RAIL")
                                    ss.Laterals.RailSpaces[nominative] = el;
                            }
                            else if (type == "VERTICAL")
                            {
                                if (subtype == "ROAD")
                                    ss.Verticals.RoadSpaces[nominative] = el;
                                else if (subtype == "RAIL")
                                    ss.Verticals.RailSpaces[nominative] = el;

                            }
                        }
                        catch
                        {
                            return null;
                        }
                    }

                }

                sr.Close();
            }

            return ss;
        }
        /// <summary>
        /// Writes the layout ReadSecondarySpaces parses: section and subsection headers, then three
        /// lines for each entry with its name, formatted ids and formatted layers. The indentation
        /// tabs carry no meaning, since the reader strips them. Null input returns 0 without
        /// touching the file; otherwise the file is overwritten and 1 is returned.
        /// </summary>
        public static int WriteSecondarySpaces(CDSecondarySpaces ss)
        {
            if (ss == null)
                return 0;

            StreamWriter sw = new StreamWriter(CDProjectManager.Utils().GetCDPath() + "cdbim\\SecondarySpaces.set");
            if (sw == null)
                return 0;

            sw.WriteLine("LATERAL");
            sw.WriteLine("\tROAD");
            foreach (var rsl in ss.Laterals.RoadSpaces)
            {
                sw.WriteLine("\t\t" + rsl.Key);
                sw.WriteLine("\t\t\t" + rsl.Value.GetFormattedObjIds());
                sw.WriteLine("\t\t\t" + rsl.Value.GetFormattedLayers());
            }
            sw.WriteLine("\tRAIL");
            foreach (var rsl in ss.Laterals.RailSpaces)
            {
                sw.WriteLine("\t\t" + rsl.Key);
                sw.WriteLine("\t\t\t" + rsl.Value.GetFormattedObjIds());
                sw.WriteLine("\t\t\t" + rsl.Value.GetFormattedLayers());
            }
            sw.WriteLine("VERTICAL");
            sw.WriteLine("\tROAD");
            foreach (var rsv in ss.Verticals.RoadSpaces)
            {
                sw.WriteLine("\t\t" + rsv.Key);
                sw.WriteLine("\t\t\t" + rsv.Value.GetFormattedObjIds());
                sw.WriteLine("\t\t\t" + rsv.Value.GetFormattedLayers());
            }
            sw.WriteLine("\tRAIL");
            foreach (var rsv in ss.Verticals.RailSpaces)
            {
                sw.WriteLine("\t\t" + rsv.Key);
                sw.WriteLine("\t\t\t" + rsv.Value.GetFormattedObjIds());
                sw.WriteLine("\t\t\t" + rsv.Value.GetFormattedLayers());
            }

            sw.Close();
            return 1;
        }
    }


    /// <summary>
    /// Data for one alignment as built by GetFacilityFromAlignment. The space list starts empty
    /// rather than null.
    /// </summary>
    public class CDFacility
    {
        private string nomeTrac = "";
        private string nomeInternoTrac = "";
        private double progI = 0;
        private double progF = 0;
        /// <summary>
        /// The alignment type defaults to TracType.LEV until a value is assigned.
        /// </summary>
        private int tipoTrac = (int)TracType.LEV;
        private List<CDLongitudinalSpace> longituinalSpaces = new List<CDLongitudinalSpace>();

        public string NomeTrac
        {
            get
            {
                return nomeTrac;
            }

            set
            {
                nomeTrac = value;
            }
        }

        public string NomeInternoTrac
        {
            get
            {
                return nomeInternoTrac;
            }

            set
            {
                nomeInternoTrac = value;
            }
        }

        public List<CDLongitudinalSpace> LongitudinalSpaces
        {
            get
            {
                return longituinalSpaces;
            }

            set
            {
                longituinalSpaces = value;
            }
        }

        public double ProgI
        {
            get
            {
                return progI;
            }

            set
            {
                progI = value;
            }
        }

        public double ProgF
        {
            get
            {
                return progF;
            }

            set
            {
                progF = value;
            }
        }

        public int TipoTrac
        {
            get
            {
                return tipoTrac;
            }
            set
            {
                tipoTrac = value;
            }
        }
    }

    /// <summary>
    /// Secondary spaces split by direction, each holding road and rail dictionaries keyed by entry
    /// name, as filled by ReadSecondarySpaces.
    /// </summary>
    public class CDSecondarySpaces
    {
        private CDLateralSpaces laterals = new CDLateralSpaces();
        private CDVerticalSpaces verticals = new CDVerticalSpaces();

        public CDLateralSpaces Laterals
        {
            get
            {
                return laterals;
            }

            set
            {
                laterals = value;
            }
        }

        public CDVerticalSpaces Verticals
        {
            get
            {
                return verticals;
            }

            set
            {
                verticals = value;
            }
        }
    }

    /// <summary>
    /// One space along an alignment between two progressives, plus static tables of road and rail
    /// space type codes with Italian labels and descriptions.
    /// </summary>
    public class CDLongitudinalSpace
    {
        private const string globalType = "LONGITUDINAL";
        private string name = "";
        private double progI = 0;
        private double progF = 0;
        private string spacetype = "";
        private string spaceInterfereRelating = "";
        private string interferenceType = "";

        public double ProgI
        {
            get
            {
                return progI;
            }

            set
            {
                progI = value;
            }
        }

        public double ProgF
        {
            get
            {
                return progF;
            }

            set
            {
                progF = value;
            }
        }

        public string Spacetype
        {
            get
            {
                return spacetype;
            }

            set
            {
                spacetype = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string SpaceInterfereRelating
        {
            get
            {
                return spaceInterfereRelating;
            }

            set
            {
                spaceInterfereRelating = value;
            }
        }

        public string InterferenceType
        {
            get
            {
                return interferenceType;
            }

            set
            {
                interferenceType = value;
            }
        }

        public static string GlobalType
        {
            get
            {
                return globalType;
            }
        }

        /// <summary>
        /// The three road arrays are parallel by index with ten entries each, so index 0 pairs
        /// ROADSEGMENT with the first label and the first description.
        /// </summary>
        static string[] roadSpaceTypes = new string[]
        { "ROADSEGMENT","ROUNDABOUT","INTERSECTION","BICYCLECROSSING","PEDESTRIAN_CROSSING",
            "RAILWAYCROSSING","TOLLPLAZA","JUNCTION","SEGMENT","TERMINAL"};
        static string[] itaRoadSpaceTypes = new string[]
        {
            "TRATTO STRADALE","INTERSEZIONE A ROTATORIA","INTERSEZIONE A RASO","ATTRAVERSAMENTO CICLABILE",
            "ATTRAVERSAMENTO PEDONALE","PASSAGGIO A LIVELLO","CASELLO/BARRIERA A PEDAGGIO",
            "NODO","SEGMENTO","TERMINALE"
        };
        static string[] itaRoadSpaceDesc = new string[]
        {
            "Segmento longitudinale di una strada con caratteristiche uniformi o di transizione",
            "Intersezione a raso flussi di traffico diretti in una direzione attorno ad un elemento centrale",
            "Connessione tra due o più strade, a raso o delivellata",
            "Attraversamento di una carreggiata stradale a raso destinato all'uso di velocipedi",
            "Attraversamento di una carreggiata stradale a raso destinato all'uso dei pedoni",
            "Intersezione a raso tra strada e ferrovia",
            "Parte della sede stradale destinata alla collocazione di barriere di esazione pedaggio, ove richiesto",
            "Parte longitudinale generica che fornisce una giunzione a livello tra due o più segmenti di strutture longitudinali solitamente dello stesso tipo",
            "Parte longitudinale generica che comprende una porzione lineare di struttura con caratteristiche uniformi o una transizione tra segmenti con caratteristiche uniformi",
            "Parte longitudinale che rappresenta un segmento terminale di una struttura longitudinale come l'estremità di un molo, di una sezione stradale o ferroviaria"
        };

        /// <summary>
        /// Holds five rail codes, while the rail label and description arrays below hold eight
        /// entries each.
        /// </summary>
        static string[] railSpaceTypes = new string[]
        {
            "PLAINTRACK","TURNOUTTRACK","DILATATIONTRACK","TRACKPART","LEVELCROSSING"
        };
        static string[] itaRailSpaceTypes = new string[]
        {
            "ARMAMENTO-SEMPLICE","ARMAMENTO-SCAMBIO","ARMAMENTO-DILATAZIONE","ARMAMENTO-ALTRO",
            "ATTRAVERSAMENTO A LIVELLO","JUNCTION",
            "SEGMENT","TERMINAL"
        };
        static string[] itaRailSpaceDesc = new string[]
        {
            "Parte longitudinale di armamento semplice",
            "Parte longitudinale di armamento relativa ad una zona di scambio",
            "Parte longitudinale di armamento relativa ad una zona di dilatione",
            "Parte longitudinale di armamento generica",
            "Parte longitudinale di attraversamento a livello",
            "Parte longitudinale generica che fornisce una giunzione a livello tra due o più segmenti di strutture longitudinali solitamente dello stesso tipo",
            "Parte longitudinale generica che comprende una porzione lineare di struttura con caratteristiche uniformi o una transizione tra segmenti con caratteristiche uniformi",
            "Parte longitudinale che rappresenta un segmento terminale di una struttura longitudinale come l'estremità di un molo, di una sezione stradale o ferroviaria"
        };

        /// <summary>
        /// ToList returns a new list, so callers can change it without touching the static array.
        /// </summary>
        public static List<string> GetRoadSpaceTypes()
        {
            return roadSpaceTypes.ToList();
        }
        public static List<string> GetRailSpaceTypes()
        {
            return railSpaceTypes.ToList();
        }
        /// <summary>
        /// The index must fall within the label array; out-of-range values, negative ones included,
        /// give two empty strings. For example, index 1 returns the second label with the second
        /// description.
        /// </summary>
        public static Tuple<string, string> GetItaRoadSpaceType(int index)
        {
            string type = "";
            string desc = "";
            if (index >= 0 && index < itaRoadSpaceTypes.Length)
            {
                type = itaRoadSpaceTypes[index];
                desc = itaRoadSpaceDesc[index];
            }
            return new Tuple<string, string>(type, desc);
        }
        /// <summary>
        /// Bounded by the eight-entry label array, so indexes 5 to 7 return entries that have no
        /// counterpart in GetRailSpaceTypes.
        /// </summary>
        public static Tuple<string, string> GetItaRailSpaceType(int index)
        {
            string type = "";
            string desc = "";
            if (index >= 0 && index < itaRailSpaceTypes.Length)
            {
                type = itaRailSpaceTypes[index];
                desc = itaRailSpaceDesc[index];
            }
            return new Tuple<string, string>(type, desc);
        }
    }

}
