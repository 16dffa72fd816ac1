/*
 * Lets the user edit IFC property sets and quantity sets, either for one picked 3D object or, in
 * manage mode, for the set definitions alone, and stores the result in the entities' extended
 * data. Definitions are JSON files under the scenario folder, grouped per IFC class in two
 * dictionaries that LoadPQsets fills and LoadEntityData overlays with the picked entity's stored
 * values. After the dialog, SaveEntityData writes pset and qset records, SavePQset stores custom
 * sets, and UpdateAllEntitiesData carries renames and deletions to every tagged entity. Run drives
 * this order and sets the folders and entity the other methods rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Quatania.CDTranslatorMgd;
using BIM_REGAPPS_MGD;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using System.Runtime.InteropServices;
using Quatania.CDBIM_Objects;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace Quatania.CDBIM_PQ_Set
{
    /// <summary>
    /// One instance serves one run of a command. Run fills its dictionaries, paths and entity, and
    /// the dialog and the save methods then read them, so each new selection starts with a fresh
    /// instance.
    /// </summary>
    public class PQ_Manager
    {
        /// <summary>
        /// Keyed by IFC class name. Each list holds the sets from that class's files, base and
        /// custom together, plus any sets that LoadEntityData found only on the entity and appended
        /// as custom.
        /// </summary>
        private Dictionary<string, List<PropertySet>> psets = new Dictionary<string, List<PropertySet>>();
        /// <summary>
        /// Quantity counterpart of psets, keyed and filled the same way.
        /// </summary>
        private Dictionary<string, List<QuantitySet>> qsets = new Dictionary<string, List<QuantitySet>>();
        /// <summary>
        /// Set by Run to the scenario folder plus \PropertySet. LoadPQsets and SavePQset read and
        /// write files here, so they must be called after Run has set it.
        /// </summary>
        private string pathPset = "";
        private string pathQset = "";
        /// <summary>
        /// Marker written over the name of a set that is no longer defined. The rebuild pass in
        /// UpdateAllEntitiesData drops every record of a set that carries it.
        /// </summary>
        private string ERASED = "|EREASED|";
        /// <summary>
        /// Marker written over a field name whose type changed. The rebuild drops that field's
        /// slots with it.
        /// </summary>
        private string ERASED_FIELD = "ERASED_FIELD";
        /// <summary>
        /// Object type code read from slot 1 of the entity's CD_BIM data, or 0 in manage mode.
        /// SaveEntityData picks the sets by this code even when it writes to other entities.
        /// </summary>
        private int objType;
        private IDizionarioMgd diz;
        /// <summary>
        /// Entity picked in Run. It stays null in manage mode, which LoadEntityData treats as
        /// success and SaveEntityData as nothing to write.
        /// </summary>
        private IEntityIDMgd entId;
        /// <summary>
        /// Folder passed to Run. GetScenarioName derives a display name from its last segment.
        /// </summary>
        private string folderScenario = "";
        /// <summary>
        /// IFC version from CdObjectsManager. Under IFC4X3, LoadPQsets reads only __Custom files.
        /// </summary>
        private string ifcver = "";
        /// <summary>
        /// For a picked object, Run fills the length from slot 2 of its CD_BIM data, and the area
        /// and volume from the modeling utilities. Beyond the properties, this class does not read
        /// them again.
        /// </summary>
        private double lung;
        private double area;
        private double volume;
        private bool onlyManage;
        private IModelingUtilsMgd imu;
        private IEntityUtilsMgd ieu;
        /// <summary>
        /// Shared by all instances and filled once per process by the first Run, sorted by
        /// Priority. GetPropertyType and GetPropertyTypeDesc read it, and their LINQ lookups throw
        /// if it is still null.
        /// </summary>
        public static List<PropertyInfo> PropertyInfos { get; set; } = null;
        /// <summary>
        /// Placeholder stored as the value of Q_CD_LENGTH, Q_CD_AREA and Q_CD_VOLUME quantities
        /// instead of a number. Quantities read back from such entities therefore arrive as -9999.
        /// </summary>
        public static double CDQ = -9999;


        #region DLLIMPORT
        /// <summary>
        /// Returns how many property type entries the native library offers. Run then queries
        /// indexes 0 to count-1.
        /// </summary>
        [DllImport("cdifc.dll", EntryPoint = "GetPropertyInfoSize", CharSet = CharSet.Unicode)]
        public static extern int unmgdGetPropertyInfoSize();

        /// <summary>
        /// Fills the type code, name and priority of the entry at index. The name is written into a
        /// caller-supplied buffer, which Run sizes to 256 characters.
        /// </summary>
        [DllImport("cdifc.dll", EntryPoint = "GetPropertyInfo", CharSet = CharSet.Unicode)]
        public static extern int unmgdGetPropertyInfo(int index, ref int type, [In][Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder name, ref int priority);
        #endregion

        #region PROPERTIES
        public int ObjType
        {
            get => objType;
            set => objType = value;
        }
        public Dictionary<string, List<PropertySet>> Psets
        {
            get => psets;
            set => psets = value;
        }
        public Dictionary<string, List<QuantitySet>> Qsets
        {
            get => qsets;
            set => qsets = value;
        }
        /// <summary>
        /// True in manage mode. After the dialog, Run then saves every class's custom sets and
        /// updates all entities, instead of writing to one entity.
        /// </summary>
        public bool OnlyManage
        {
            get => onlyManage;
            set => onlyManage = value;
        }
        public double Lung
        {
            get => lung;
            set => lung = value;
        }

        public double Area
        {
            get => area;
            set => area = value;
        }

        public double Volume
        {
            get => volume;
            set => volume = value;
        }

        #endregion

        #region METHODS
        /// <summary>
        /// Entry point for both commands. CDBIMPQSET asks for one object and edits its data, while
        /// CDBIMPQMAN skips selection and edits definitions only. Any check that fails before the
        /// dialog shows a message or prompt and returns without writing anything.
        /// </summary>
        public void Run(string pathpq, string command)
        {
            // Without the message dictionary no text can be shown, so the command ends silently.
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdbimpqset.dll") as IDizionarioMgd;
            if (diz == null) return;

            //extract PropertyInfos from the native library
            if (PropertyInfos == null)
            {
                // Loaded only once. Sorting by Priority means that if a type name occurs twice,
                // the FirstOrDefault lookups by name get the entry with the lowest priority value.
                PropertyInfos = new List<PropertyInfo>();
                var pic = unmgdGetPropertyInfoSize();
                for(int p=0; p<pic; p++)
                {
                    int ptp = 0;
                    // Each index gets a new buffer, so a short name cannot keep trailing
                    // characters from a longer name read before it.
                    StringBuilder ptn = new StringBuilder(256);
                    int ppr = 0;
                    unmgdGetPropertyInfo(p, ref ptp, ptn, ref ppr);
                    PropertyInfo pi = new PropertyInfo(ptp,ptn.ToString(),ppr);
                    PropertyInfos.Add(pi);
                }
                PropertyInfos = PropertyInfos.OrderBy(t => t.Priority).ToList();
            }

            // Initialises the object catalogue before GetIFCVersion and GetObjectIfcClass are used
            // below.
            CdObjectsManager.Init(false);
            ifcver = CdObjectsManager.GetIFCVersion();
            folderScenario = pathpq;

            ieu = CADFactory.GetEntityUtils();
            var igu = CADFactory.GetGeneralUtils();
            imu = CADFactory.GetModelingUtils();
            entId = null;
            Point3DMgd pt = new Point3DMgd();
            int rt = 0;
            // Only CDBIMPQSET asks for a pick. Any other command leaves rt at 0, which the branch
            // below accepts only for CDBIMPQMAN. An unknown command, or a pick that returns 0 or
            // less under CDBIMPQSET, ends the run.
            if (command == "CDBIMPQSET")
            {
                rt = ieu.SelEntity(diz.TrMsg("\nSelezionare un oggetto 3D..."), out entId, out pt);
            } else
            {
                rt = 0;
            }

            if (rt > 0)
            {
                CADDatoArrayMgd xdar = new CADDatoArrayMgd();
                rt = entId.GetXData(BimRegApps.CD_BIM, xdar);
                // The CD_BIM data must hold at least the application name, the object type and the
                // length. An entity with fewer than 3 items is rejected with a prompt.
                if (xdar.GetCount() < 3)
                {
                    igu.Prompt(diz.TrMsg("\nOggetto non valido!"));
                    return;
                }
                // Type code 0 marks an object whose type is not set yet, so no IFC class and no
                // sets can be chosen for it.
                if (xdar[1].GetIntero() == 0)
                {
                    MessageBox.Show(null, diz.TrMsg("Oggetto 3D non definito.\nDefinire prima l'oggetto!"), "CIVIL Design");
                    return;
                }
                ObjType = xdar[1].GetIntero();
                Lung = xdar[2].GetDouble();
                // area and volume are passed by ref, so the backing fields behind Area and Volume
                // receive the results directly.
                imu.GetQuantities(entId, ref area, ref volume);
            } else if (rt == 0 && command== "CDBIMPQMAN")
            {
                // Manage mode works on definitions only: there is no entity, and the object type
                // is 0.
                ObjType = 0;
                OnlyManage = true;
            } else
            {
                return;
            }

            // Both subfolders must exist before anything is loaded. A missing one ends the run
            // with a message.
            pathPset = pathpq + @"\PropertySet";
            pathQset = pathpq + @"\QuantitySet";
            if(!Directory.Exists(pathPset))
            {
                MessageBox.Show(null, diz.TrMsg("Cartella delle Property Set non trovata!"), "CIVIL Design");
                return;
            }
            if (!Directory.Exists(pathQset))
            {
                MessageBox.Show(null, diz.TrMsg("Cartella delle Quantity Set non trovata!"), "CIVIL Design");
                return;
            }
            // Only the current class's files are loaded. LoadEntityData then adds the entity's
            // stored values, and any sets found only on the entity, to that class's lists.
            string currIfcClass = CdObjectsManager.GetObjectIfcClass(ObjType);
            rt = LoadPQsets(currIfcClass);
            if (rt == 0)
            {
                return;
            }

            rt = LoadEntityData(currIfcClass);
            if(rt==0)
            {
                return;
            }

            // LoadEntityData returns 1 plus one for each set found only on the entity. For
            // example, an entity carrying one unknown pset and one unknown qset gives 3.
            int totPsets = rt; 

            FormPQSet fpq = new FormPQSet(this, diz, command, ifcver);
            // Files and entities are written only when the dialog closes with OK. Any other result
            // leaves them untouched and ends the command.
            if(fpq.ShowDialog() == DialogResult.OK)
            {
                if(!onlyManage)
                {
                    // Custom files are rewritten here only when totPsets shows that the entity
                    // brought sets missing from the definitions. LoadEntityData appended those as
                    // custom sets, and SavePQset now stores them.
                    if (totPsets > 1)
                    {
                        SavePQset(CdObjectsManager.GetObjectIfcClass(ObjType));
                    }                
                    // The picked entity's pset and qset data are replaced in full with the edited
                    // values.
                    SaveEntityData(null,false);
                    // Extending to other entities is offered only when the dialog asks for it and
                    // no new selection is pending.
                    if (fpq.IsMultiEntity() && !fpq.IsRequestSelEnt())
                    {
                        CADDatoArrayMgd ssar = new CADDatoArrayMgd();
                        CADDatoArrayMgd cdta = new CADDatoArrayMgd();
                        // Selection filter on the CD_BIM application name, so only entities with
                        // that data are returned. Slot 1 of that data is then read as their object
                        // type.
                        cdta.Add(1001, BimRegApps.CD_BIM);
                        string objectName = "\"" + CdObjectsManager.GetObjectName(ObjType) + "\"";
                        string onlyObjType = "";
                        // An empty answer counts as S. The letters are compared with their
                        // translated forms, so the accepted keys follow the active language.
                        rt = igu.GetString(0, diz.TrMsg("\nEstendere i dati (S)olo agli oggetti ") + objectName + diz.TrMsg(" o a (T)utti gli oggetti?<S, T>(S):"), out onlyObjType);
                        if (rt < 0) return;

                        igu.Prompt(diz.TrMsg("\nSelezionare oggetti..."));
                        // At most 10000 entities are taken from the selection.
                        rt = ieu.SSGetEntity(ssar, null, null, null, cdta, 10000);
                        if (rt > 0)
                        {
                            foreach (CADDatoArrayMgd.CADDato cda in ssar)
                            {
                                IEntityIDMgd ic_ent = cda.GetEntityID();
                                CADDatoArrayMgd XDar = new CADDatoArrayMgd();
                                ic_ent.GetXData(BimRegApps.CD_BIM, XDar);
                                int ic_objtype = XDar[1].GetIntero();
                                // S or empty: only entities with the picked object's type, other
                                // than the picked entity itself, receive the extended values.
                                if (onlyObjType.ToLower() == diz.TrMsg("s") || onlyObjType == "")
                                {
                                    if (ic_objtype == ObjType && ic_ent != entId)
                                    {
                                        SaveEntityData(ic_ent,false);
                                    }
                                } else if (onlyObjType.ToLower() == diz.TrMsg("t"))
                                {
                                    // T: entities of the same type get every extended value, and
                                    // entities of other types only the values from custom sets. In
                                    // both cases SaveEntityData uses this instance's ObjType, so
                                    // the sets applied are those of the picked object's class.
                                    if (ic_objtype == ObjType && ic_ent != entId)
                                    {
                                        SaveEntityData(ic_ent, false);
                                    } else
                                    {
                                        SaveEntityData(ic_ent, true);
                                    }
                                } else
                                {
                                    // Any other answer prompts once per selected entity and writes
                                    // nothing.
                                    igu.Prompt(diz.TrMsg("\nOpzione non valida. Comando interrotto!"));
                                }
                            }

                        }

                    }
                } else
                {
                    //aggiorna tutte le possibile classi nel pset
                    var classes = Enum.GetValues(typeof(BIM_OBJ.Type));
                    // Each enum value is mapped to its IFC class, and that class's custom sets are
                    // written. A class missing from either dictionary leaves the matching file as
                    // it is.
                    foreach (BIM_OBJ.Type clas in classes)
                    {
                        string cur = CdObjectsManager.GetObjectIfcClass((int)clas);
                        SavePQset(cur);
                    }

                    //si cerca in tutto il disegno
                    UpdateAllEntitiesData();

                }
                // A request for a new pick starts a fresh instance, so the next object does not
                // inherit this one's loaded sets or entity. Only the static PropertyInfos carries
                // over.
                if(fpq.IsRequestSelEnt())
                {
                    PQ_Manager pqm = new PQ_Manager();
                    pqm.Run(pathpq, command);
                }
            }            

        }

        /// <summary>
        /// Fills Psets and Qsets from the JSON files of both folders. Returns 1, or 0 at the first
        /// JSON error. Files of the same class are appended to one list, so a base file and its
        /// __Custom file end up together. An empty _ifcClass loads every class.
        /// </summary>
        public int LoadPQsets(string _ifcClass = "")
        {
            string[] afiles = Directory.GetFiles(pathPset);
            for (int af = 0; af < afiles.Length; af++)
            {
                string afile = Path.GetFileNameWithoutExtension(afiles[af]);
                // Under IFC4X3 only files whose name ends in __custom, in any casing, are read;
                // other versions read every file. Only the exact casing __Custom is removed to get
                // the class name. For example, IfcWall__Custom.pset gives IfcWall.
                if (afile.ToLower().EndsWith("__custom") || ifcver!=CdObjectsManager.IFC4X3)
                {
                    string ifcClass = afile.Replace("__Custom", "");
                    if((_ifcClass != "" && _ifcClass != ifcClass))
                    { continue; }

                    try
                    {
                        // A JsonException stops the whole load and returns 0. Other read errors
                        // are not caught here and reach the caller.
                        StreamReader str = new StreamReader(afiles[af]);
                        if (str != null)
                        {
                            string strval = str.ReadToEnd(); ;
                            str.Close();
                            List<PropertySet> lpset = JsonConvert.DeserializeObject<List<PropertySet>>(strval);

                            if (lpset != null)
                            {
                                // Each set starts with PreEditName equal to Name, which
                                // UpdateAllEntitiesData later compares to detect renames. It also
                                // gets an empty value for every defined property, so
                                // LoadEntityData and SaveEntityData can look up Values by property
                                // name.
                                lpset.ForEach(t =>
                                {
                                    t.PreEditName = t.Name;
                                    foreach (KeyValuePair<string,string> kv in t.Properties)
                                    {
                                        t.Values.Add(kv.Key, new PropertyValue());
                                    }
                                });
                                // Appending keeps the sets of earlier files. Calling LoadPQsets
                                // twice on the same instance would therefore list each set twice.
                                if (Psets.ContainsKey(ifcClass))
                                {
                                    Psets[ifcClass].AddRange(lpset);
                                } else
                                {
                                    Psets.Add(ifcClass, lpset);
                                }
                            }
                        }
                    }
                    catch (JsonException jex)
                    {
                        MessageBox.Show(null, diz.TrMsg("Errore nella lettura delle Property Set: ") + ifcClass + "\n\n" + jex.Message, "CIVIL Design");
                        return 0;
                    }
                }
            }

            // Same pass for quantity sets, with the same file rules and the same error handling.
            string[] qfiles = Directory.GetFiles(pathQset);
            for (int af = 0; af < qfiles.Length; af++)
            {
                string afile = Path.GetFileNameWithoutExtension(qfiles[af]);
                if (afile.ToLower().EndsWith("__custom") || ifcver!=CdObjectsManager.IFC4X3)
                {
                    string ifcClass = afile.Replace("__Custom", "");
                    if ((_ifcClass != "" && _ifcClass != ifcClass))
                    { continue; }

                    try
                    {
                        StreamReader str = new StreamReader(qfiles[af]);
                        if (str != null)
                        {
                            string strval = str.ReadToEnd();
                            str.Close();
                            List<QuantitySet> lqset = JsonConvert.DeserializeObject<List<QuantitySet>>(strval);
                            if (lqset != null)
                            {
                                lqset.ForEach(t =>
                                {
                                    t.PreEditName = t.Name;
                                    foreach (KeyValuePair<string, string> kv in t.Quantities)
                                    {
                                        t.Values.Add(kv.Key, new QuantityValue());
                                    }
                                });
                                if (Qsets.ContainsKey(ifcClass))
                                {
                                    Qsets[ifcClass].AddRange(lqset);
                                } else
                                {
                                    Qsets.Add(ifcClass, lqset);
                                }
                            }
                        }
                    }
                    catch (JsonException jex)
                    {
                        MessageBox.Show(null, diz.TrMsg("Errore nella lettura delle Quantity Set: ") + ifcClass + "\n\n" + jex.Message, "CIVIL Design");
                        return 0;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Writes only the sets flagged IsCustom for one class, as indented JSON, to
        /// &lt;class&gt;__Custom.pset and .qset, overwriting them. A class present with no custom
        /// sets gets a file holding an empty list, and a class absent from a dictionary leaves that
        /// file alone. An error shows one message, and a failure on the pset file also skips the
        /// qset file.
        /// </summary>
        public void SavePQset(string _ifcClass)
        {
            string ifcClass = _ifcClass;
            string pFileName = "";
            string qFileName = "";

            try
            {
                pFileName = pathPset + @"\" + ifcClass + "__Custom.pset";
                List<PropertySet> lpset = null;
                if (Psets.ContainsKey(ifcClass))
                {
                    lpset = Psets[ifcClass];
                }
                if (lpset != null)
                {
                    string onlyCustom = JsonConvert.SerializeObject(lpset.Where(t => t.IsCustom).ToList(), Formatting.Indented);
                    StreamWriter sw = new StreamWriter(pFileName);
                    sw.Write(onlyCustom);
                    sw.Close();
                }

                qFileName = pathQset + @"\" + ifcClass + "__Custom.qset";
                List<QuantitySet> lqset = null;
                if (Qsets.ContainsKey(ifcClass))
                {
                    lqset = Qsets[ifcClass];
                }
                if (lqset != null)
                {
                    string onlyCustom = JsonConvert.SerializeObject(lqset.Where(t => t.IsCustom).ToList(), Formatting.Indented);
                    StreamWriter sw = new StreamWriter(qFileName);
                    sw.Write(onlyCustom);
                    sw.Close();
                }

            }
            catch
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile salvare il file di impostazione per l'oggetto") + ifcClass, "CIVIL Design");
            }
        }

        /// <summary>
        /// Maps the native type code of an IFC property type to the .NET type used for its value.
        /// Codes 1 and 5 give object, 2 gives int, 3 gives double, and 4 and 6 give string. An
        /// unknown name or code falls back to string.
        /// </summary>
        public static Type GetPropertyType(string ifcType)
        {
            Type ct = typeof(string);
            var itemproptype = PropertyInfos.FirstOrDefault(t => t.TypeName == ifcType);
            if (itemproptype != null)
            {
                switch (itemproptype.Type)
                {
                    case 1:
                        ct = typeof(object);
                        break;
                    case 2:
                        ct = typeof(int);
                        break;
                    case 3:
                        ct = typeof(double);
                        break;
                    case 4:
                        ct = typeof(string);
                        break;
                    case 5:
                        ct = typeof(object);
                        break;
                    case 6:
                        ct = typeof(string);
                        break;
                }            
            }
            return ct;
        }
        /// <summary>
        /// Returns the label shown for the same codes, or an empty string when the name or code is
        /// not found.
        /// </summary>
        public static string GetPropertyTypeDesc(string ifcType)
        {
            var ct = PropertyInfos.FirstOrDefault(t => t.TypeName == ifcType);
            if (ct != null)
            {
                switch (ct.Type)
                {
                    case 1:
                        return "Booleano (True, False)";
                    case 2:
                        return "Intero";
                    case 3:
                        return "Decimale";
                    case 4:
                        return "Stringa";
                    case 5:
                        return "Booleano (True,False, Unknown)";
                    case 6:
                        return "Enumeratore (Stringa)";
                }
            }
            return "";
        }

        /// <summary>
        /// Only Q_COUNT quantities hold integers. Every other quantity type, including the CD_
        /// placeholders, is a double.
        /// </summary>
        public Type GetQuantityType(string qType)
        {
            if(qType=="Q_COUNT")
            {
                return typeof(int);
            } else
            {
                return typeof(double);
            }
        }

        /// <summary>
        /// With id null, the picked entity's CD_BIM_PSET and CD_BIM_QSET data are rebuilt from the
        /// edited values. With an id, only property values marked Extend are merged into that
        /// entity's existing pset data, and its quantity data is left alone. onlyCustom limits the
        /// merged values to custom sets.
        /// </summary>
        public void SaveEntityData(IEntityIDMgd id = null, bool onlyCustom = false)
        {
            IEntityIDMgd cid = null;
            if (id == null)
            {
                cid = entId;
            } else
            {
                cid = id;
            }
            // In manage mode there is no entity, so a call without an id does nothing.
            if (cid == null) return;

            string ifcType = CdObjectsManager.GetObjectIfcClass(objType);
            // Both dictionaries must hold the class. A class that has only property sets gets
            // nothing written at all.
            if (!Psets.ContainsKey(ifcType)) return;
            if (!Qsets.ContainsKey(ifcType)) return;

            List<PropertySet> lpset = psets[ifcType];
            List<QuantitySet> lqset = qsets[ifcType];

            if (lpset != null)
            {
                CADDatoArrayMgd xdor = new CADDatoArrayMgd();
                CADDatoArrayMgd xdnew = new CADDatoArrayMgd();

                // Extended values waiting to be merged into another entity, as set name, property
                // name, value and IFC type.
                List<Tuple<string, string, PropertyValue, string>> eraseData = new List<Tuple<string, string, PropertyValue, string>>();

                //read existing values
                cid.GetXData(BimRegApps.CD_BIM_PSET, xdor);

                // cdta is the full replacement used only for the picked entity: the application
                // name, then a 'pset' and name pair for each set with a non-empty value, then a
                // name|type slot and a value slot per non-empty property. For example, Width = 0.3
                // of type IfcReal in set Dims gives 'pset', 'Dims', 'Width|IfcReal', 1040 0.3.
                CADDatoArrayMgd cdta = new CADDatoArrayMgd();
                cdta.Add(1001, BimRegApps.CD_BIM_PSET);
                
                foreach (PropertySet ps in lpset)
                {
                    bool pset_inserted = false;
                    foreach (KeyValuePair<string, PropertyValue> kv in ps.Values)
                    {
                        if (kv.Value != null)
                        {
                            // The header is written at the set's first non-empty value, so a set
                            // whose values are all empty leaves nothing in cdta.
                            if(!pset_inserted)
                            {
                                if (kv.Value.Value != null && kv.Value.Value.ToString() != "")
                                {
                                    cdta.Add(1000, "pset");
                                    cdta.Add(1000, ps.Name);
                                    pset_inserted = true;
                                }
                            }

                            // Extended values are gathered even when empty, so the merge below can
                            // drop the stored copy of a property the user cleared.
                            if (kv.Value.Extend)
                            {
                                var tdata = new Tuple<string, string, PropertyValue, string>(ps.Name, kv.Key, kv.Value, ps.Properties[kv.Key]);
                                if(!onlyCustom || ps.IsCustom)
                                {
                                    eraseData.Add(tdata);
                                }
                            }

                            if (kv.Value.Value != null && kv.Value.Value.ToString() != "")
                            {
                                cdta.Add(1000, kv.Key + "|" + ps.Properties[kv.Key]);
                                // The value code follows the value's runtime Type: strings, and
                                // boolean or logical values typed object, are stored as text, int
                                // as 1070 and double as 1040. The value must be boxed as exactly
                                // that type, or the unboxing casts throw.
                                if (kv.Value.Type == typeof(string) || 
                                    kv.Value.Type == typeof(object))
                                {
                                    cdta.Add(1000, kv.Value.Value.ToString());
                                } else if (kv.Value.Type == typeof(int))
                                {
                                    cdta.Add(1070, (int)kv.Value.Value);
                                } else if (kv.Value.Type == typeof(double))
                                {
                                    cdta.Add(1040, (double)kv.Value.Value);
                                }
                            }
                        }
                    }
                }
                // Merge path, used only for another entity that already has pset data. Each stored
                // pair is copied, replaced or dropped, and the extended values of each stored set
                // are added at that set's end.
                if(xdor.GetCount() > 0 && id!=null)
                {
                    //edit mode
                    string curpset = "";
                    List<Tuple<string, string, PropertyValue, string>> luple = null;
                    // The rebuild starts from the application name. Stored records start at slot
                    // 1, which must be a 'pset' header, because luple is set only when a header is
                    // read.
                    xdnew.Clear();
                    xdnew.Add(1001, BimRegApps.CD_BIM_PSET);
                    for (int i = 1; i < xdor.GetCount(); i++)
                    {
                        //edit known psets
                        if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "pset")
                        {
                            // Before moving on to the next "pset" header, the extended values of
                            // the previous set that were not matched in the stored data are
                            // appended here, the empty ones left out. This keeps new properties
                            // inside their own set. luple is assigned only at the first header, so
                            // reaching here with curpset still empty is what keeps a null luple
                            // from being dereferenced.
                            if(curpset != "" && luple.Count > 0)
                            {
                                for(int k=0; k<luple.Count; k++)
                                {
                                    if (luple[k].Item3.Value != null && luple[k].Item3.Value.ToString() != "")
                                    {
                                        xdnew.Add(1000, luple[k].Item2 + "|" + luple[k].Item4);
                                        if (luple[k].Item3.Type == typeof(string) ||luple[k].Item3.Type == typeof(object))
                                        {
                                            xdnew.Add(1000, (string)luple[k].Item3.Value);
                                        } else if (luple[k].Item3.Type == typeof(int))
                                        {
                                            xdnew.Add(1070, (int)luple[k].Item3.Value);
                                        } else
                                        {
                                            xdnew.Add(1040, (double)luple[k].Item3.Value);
                                        }
                                    }
                                    string search = luple[k].Item2;
                                    // After removing at k, k steps back so that the entry that
                                    // moved into slot k is written on the next pass. The entry of
                                    // this set is removed from eraseData, not one of another set
                                    // with the same property name.
                                    luple.RemoveAt(k);
                                    k--;
                                    eraseData.Remove(eraseData.FirstOrDefault(t => t.Item1 == curpset && t.Item2 == search));
                                }
                            }
                            // The header is copied unchanged. i then moves to the set name and on
                            // to the first property slot, which the code below handles in this
                            // same pass.
                            xdnew.Add(1000, "pset");
                            i++;
                            curpset = xdor[i].GetStringa();
                            xdnew.Add(1000, curpset);
                            luple = eraseData.Where(t => t.Item1 == curpset).ToList();
                            i++;
                        }

                        // With no extended values left for this set, the pair is copied unchanged
                        // with its stored codes.
                        if (luple.Count > 0)
                        {
                            // A stored slot matches an extended value by its full name|type text
                            // or, for old-style slots, by its bare name. The full match is tried
                            // first.
                            if (xdor[i].Tipo == 1000 && luple.FirstOrDefault(t => t.Item2 + "|" + t.Item4 == xdor[i].GetStringa() || t.Item2 == xdor[i].GetStringa()) != null)
                            {
                                PropertyValue pval = null;
                                var luplefind = luple.FirstOrDefault(t => t.Item2 + "|" + t.Item4 == xdor[i].GetStringa());
                                if(luplefind == null)
                                {
                                    luplefind = luple.FirstOrDefault(t => t.Item2 == xdor[i].GetStringa());
                                    if(luplefind!=null)
                                    {
                                        pval = luplefind.Item3;
                                    }
                                } else
                                {
                                    pval = luplefind.Item3;
                                }
                                

                                // A non-empty new value replaces the stored one under the stored
                                // name slot. Its code follows the stored slot, not the value's
                                // Type, so a property stored as 1070 must now hold a boxed int. An
                                // empty new value drops both slots, which removes the property
                                // from this entity.
                                if (pval != null && pval.Value != null && pval.Value.ToString() != "")
                                {
                                    xdnew.Add(1000, xdor[i].GetStringa());
                                    i++;
                                    if (xdor[i].Tipo == 1000)
                                    {
                                        xdnew.Add(1000, (string)pval.Value);
                                    } else if (xdor[i].Tipo == 1070)
                                    {
                                        xdnew.Add(1070, (int)pval.Value);
                                    } else
                                    {
                                        xdnew.Add(1040, (double)pval.Value);
                                    }
                                } else
                                {
                                    i++;
                                }
                                // The lookup uses xdor[i - 1], which is the name slot now that i
                                // sits on the value. Only full "name|type" keys of this set are
                                // matched here, so a property matched by its bare old-style name
                                // stays in eraseData and is appended again later.
                                luple.Remove(luple.FirstOrDefault(t => t.Item2 + "|" + t.Item4 == xdor[i - 1].GetStringa()));
                                eraseData.Remove(eraseData.FirstOrDefault(t => t.Item1 == curpset && t.Item2 + "|" + t.Item4 == xdor[i - 1].GetStringa()));
                            } else
                            {
                                // Not an extended property: the name and value are copied with
                                // their stored codes.
                                xdnew.Add(1000, xdor[i].GetStringa());
                                i++;
                                if (xdor[i].Tipo == 1000)
                                {
                                    xdnew.Add(1000, xdor[i].GetStringa());
                                }
                                else if (xdor[i].Tipo == 1070)
                                {
                                    xdnew.Add(1070, xdor[i].GetIntero());
                                }
                                else
                                {
                                    xdnew.Add(1040, xdor[i].GetDouble());
                                }
                            }
                        } else
                        {
                            xdnew.Add(1000, xdor[i].GetStringa());
                            i++;
                            if (xdor[i].Tipo == 1000)
                            {
                                xdnew.Add(1000, xdor[i].GetStringa());
                            }
                            else if (xdor[i].Tipo == 1070)
                            {
                                xdnew.Add(1070, xdor[i].GetIntero());
                            }
                            else
                            {
                                xdnew.Add(1040, xdor[i].GetDouble());
                            }
                        }
                    }
                    //save new PSets to xdata
                    if (eraseData.Count>0)
                    {
                        // This is the append pass. Extended properties not consumed by the merge
                        // above are added under their set name. rightps records whether that set
                        // already has a header in xdnew. If it does not, a new header is written
                        // at the end. Only the last stored set (curpset) can have a header here,
                        // so its entries are taken first, while its header is still the last one.
                        bool rightps = false;
                        // OrderBy on a bool puts false first, so the group of curpset comes first,
                        // and ToLookup keeps that order. For example, with curpset Dims and
                        // leftovers in Extra and Dims, Dims is handled first while its header is
                        // still the last one.
                        var lop = eraseData.OrderBy(t => t.Item1 != curpset).ToLookup(t => t.Item1);
                        for (int k = 0; k < lop.Count; k++)
                        {
                            string psname = lop.ElementAt(k).Key;
                            // The entries are appended at the end of xdnew, not directly after the
                            // matching header, so they fall under whichever set is last in the
                            // data: the matching one, as it is taken before any new header.
                            for(int i=0; i<xdnew.GetCount(); i++)
                            {
                                if(xdnew[i].Tipo==1000 && xdnew[i].GetStringa() == "pset")
                                {
                                    i++;
                                    if(xdnew[i].GetStringa()==psname)
                                    {
                                        rightps = true;
                                        var lop2 = lop.ElementAt(k).ToList();
                                        foreach (var kv in lop2)
                                        {
                                            //item1 = property set name
                                            //item2 = property name
                                            //item3 = property value
                                            if (kv.Item3.Value != null && kv.Item3.Value.ToString() != "")
                                            {
                                                xdnew.Add(1000, kv.Item2 + "|" + kv.Item4);
                                                if (kv.Item3.Type == typeof(string) || kv.Item3.Type == typeof(object))
                                                {
                                                    xdnew.Add(1000, (string)kv.Item3.Value);
                                                }
                                                else if (kv.Item3.Type == typeof(int))
                                                {
                                                    xdnew.Add(1070, (int)kv.Item3.Value);
                                                }
                                                else
                                                {
                                                    xdnew.Add(1040, (double)kv.Item3.Value);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            if(!rightps)
                            {
                                if (lop.Count > 0)
                                {
                                    xdnew.Add(1000, "pset");
                                    xdnew.Add(1000, psname);

                                    var lop2 = lop.ElementAt(k).ToList();
                                    foreach (var kv in lop2)
                                    {
                                        //item1 = property set name
                                        //item2 = property name
                                        //item3 = property value
                                        if (kv.Item3.Value != null && kv.Item3.Value.ToString() != "")
                                        {
                                            xdnew.Add(1000, kv.Item2 + "|" + kv.Item4);
                                            if (kv.Item3.Type == typeof(string) || kv.Item3.Type == typeof(object))
                                            {
                                                xdnew.Add(1000, (string)kv.Item3.Value);
                                            }
                                            else if (kv.Item3.Type == typeof(int))
                                            {
                                                xdnew.Add(1070, (int)kv.Item3.Value);
                                            }
                                            else
                                            {
                                                xdnew.Add(1040, (double)kv.Item3.Value);
                                            }
                                        }
                                    }
                                }
                            }
                            // Reset for the next group, because a header match for one set says
                            // nothing about the next.
                            rightps = false;
                        }
                        eraseData.Clear();
                    }

                } else if (xdor.GetCount() == 0 && id!=null)
                {
                    //old version - empty 1001
                    var lop = eraseData.ToLookup(t => t.Item1);
                    for (int k = 0; k < lop.Count; k++)
                    {
                        string psname = lop.ElementAt(k).Key;
                        for (int i = 0; i < xdnew.GetCount(); i++)
                        {
                            if (xdnew[i].Tipo == 1000 && xdnew[i].GetStringa() == "pset")
                            {
                                i++;
                                if (xdnew[i].GetStringa() == psname)
                                {
                                    //erase old pset
                                    int indstart = eraseData.FindIndex(t => t.Item1 == psname);
                                    int indend = eraseData.FindLastIndex(t => t.Item1 == psname);
                                    eraseData.RemoveRange(indstart, indend - indstart + 1);
                                }
                            }
                        }
                    }

                    //new
                    lop = eraseData.ToLookup(t => t.Item1);
                    // The entity had no pset data, so it receives only the extended sets, each
                    // under a new header, with the application name written before the first one.
                    // With no extended values, xdnew stays empty.
                    for (int k = 0; k < lop.Count; k++)
                    {
                        if(k==0)
                        {
                            xdnew.Add(1001, BimRegApps.CD_BIM_PSET);
                        }
                        string psname = lop.ElementAt(k).Key;
                        xdnew.Add(1000, "pset");
                        xdnew.Add(1000, psname);

                        var lop2 = lop.ElementAt(k).ToList();
                        foreach(var kv in lop2)
                        {
                            //item1 = property set name
                            //item2 = property name
                            //item3 = property value
                            if(kv.Item3.Value!=null && kv.Item3.Value.ToString()!="")
                            {
                                xdnew.Add(1000, kv.Item2 + "|" + kv.Item4);
                                if (kv.Item3.Type == typeof(string) || kv.Item3.Type == typeof(object))
                                {
                                    xdnew.Add(1000, (string)kv.Item3.Value);
                                } else if (kv.Item3.Type == typeof(int))
                                {
                                    xdnew.Add(1070, (int)kv.Item3.Value);
                                } else
                                {
                                    xdnew.Add(1040, (double)kv.Item3.Value);
                                }
                            }
                        }
                    }

                }
                // Three items or fewer is at most the application name plus one header with no
                // properties, such as 1001, 'pset', 'Dims', and is cut back to the application
                // name alone. An entity that had no pset data and got no extended values therefore
                // receives a bare CD_BIM_PSET entry.
                if(xdnew.GetCount() <= 3)
                {
                    //minimum empty xdata
                    xdnew = new CADDatoArrayMgd();
                    xdnew.Add(1001, BimRegApps.CD_BIM_PSET);
                }
                // The picked entity gets cdta, the full rebuild. xdnew matters only for other
                // entities.
                if(id==null)
                {
                    cid.SetXData(cdta);
                    printDebugXdata(cdta);
                } else
                {
                    //add erased data
                    cid.SetXData(xdnew);
                }
            }

            // Quantity data is written only for the picked entity. Extending never changes other
            // entities' quantities.
            if(lqset!=null && id==null)
            {
                CADDatoArrayMgd xdor = new CADDatoArrayMgd();

                // Rebuilt from scratch: the application name, then a 'qset' and name pair for each
                // set with a non-empty value, then three slots per quantity: name, type and value.
                xdor.Add(1001, BimRegApps.CD_BIM_QSET);

                foreach (QuantitySet qs in lqset)
                {
                    bool qset_inserted = false;
                    foreach (KeyValuePair<string, QuantityValue> kv in qs.Values)
                    {
                        if (kv.Value != null && kv.Value.Value != null && kv.Value.Value.ToString() != "")
                        {
                            if (!qset_inserted)
                            {
                                xdor.Add(1000, "qset");
                                xdor.Add(1000, qs.Name);
                                qset_inserted = true;
                            }

                            // A value whose key is missing from Quantities is skipped, although
                            // its set header may already have been written.
                            if(qs.Quantities.ContainsKey(kv.Key))
                            {
                                string qtype = qs.Quantities[kv.Key];
                                xdor.Add(1000, kv.Key);
                                xdor.Add(1000, qtype);
                                // The CD_ length, area and volume types store CDQ instead of the
                                // entered value. Q_COUNT needs a boxed int and every other type a
                                // boxed double, or the cast throws.
                                if (qtype == "Q_CD_LENGTH")
                                {
                                    xdor.Add(1040, CDQ);
                                } else if (qtype == "Q_CD_AREA")
                                {
                                    xdor.Add(1040,CDQ);
                                } else if (qtype == "Q_CD_VOLUME")
                                {
                                    xdor.Add(1040, CDQ);
                                } else if (qtype == "Q_COUNT")
                                {
                                    xdor.Add(1070, (int)kv.Value.Value);
                                } else
                                {
                                    xdor.Add(1040, (double)kv.Value.Value);
                                }
                            }

                        }
                    }

                }
                cid.SetXData(xdor);
            }
        }

        /// <summary>
        /// Overlays the picked entity's stored values on the loaded definitions of ifctype. Returns
        /// 1 plus the number of sets found only on the entity, or 0 on an error. Unknown sets are
        /// rebuilt from the stored data and appended to the class lists as custom sets, so the
        /// later saves treat them like defined ones.
        /// </summary>
        public int LoadEntityData(string ifctype)
        {
            int tpsets = 1;
            // Manage mode has no entity and nothing to read, which counts as success.
            if (entId == null) {
                if (onlyManage)
                {
                    return 1;
                } else
                {
                    MessageBox.Show(null, diz.TrMsg("Errore nella lettura dell'entità!"), "CIVIL Design");
                    return 0;
                }

            }

            if (psets.ContainsKey(ifctype))
            {
                var lpset = psets[ifctype];
                //leggi PSet entità
                CADDatoArrayMgd xdar = new CADDatoArrayMgd();
                entId.GetXData(BimRegApps.CD_BIM_PSET, xdar);
                if (xdar.GetCount() > 0)
                {
                    // The records are 'pset' and name headers, each followed by name|type and
                    // value pairs. destps is the defined set for the current header, and newps is
                    // the set being built when the header is unknown. At most one of the two is
                    // non-null at a time.
                    PropertySet destps = null;
                    PropertySet newps = null;
                    for (int i = 1; i < xdar.GetCount(); i++) //ignora applicazione 1001
                    {
                        if (xdar[i].Tipo == 1000 && xdar[i].GetStringa() == "pset")
                        {
                            // The previous unknown set is complete once the next header appears.
                            // The last one is added after the loop.
                            if(newps != null)
                            {
                                lpset.Add(newps);
                            }
                            i++;
                            string psetname = xdar[i].GetStringa();
                            destps = lpset.FirstOrDefault(t => t.Name == psetname );
                            // An unknown set name becomes a new custom set and adds one to the
                            // return value.
                            if(destps==null)
                            {
                                newps = new PropertySet();
                                newps.Name = psetname;
                                newps.PreEditName = psetname;
                                newps.IsCustom = true;
                                tpsets++;
                            } else
                            {
                                newps = null;
                            }
                            continue;
                        }
                        if (destps != null)
                        {
                            string pname = null;
                            // Returns the bare name and puts the stored type into pname. Only a
                            // null slot string yields null, and that aborts the whole read.
                            string pname2 = GetPropertyNameFromXdataString(xdar[i].GetStringa(), out pname);
                            if (pname2 == null)
                            {
                                MessageBox.Show(null, diz.TrMsg("Errore nella lettura delle proprietà dell'entità!"), "CIVIL Design");
                                return 0;
                            }
                            // Stored properties that no longer exist in the definition are skipped
                            // together with their value slot.
                            if (!destps.Values.ContainsKey(pname2))
                            {
                                i++;
                            }
                            else
                            {
                                i++;
                                // The stored code decides the value's Type: 1000 gives text, 1070
                                // int and 1040 double. Text of an IfcBoolean or IfcLogical
                                // property is typed object instead. Any other code leaves the
                                // empty value from LoadPQsets in place.
                                int restype = xdar[i].Tipo;
                                if (restype == 1000)
                                {
                                    destps.Values[pname2].Type = typeof(string);
                                    destps.Values[pname2].Value = xdar[i].GetStringa();
                                    if(destps.Properties[pname2]=="IfcBoolean" || destps.Properties[pname2] == "IfcLogical")
                                    {
                                        destps.Values[pname2].Type = typeof(object);
                                    }
                                }
                                else if (restype == 1070)
                                {
                                    destps.Values[pname2].Type = typeof(int);
                                    destps.Values[pname2].Value = xdar[i].GetIntero();
                                }
                                else if (restype == 1040)
                                {
                                    destps.Values[pname2].Type = typeof(double);
                                    destps.Values[pname2].Value = xdar[i].GetDouble();
                                }
                            }
                        } else if (newps != null)
                        {
                            // For an unknown set the IFC type is inferred from the stored value,
                            // and the type after the bar is not used. True or False gives
                            // IfcBoolean, Unknown gives IfcLogical, other text IfcText, 1070
                            // IfcInteger and 1040 IfcReal. A property that is already present
                            // keeps its first value.
                            string pname = null;
                            string pname2 = GetPropertyNameFromXdataString(xdar[i].GetStringa(), out pname);
                            i++;
                            int restype = xdar[i].Tipo;
                            if (restype == 1000)
                            {
                                string sval = xdar[i].GetStringa();
                                if(sval=="True" || sval =="False")
                                {
                                    pname = "IfcBoolean";
                                    if (!newps.Properties.ContainsKey(pname2))
                                    {
                                        newps.Properties.Add(pname2, pname);
                                    }
                                    PropertyValue pv = new PropertyValue();
                                    pv.Type = typeof(object);
                                    pv.Value = sval;
                                    if (!newps.Values.ContainsKey(pname2))
                                    {
                                        newps.Values.Add(pname2, pv);
                                    }
                                } else if(sval=="Unknown")
                                {
                                    pname = "IfcLogical";
                                    if (!newps.Properties.ContainsKey(pname2))
                                    {
                                        newps.Properties.Add(pname2, pname);
                                    }
                                    PropertyValue pv = new PropertyValue();
                                    pv.Type = typeof(object);
                                    pv.Value = sval;
                                    if (!newps.Values.ContainsKey(pname2))
                                    {
                                        newps.Values.Add(pname2, pv);
                                    }
                                } else
                                {
                                    pname = "IfcText";
                                    if (!newps.Properties.ContainsKey(pname2))
                                    {
                                        newps.Properties.Add(pname2, pname);
                                    }
                                    PropertyValue pv = new PropertyValue();
                                    pv.Type = typeof(string);
                                    pv.Value = sval;
                                    if (!newps.Values.ContainsKey(pname2))
                                    {
                                        newps.Values.Add(pname2, pv);
                                    }
                                }
                            }
                            else if (restype == 1070)
                            {
                                int ival = xdar[i].GetIntero();
                                pname = "IfcInteger";
                                if (!newps.Properties.ContainsKey(pname2))
                                {
                                    newps.Properties.Add(pname2, pname);
                                }
                                PropertyValue pv = new PropertyValue();
                                pv.Type = typeof(int);
                                pv.Value = ival;
                                if (!newps.Values.ContainsKey(pname2))
                                {
                                    newps.Values.Add(pname2, pv);
                                }
                            }
                            else if (restype == 1040)
                            {
                                double ival = xdar[i].GetDouble();
                                pname = "IfcReal";
                                if (!newps.Properties.ContainsKey(pname2))
                                {
                                    newps.Properties.Add(pname2, pname);
                                }
                                PropertyValue pv = new PropertyValue();
                                pv.Type = typeof(double);
                                pv.Value = ival;
                                if (!newps.Values.ContainsKey(pname2))
                                {
                                    newps.Values.Add(pname2, pv);
                                }
                            }
                        }
                    }
                    if(newps != null)
                    {
                        lpset.Add(newps);
                    }
                }
            }

            // Quantity records are read the same way, except that each quantity takes three slots:
            // name, type and value.
            if (qsets.ContainsKey(ifctype))
            {
                //leggi QSet entità
                CADDatoArrayMgd xdar = new CADDatoArrayMgd();
                entId.GetXData(BimRegApps.CD_BIM_QSET, xdar);
                var lqset = qsets[ifctype];
                if (xdar.GetCount() > 0)
                {
                    QuantitySet destqs = null;
                    QuantitySet newqs = null;
                    for (int i = 1; i < xdar.GetCount(); i++) //ignora applicazione 1001
                    {
                        
                        if (xdar[i].Tipo == 1000 && xdar[i].GetStringa() == "qset")
                        {
                            if(newqs != null)
                            {
                                lqset.Add(newqs);
                            }
                            i++;
                            string qsetname = xdar[i].GetStringa();
                            destqs = lqset.FirstOrDefault(t => t.Name == qsetname);
                            if (destqs == null)
                            {
                                newqs = new QuantitySet();
                                newqs.Name = qsetname;
                                newqs.PreEditName = qsetname;
                                newqs.IsCustom = true;
                                tpsets++;
                            } else
                            {
                                newqs = null;
                            }
                            continue;
                        }

                        if (destqs != null)
                        {
                            string qname2 = xdar[i].GetStringa();
                            if (qname2 == null)
                            {
                                MessageBox.Show(null, diz.TrMsg("Errore nella lettura delle quantità dell'entità!"), "CIVIL Design");
                                return 0;
                            }

                            // A known quantity skips its type slot and takes the value, reading
                            // only 1040 and 1070 codes. CD_ placeholders come back as -9999.
                            if (destqs.Values.ContainsKey(qname2))
                            {
                                i++;
                                i++;
                                int restype = xdar[i].Tipo;
                                if (restype == 1040)
                                {
                                    destqs.Values[qname2].Value = xdar[i].GetDouble();
                                }
                                else if (restype == 1070)
                                {
                                    destqs.Values[qname2].Value = xdar[i].GetIntero();
                                }
                            } else
                            {
                                i++;
                                i++;
                            }
                        
                        } else if (newqs != null)
                        {
                            // Quantities of an unknown set keep their stored type text, and the
                            // value is read as a double.
                            string qname = xdar[i].GetStringa();
                            i++;
                            string qtype = xdar[i].GetStringa();
                            i++;
                            double qval = xdar[i].GetDouble();
                            if(!newqs.Quantities.ContainsKey(qname))
                            {
                                newqs.Quantities.Add(qname, qtype);
                            }
                            QuantityValue qv = new QuantityValue();
                            qv.Value = qval;
                            if(!newqs.Values.ContainsKey(qname))
                            {
                                newqs.Values.Add(qname, qv);
                            }
                        }

                    }
                    if(newqs != null)
                    {
                        lqset.Add(newqs);
                    }
                }
            }

            return tpsets;
        }

        /// <summary>
        /// Applies the edits made in manage mode to every entity with CD_BIM data: renamed custom
        /// sets, sets no longer defined, and renamed or retyped fields of custom sets. Each
        /// entity's records are patched in place, then copied to a new list that leaves out erased
        /// records. The result is written back only when something changed.
        /// </summary>
        public void UpdateAllEntitiesData()
        {
            //look in all documents/model space
            CADDatoArrayMgd cdta = new CADDatoArrayMgd();
            cdta.Add(1001, BimRegApps.CD_BIM);
            CADDatoArrayMgd ssar = new CADDatoArrayMgd();
            // At most 10000 entities are processed.
            ieu.SSGetEntity(ssar, "_X", null, null, cdta, 10000);
            foreach (CADDatoArrayMgd.CADDato cda in ssar)
            {
                IEntityIDMgd ic_ent = cda.GetEntityID();
                CADDatoArrayMgd XDar = new CADDatoArrayMgd();
                ic_ent.GetXData(BimRegApps.CD_BIM, XDar);
                // Slot 1 of the CD_BIM data holds the object type, which selects the class whose
                // definitions apply. Type 0 entities are skipped.
                int ic_objtype = XDar[1].GetIntero();
                if (ic_objtype == 0) continue;
                string ifcType = CdObjectsManager.GetObjectIfcClass(ic_objtype);

                //check for changes - Property Sets
                if (Psets.ContainsKey(ifcType))
                {
                    int totchanges = 0;
                    CADDatoArrayMgd xdor = new CADDatoArrayMgd();
                    ic_ent.GetXData(BimRegApps.CD_BIM_PSET, xdor);
                    // Only custom sets are checked for renames and field changes. The erased check
                    // below compares against every defined set of the class.
                    var lpset = psets[ifcType].Where(t => t.IsCustom).ToList();
                    foreach (PropertySet ps in lpset)
                    {
                        // A custom set whose Name differs from the PreEditName set at load has
                        // been renamed, and its headers on the entity take the new name. Renames
                        // run before the erased check, so a renamed header already carries a
                        // defined name and is kept.
                        if (ps.PreEditName!="" && ps.Name != ps.PreEditName)
                        {
                            for (int i = 1; i < xdor.GetCount(); i++)
                            {
                                if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "pset")
                                {
                                    i++;
                                    if (xdor[i].GetStringa() == ps.PreEditName)
                                    {
                                        xdor[i].Set(ps.Name);
                                        totchanges++;
                                    }
                                }
                            }
                        }
                    }

                    //erased Psets
                    for (int i = 1; i < xdor.GetCount(); i++)
                    {
                        // Any header whose name no longer matches a defined set of the class is
                        // marked ERASED, so the rebuild below drops it together with its
                        // properties.
                        if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "pset")
                        {
                            i++;
                            string nome = xdor[i].GetStringa();
                            if (psets[ifcType].FirstOrDefault(t => t.Name == nome) == null)
                            {
                                //erase
                                xdor[i].Set(ERASED);
                                totchanges++;
                            }
                        }

                    }

                    //check for Properties
                    foreach (PropertySet ps in lpset)
                    {
                        // Changes entries are matched against the whole name slot, which
                        // SaveEntityData writes as name|type. A type change wins over a rename,
                        // because ERASED_FIELD is set last.
                        if (ps.Changes.Count > 0)
                        {
                            for (int i = 1; i < xdor.GetCount(); i++)
                            {
                                //skip Property Set
                                if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "pset")
                                {
                                    i++;
                                    continue;
                                }

                                var campo = xdor[i].GetStringa();
                                var prop = ps.Changes.FirstOrDefault(t => t.OriginalField == campo);
                                if (prop != null)
                                {
                                    if (prop.ModifiedField != null)
                                    {
                                        xdor[i].Set(prop.ModifiedField);
                                        totchanges++;
                                    }
                                    if (prop.OriginalType != prop.ModifiedType)
                                    {
                                        //erase field type
                                        xdor[i].Set(ERASED_FIELD);
                                        totchanges++;
                                    }
                                }
                                i++; //skip value
                            }
                        }
                    }

                    //erase psets with ERASED inside
                    CADDatoArrayMgd xdnew = new CADDatoArrayMgd();
                    // fromPSET stays true from an ERASED header up to the next header, so every
                    // record of that set is dropped. An ERASED_FIELD slot is dropped together with
                    // the value after it. Starting at 0 copies the application name.
                    bool fromPSET = false;
                    for (int i = 0; i < xdor.GetCount(); i++)
                    {
                        if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "pset")
                        {
                            if (xdor[i + 1].GetStringa() == ERASED)
                            {
                                fromPSET = true;
                            } else
                            {
                                fromPSET = false;
                            }
                        }
                        if (!fromPSET)
                        {
                            int xtype = xdor[i].Tipo;
                            if (xtype == 1000 && xdor[i].GetStringa() == ERASED_FIELD)
                            {
                                i++;
                                continue;
                            }
                            else if (xtype == 1000 || xtype == 1001)
                            {
                                // Text and the application name are copied as strings, 1070 as
                                // int, and any other code as a double.
                                xdnew.Add(xdor[i].Tipo, xdor[i].GetStringa());
                            }
                            else if (xtype == 1070)
                            {
                                xdnew.Add(xdor[i].Tipo, xdor[i].GetIntero());
                            }
                            else
                            {
                                xdnew.Add(xdor[i].Tipo, xdor[i].GetDouble());
                            }
                        }
                    }

                    // Entities with no counted changes are not rewritten.
                    if (xdnew.GetCount() > 0 && totchanges > 0)
                    {
                        ic_ent.SetXData(xdnew);
                    }

                }

                if (Qsets.ContainsKey(ifcType))
                {
                    int totchanges = 0;
                    //check for changes - Quantity Sets
                    CADDatoArrayMgd xdor = new CADDatoArrayMgd();
                    ic_ent.GetXData(BimRegApps.CD_BIM_QSET, xdor);
                    // Only custom quantity sets are added, renamed or checked for field changes
                    // here.
                    var lqset = qsets[ifcType].Where(t => t.IsCustom).ToList();
                    // An entity without quantity data receives every custom set that has a CD_
                    // quantity, with only those CD_ quantities and CDQ as their value. It is
                    // written at once.
                    if (xdor.GetCount() == 0)
                    {
                        var lqsettemp = lqset.Where(t =>
                        {
                            return t.Quantities.Count(u => u.Value.Contains("CD_")) > 0;
                        }).ToList();
                        if(lqsettemp.Count > 0)
                        {
                            xdor.Add(1001, BimRegApps.CD_BIM_QSET);
                            foreach(var eachqset in lqsettemp)
                            {
                                xdor.Add(1000, "qset");
                                xdor.Add(1000, eachqset.Name);
                                foreach(var eachqkey in eachqset.Quantities)
                                {
                                    if(eachqkey.Value.Contains("CD_"))
                                    {
                                        xdor.Add(1000, eachqkey.Key);
                                        xdor.Add(1000, eachqkey.Value);
                                        xdor.Add(1040, CDQ);
                                    }
                                }
                            }
                            ic_ent.SetXData(xdor);
                        }
                    } else
                    {
                        lqset.Where(t =>
                        {
                            return t.Quantities.Count(u => u.Value.Contains("CD_")) > 0;
                        }).ToList();
                        // A custom set that is missing on the entity is appended at the end with
                        // its CD_ quantities. totchanges grows only per CD_ quantity, so a set
                        // without any adds a bare header that is written only if some other change
                        // also occurs.
                        foreach (QuantitySet qs in lqset)
                        {
                            bool exist = false;
                            for(int i=1; i < xdor.GetCount(); i ++)
                            {
                                if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "qset" && xdor[i+1].GetStringa() == qs.Name)
                                {
                                    exist = true;
                                    break;
                                }
                            }
                            if(!exist)
                            {
                                //add missing qset in entity
                                xdor.Add(1000, "qset");
                                xdor.Add(1000, qs.Name);
                                foreach(var kv in qs.Quantities)
                                {
                                    if (kv.Value.Contains("CD_"))
                                    {
                                        xdor.Add(1000, kv.Key);
                                        xdor.Add(1000, kv.Value);
                                        xdor.Add(1040, CDQ);
                                        totchanges++;
                                    }
                                }
                            }
                        }




                        //change name
                        foreach (QuantitySet qs in lqset)
                        {
                            // Renamed custom sets get their new name on the entity's headers, as
                            // for property sets.
                            if (qs.PreEditName != "" && qs.Name != qs.PreEditName)
                            {
                                for (int i = 0; i < xdor.GetCount(); i++)
                                {
                                    if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "qset")
                                    {
                                        i++;
                                        if (xdor[i].GetStringa() == qs.PreEditName)
                                        {
                                            xdor[i].Set(qs.Name);
                                            totchanges++;
                                        }
                                    }
                                }
                            }
                        }

                        //erased qsets
                        for (int i = 0; i < xdor.GetCount(); i++)
                        {
                            // Headers of sets no longer defined for the class are marked ERASED
                            // for the rebuild below. The loop starts at 0, where the application
                            // name is never 'qset'.
                            if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "qset")
                            {
                                i++;
                                string nome = xdor[i].GetStringa();
                                if (qsets[ifcType].FirstOrDefault(t => t.Name == nome) == null)
                                {
                                    //erase
                                    xdor[i].Set(ERASED);
                                    totchanges++;
                                }
                            }
                        }

                        //check for Quantities
                        foreach (QuantitySet qs in lqset)
                        {
                            // Quantity records are name, type and value triples, so two slots are
                            // skipped after each name.
                            if (qs.Changes.Count > 0)
                            {
                                for (int i = 1; i < xdor.GetCount(); i++)
                                {
                                    //skip Quantity Set
                                    if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "qset")
                                    {
                                        i++;
                                        continue;
                                    }

                                    var campo = xdor[i].GetStringa();
                                    var prop = qs.Changes.FirstOrDefault(t => t.OriginalField == campo);
                                    if (prop != null)
                                    {
                                        if (prop.ModifiedField != null)
                                        {
                                            xdor[i].Set(prop.ModifiedField);
                                            totchanges++;
                                        }
                                        if (prop.OriginalType != prop.ModifiedType)
                                        {
                                            //erase field type
                                            xdor[i].Set(ERASED_FIELD);
                                            totchanges++;
                                        }
                                    }
                                    i++; //skip q type
                                    i++; //skip q value
                                }
                            }
                        }

                        //erase qsets with ERASED inside
                        CADDatoArrayMgd xdnew = new CADDatoArrayMgd();
                        bool fromQSET = false;
                        // Same rebuild as for property sets, except that an ERASED_FIELD name also
                        // drops its type and value slots.
                        for (int i = 0; i < xdor.GetCount(); i++)
                        {
                            if (xdor[i].Tipo == 1000 && xdor[i].GetStringa() == "qset")
                            {
                                if (xdor[i + 1].GetStringa() == ERASED)
                                {
                                    fromQSET = true;
                                }
                                else
                                {
                                    fromQSET = false;
                                }
                            }
                            if (!fromQSET)
                            {
                                int xtype = xdor[i].Tipo;
                                if (xtype == 1000 && xdor[i].GetStringa() == ERASED_FIELD)
                                {
                                    i++;
                                    i++;
                                    continue;
                                }
                                else if (xtype == 1000 || xtype == 1001)
                                {
                                    xdnew.Add(xdor[i].Tipo, xdor[i].GetStringa());
                                }
                                else if (xtype == 1070)
                                {
                                    xdnew.Add(xdor[i].Tipo, xdor[i].GetIntero());
                                }
                                else
                                {
                                    xdnew.Add(xdor[i].Tipo, xdor[i].GetDouble());
                                }
                            }
                        }

                        if (xdnew.GetCount() > 0 && totchanges > 0)
                        {
                            ic_ent.SetXData(xdnew);
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Returns the last segment of the scenario folder, or Default when the path has no
        /// backslash or ends in CDBIM. For example, D:\Data\CDBIM\Roads gives Roads and
        /// D:\Data\CDBIM gives Default, while a folder ending in a backslash gives an empty string.
        /// </summary>
        public string GetScenarioName()
        {
            string retname;
            int lastInd = folderScenario.LastIndexOf(@"\");
            if(lastInd==-1)
            {
                retname = "Default";
            } else
            {
                if(folderScenario.EndsWith("CDBIM"))
                {
                    return "Default";
                } else
                {
                    return folderScenario.Substring(lastInd + 1);
                }
            }
            return retname;
        }

        private void printDebugXdata(CADDatoArrayMgd xd)
        {
        }

        /// <summary>
        /// Splits a stored name slot into name and IFC type at the bar; for example, Width|IfcReal
        /// gives Width and IfcReal. Old-style slots without a bar return the whole text with a null
        /// type. A|B|C gives A and B, and the rest is ignored. Null input gives null.
        /// </summary>
        private string GetPropertyNameFromXdataString(string xdataString, out string ifcPropertyType)
        {
            ifcPropertyType = null;
            
            if(xdataString==null)
            { return null; }

            if(!xdataString.Contains("|"))
            {
                //old version
                return xdataString;
            }

            string[] ssplit = new string[] { "|" };
            var tstrar = xdataString.Split(ssplit, StringSplitOptions.None);
            var name = tstrar[0];
            ifcPropertyType = tstrar[1];
            return name;
        }

        #endregion
    }
}
