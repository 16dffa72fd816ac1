/*
 * Connects the CAD host to a native IFC library through P/Invoke entry points in
 * cdifcrepository.arx, and offers static entry points for editing settings, exporting and
 * importing. Export and import both run inside the constructor. Import reads an IFC file natively,
 * fetches its importable element names by index, lets the user filter them, runs the native import
 * and then shows any log it produced. Export collects tagged drawing entities into an
 * IFCManagerMgd by layer prefix and extended data, shows the main form, and builds a Settings
 * object from it. It then initializes the native model and adds alignments, facilities, spaces and
 * assemblies before handing everything to WaitForm. The native calls follow a fixed order: read
 * comes before name queries and import, and init comes before any element, facility or assembly is
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDBIM_Objects;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using IFCEXP_CDOBJ;

namespace CDIFCApp
{
    /// <summary>
    /// Holds no instance state: the constructor performs a whole import or export run, so the
    /// static entry points create an instance only for that side effect and discard it.
    /// </summary>
    public class CDIFCApp
    {

        /// <summary>
        /// Export treats a return value of 0 as failure and stops with a reinstall message. The
        /// name passed is the output file name without its extension.
        /// </summary>
        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern int unmanagedInitIFCModel(string name, Settings settings);

        /// <summary>
        /// elementType is the element's ElementType cast to int, and value is the entity's ASCII
        /// handle. LVSpaceName defaults to an empty string, and the export path below never passes
        /// it.
        /// </summary>
        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedAddElementToIFCModel([MarshalAs(UnmanagedType.I4)]int elementType, [MarshalAs(UnmanagedType.LPWStr)]string value, Settings settings, [MarshalAs(UnmanagedType.LPWStr)] string LVSpaceName = "");

        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedFinalizeIFCModel(int elementType);

        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedWriteIFC([MarshalAs(UnmanagedType.LPWStr)] string filename);

        /// <summary>
        /// On success, elementTypeNumber receives how many importable element names can then be
        /// fetched by index through unmanagedGetIfcImpElName. A false result is reported to the
        /// user as an unsupported IFC version.
        /// </summary>
        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedReadIFC([MarshalAs(UnmanagedType.LPWStr)] string filename, Settings settings, ref int elementTypeNumber);

        /// <summary>
        /// The managed name differs from the exported entry point given in EntryPoint. The caller
        /// supplies the StringBuilder as an in/out buffer; the import path allocates a capacity of
        /// 256 for it.
        /// </summary>
        [DllImport("cdifcrepository.arx", EntryPoint = "unmanagedGetIfcImpElementName", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedGetIfcImpElName(int index, [In] [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder elName);

        [DllImport("cdifcrepository.arx")]
        public static extern bool unmanagedRemoveIfcImpElementName(int index);

        [DllImport("cdifcrepository.arx")]
        public static extern bool unmanagedSetIfcImpElementName(int index, [MarshalAs(UnmanagedType.LPWStr)] string elName);

        /// <summary>
        /// The managed spelling differs from the entry point given in EntryPoint, and callers use
        /// the managed spelling. It consumes the Settings built from both import dialogs.
        /// </summary>
        [DllImport("cdifcrepository.arx", EntryPoint = "unmanagedImportIfcModel")]
        public static extern bool unmangedImportIfcModel(Settings settings);

        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedFreeModel();

        [DllImport("cdifcrepository.arx", CharSet = CharSet.Unicode)]
        public static extern bool unmanagedGetIfcElementsCount(ref int exists, ref int news);

        /// <summary>
        /// Callers pass facilityType 0 or 1 for alignment facilities (0 when the alignment type is
        /// 2), 2 for bridges and 3 for marine facilities. For bridges and marine facilities,
        /// nomeinterno is Space + "_" + SpaceName.
        /// </summary>
        [DllImport("cdifcrepository.arx")]
        public static extern bool unmanagedAddFacility(int facilityType,
                    [MarshalAs(UnmanagedType.LPWStr)] string nome,
                    [MarshalAs(UnmanagedType.LPWStr)] string nomeinterno,
                    [MarshalAs(UnmanagedType.LPWStr)] string type);

        /// <summary>
        /// destId names the parent: the alignment internal name for longitudinal spaces, the
        /// longitudinal space id for lateral or vertical parts, and Space_SpaceName for bridge or
        /// marine parts.
        /// </summary>
        [DllImport("cdifcrepository.arx")]
        public static extern bool unmanagedAddFacilityPart(
            int facilityType,
            [MarshalAs(UnmanagedType.LPWStr)] string usageType, 
            [MarshalAs(UnmanagedType.LPWStr)] string partType,
            [MarshalAs(UnmanagedType.LPWStr)] string id,
            [MarshalAs(UnmanagedType.LPWStr)] string destId,
            [MarshalAs(UnmanagedType.LPWStr)] string name,
            [MarshalAs(UnmanagedType.LPWStr)] string description);

        /// <summary>
        /// relatedId is a longitudinal space id of the form internal|name. The export path calls
        /// this only after every facility and facility part has been added.
        /// </summary>
        [DllImport("cdifcrepository.arx")]
        public static extern bool unmanagedSetInterference(
                   [MarshalAs(UnmanagedType.LPWStr)] string relatedId,
                   [MarshalAs(UnmanagedType.LPWStr)] string relatingId,
                   [MarshalAs(UnmanagedType.LPWStr)] string interferenceType);
     
        /// <summary>
        /// Called once per entry returned by GetAssemblies, after facilities. spaceName is passed
        /// empty when the chosen version is IFC4.
        /// </summary>
        [DllImport("cdifcrepository.arx", EntryPoint = "unmanagedAddElementAssembly")]
        public static extern bool unamangedAddElementAssembly(
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyName,
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyGuid,
            [MarshalAs(UnmanagedType.LPWStr)] string assemblyType,
            [MarshalAs(UnmanagedType.LPWStr)] string nomeInternoTrac,
            [MarshalAs(UnmanagedType.LPWStr)] string spaceName);



        /// <summary>
        /// Edits the persisted IFC settings. It loads cdifcsettings.xml, falling back to defaults,
        /// and takes the IFC version from CdObjectsManager rather than the file. After the form is
        /// confirmed, it stores the version back and rewrites the XML; cancelling persists nothing.
        /// The instance handed to the form is the one saved, so any edits must land on that object.
        /// </summary>
        public static void BIMSet()
        {
            // Returns silently when CD is not initialized, so no dialog appears.
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato())
                return;

            IDizionarioMgd dictionary = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("CDIFCApp.dll");
            
            // The path is concatenated with no separator, so it only names a file inside the CD
            // folder when GetCDPath ends with one.
            string filepath = CADFactory.GetGeneralUtils().GetCDPath() + "cdifcsettings.xml";

            // A null result covers a missing or unreadable file, and defaults are used in that
            // case. The fresh IfcSettings passed in tells the serializer which type to read.
            IfcSettings settings = (IfcSettings)ObjectSerializer.ReadXML(new IfcSettings() , filepath);
            if( settings == null)
            { 
                settings = new IfcSettings();
            }

            // Init must run before GetIFCVersion, so the version read next comes from an
            // initialized manager.
            CdObjectsManager.Init(false);

            // Overrides whatever version the XML held, so the form always opens on the manager's
            // current version.
            settings.IfcVer = CdObjectsManager.GetIFCVersion();

            FormBimSettings bimSettingsForm = new FormBimSettings(dictionary, settings);
            if (bimSettingsForm.ShowDialog() == DialogResult.OK)
            {
                // The version is stored through CdObjectsManager as well as in the XML, because
                // the next run reads it from the manager, not the file.
                CdObjectsManager.WriteIFCVersion(settings.IfcVer);
                ObjectSerializer.WriteXML(settings, filepath);
            }
        }

        /// <summary>
        /// activationType 2 runs a partial export (isFull false) and 0 runs a full one. Any other
        /// value does nothing.
        /// </summary>
        public static void WriteIFC(int activationType)
        {
            if (activationType == 2)
                new CDIFCApp(false, true);
            else
                if(activationType == 0)
                    new CDIFCApp(true, true);
        }

        /// <summary>
        /// Runs one whole import (write false) or export (write true) run. isFull selects full or
        /// partial scope: for export it decides whether every alignment is collected or only the
        /// first of type 2, and for import it is passed into Settings. Every early exit returns
        /// without throwing, leaving a partly built instance that no caller uses.
        /// </summary>
        public CDIFCApp(bool isFull, bool write)
        {
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato())
                return;

            IDizionarioMgd dictionary = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("CDIFCApp.dll");
            CdObjectsManager.Init(false);
            // Sanity check: the manager must know exactly one object name per BIM_OBJ.Type enum
            // member. On any mismatch the user sees an internal error and nothing else runs.
            if (CdObjectsManager.GetObjectsNames().Count != Enum.GetNames(typeof(BIM_OBJ.Type)).Length)
            {
                MessageBox.Show(null, dictionary.TrMsg("ERRORE INTERNO!\n\n REINSTALLARE IL PRODOTTO."), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Import branch. It always ends with the return below, so the export code is never
            // reached when write is false.
            if (!write)
            {

                // Passes a fresh, empty IFCManagerMgd and false for the export-mode flag, so the
                // form only picks the file and the representation settings.
                FormMain import_form = new FormMain(new IFCManagerMgd(), dictionary, CADFactory.GetGeneralUtils().GetCDPath(), false, isFull);
                if (import_form.ShowDialog() == DialogResult.OK)
                {
                    // This Settings object is passed to the native read first and, after the
                    // filter form adds the import flags, to the native import.
                    Settings settings=new Settings();
                    settings.isFull = isFull;
                    settings.representationType = import_form.getSettings().RepresentationType;
                    int elementCount = 0;
                    // The wait window is closed on both the failure path and the success path
                    // before any further dialog appears.
                    WaitWnd.WaitWndFun waitForm = new WaitWnd.WaitWndFun(dictionary.TrMsg("Caricamento file IFC in corso..."), WaitWnd.GIF_TYPE.Sablier_Gif, Color.AliceBlue, Color.Black);
                    waitForm.Show();
                    if(!unmanagedReadIFC(import_form.GetIFCfile(), settings, ref elementCount))
                    {
                        waitForm.Close();
                        MessageBox.Show(null, dictionary.TrMsg("Versione file IFC non supportata!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    waitForm.Close();
                    List<Tuple<bool, string>> ifcElements = new List<Tuple<bool, string>>();
                    // Names are fetched by index from 0 to elementCount - 1 and all start marked
                    // true, so every element is preselected in the filter form. Each name uses a
                    // new 256-character buffer, and the call's return value is not checked.
                    for(int i = 0; i < elementCount; i++)
                    {
                        StringBuilder builder = new StringBuilder(256);
                        CDIFCApp.unmanagedGetIfcImpElName(i, builder);
                        string name = builder.ToString();
                        Tuple<bool, string> element = new Tuple<bool, string>(true, name);
                        ifcElements.Add(element);
                    }
                    // A read that succeeds but yields zero names only shows a warning; the native
                    // import is not called.
                    if(ifcElements.Count == 0)
                    {
                        MessageBox.Show(null, dictionary.TrMsg("Il file IFC non contiene elementi importabili!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The filter form's choices for existing properties, existing geometry, new
                    // elements and 3D representation are copied into settings before the native
                    // import.
                    FormIfcElementImportFilter filterForm = new FormIfcElementImportFilter(ifcElements, dictionary);
                    if(filterForm.ShowDialog() == DialogResult.OK)
                    {
                        settings.importExistProp = filterForm.IsExistProp;
                        settings.importExistGeom = filterForm.IsExistGeom;
                        settings.importNew = filterForm.IsNew;
                        settings.import3DRepresentionType = filterForm._3DRepresentationType;
                        try
                        {
                            // The log path is the IFC path with ".log" appended, so "model.ifc"
                            // gives "model.ifc.log". It is shown only if the file exists and is
                            // not empty.
                            string logFile = import_form.GetIFCfile() + ".log";
                            // The return value is ignored; whether anything happened is judged
                            // only from the log file. Any exception in this block is swallowed by
                            // the empty catch.
                            CDIFCApp.unmangedImportIfcModel(settings);
                            if (System.IO.File.Exists(logFile))
                            {
                                StreamReader file = new StreamReader(logFile);                        
                                string str = file.ReadToEnd();
                                file.Close();
                                if (str.Length > 0)
                                {
                                    FormLog logForm = new FormLog(dictionary.TrMsg("Informazioni importazione IFC"), logFile, str);
                                    logForm.ShowDialog();
                                }
                            }
                        }
                        catch { }                        
                    }
                }
                return;
            }

            // Stays unassigned unless the main form is confirmed, and it is used only inside that
            // branch.
            Settings impostazioni;
            // Used only to read the stored IFC version, which decides whether alignments are
            // collected below.
            IfcSettings s = new IfcSettings();
            s.IfcVer = CdObjectsManager.GetIFCVersion();
            IFCManagerMgd ifcMgd = new IFCManagerMgd();
            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd generalUtils =CADFactory.GetGeneralUtils();
            string input_tipo = "";

            // A result of 0 or less cancels the export. A result of 5100 with empty text is taken
            // as accepting the default, which is the whole model.
            int result = generalUtils.GetString(0, dictionary.TrMsg("\nSelezione: Intero Modello(I) / Parziale(P) <I>:"), out input_tipo);
            if (result <= 0)
                return;

            if (result == 5100 && input_tipo == "")
                input_tipo = "i";

            // The comparison ignores case, so "I" and "P" are accepted as well. Any other text
            // stops with a message.
            if (input_tipo.ToLower() != "i" && input_tipo.ToLower() != "p")
            {
                MessageBox.Show(null, dictionary.TrMsg("Selezione non valida!"), "CIVIL Design");
                return;
            }

            // The wait cursor is shown only for the whole-model scan, because the partial path
            // prompts the user to select. It is reset once the selection is done.
            if (input_tipo.ToLower() == "i")
            {
                WaitWnd.AnimatedCursors cursors = new WaitWnd.AnimatedCursors();
                Cursor.Current = cursors.Create(WaitWnd.AnimatedCursors.CursorType.Wait);
            }


            //La richiesta viene effettuata solo per l'IFC V4x3
            List<CDFacility> facilities = new List<CDFacility>();
            // Factory 0 is used only to create alignment objects in the IFC4X3 block.
            ITracciatoFactoryMgd tracFactory;
            tracFactory = ITracciatoFactoryMgd.getFactory(0);

            // Alignments and their facilities are collected only when the stored version is
            // IFC4X3. Otherwise ALIGNMENT_elements stays empty, and the culvert and generic BIM
            // lookups below find no alignment match.
            if(s.IfcVer == IfcSettings.IFC4X3)
            {

                // The -4 entries open and close groups. This matches entities that both carry the
                // CD-CIVIL_DESIGN-CD-PD application data and have 5020 POLYLINE, or that have 5020
                // CDTRACCIATO.
                CADDatoArrayMgd filterTrac = new CADDatoArrayMgd();
                    filterTrac.Add(-4, "<or");
                    filterTrac.Add(-4, "<and");
                    filterTrac.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
                    filterTrac.Add(5020, "POLYLINE");
                    filterTrac.Add(-4, "and>");
                    filterTrac.Add(5020, "CDTRACCIATO");
                    filterTrac.Add(-4, "or>");

                CADDatoArrayMgd tracciati = new CADDatoArrayMgd();
                // The "_X" mode scans the whole drawing without prompting, whatever scope the user
                // chose, because alignment names are needed to link other elements.
                entUtils.SSGetEntity(tracciati, "_X", new CADDatoArrayMgd(), null, filterTrac);
                foreach (CADDatoArrayMgd.CADDato tracciato in tracciati)
                {
                    IEntityIDMgd id = tracciato.GetEntityID();
                    // Each alignment gets its own object from the factory, loaded from the entity
                    // id and released at the end of the iteration.
                    ITracciato trac = (ITracciato)tracFactory.getTracciato(0);                    
                    trac.caricaDaId(id);
                    ALIGNMENT_Single_Element element = new ALIGNMENT_Single_Element();

                    // Each DatoMgd is created with the code to query before getDato fills its
                    // stringa. Code 22400 fills Nome and code 22403 fills NomeInternoTrac, which
                    // later links culverts, BIM objects and facilities.
                    DatoMgd dato = new DatoMgd(22400);
                    trac.getDato(dato);
                    element.Nome = dato.stringa;

                    dato = new DatoMgd(22403);
                    trac.getDato(dato);
                    element.NomeInternoTrac = dato.stringa;

                    // The facility is computed for every alignment, even in partial mode. It is
                    // kept only if it has at least one longitudinal space, because the export
                    // below only walks those spaces.
                    CDFacility facility = CdSpacesManager.GetFacilityFromAlignment((ITracciato)trac);

                    if (facility.LongitudinalSpaces.Count > 0)
                    {
                        facilities.Add(facility);                       
                    }

                    string stringHandle = "";
                    id.GetAsciiHandle(ref stringHandle);

                    element.Handle = stringHandle;
                    // Alignments start unselected. Only those with IsToExport set by export time
                    // are added to the native model.
                    element.ObjType = 0;
                    element.IsToExport = false;
                    // Full mode keeps every alignment. Partial mode keeps only the first alignment
                    // whose type is 2 and stops scanning at that point.
                    if (isFull)
                    {
                        ifcMgd.ALIGNMENT_elements.Add(element);
                    }
                    else
                    {
                        if(trac.getTipoTracciato() == 2)
                        {
                            ifcMgd.ALIGNMENT_elements.Add(element);
                            break;
                        }
                    }
                    ((ICDObjectMgd)trac).liberaPtr();
                }
            }

            // Matches entities that carry the CD_BIM application data, or whose 5020 value is
            // POLYLINE, POINT or INSERT. The layer checks below decide what each match becomes.
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
                filter.Add(-4, "<or");
                filter.Add(1001, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                filter.Add(-4, "<or");
                filter.Add(5020, "POLYLINE");
                filter.Add(5020, "POINT");
                filter.Add(5020, "INSERT");               
                filter.Add(-4, "or>");
                filter.Add(-4, "or>");
            CADDatoArrayMgd elements = new CADDatoArrayMgd();
            int count = 0;
            // Full scope scans the drawing with "_X". Partial scope passes a null mode, so the
            // selection is left to the user.
            if (input_tipo.ToLower() == "i")
            {
                count = entUtils.SSGetEntity(elements, "_X", new CADDatoArrayMgd(), null, filter);
            }
            else
            {
                count = entUtils.SSGetEntity(elements, null, null, null, filter);
            }
            Cursor.Current = Cursors.Default;

            // An empty or cancelled selection ends the export before the main form is shown.
            if (count <= 0)
                return;

            // Requests code 8 only, so array[0] is read back below as the entity's layer name. The
            // same array is reused for every entity.
            CADDatoArrayMgd array = new CADDatoArrayMgd();
            array.Add(8);

            foreach (CADDatoArrayMgd.CADDato ent in elements)
            {
                IEntityIDMgd entId = ent.GetEntityID();                
                count = entId.GetDato(array);
                string layer = array[0].GetStringa();
                // The graphical type, together with the layer prefix, decides which element kind
                // an entity becomes.
                int graphicalType = entId.GetGraphicalType();

                // Reset for every entity. ObjType -1 and an empty trace name remain unless
                // extended data supplies values. IsOutsideRepository 0 means the element is added
                // to its list.
                int ObjType = -1;
                int IsOutsideRepository = 0;
                string NomeTraccia = "";
                string LongitudinalSpaceName = "";
                string OtherSpaceDecomposition = "";

                // Order matters: BIM_SEWER3D, BIM_CULVERT3D and BIM_NET- are tested before the
                // generic BIM_ branch, which all of them would also match. Point and polyline
                // checks form a separate chain that runs afterwards for any entity not skipped
                // with continue.
                if (layer.StartsWith("BIM_SEWER3D"))
                {
                    // ramo
                    if (graphicalType == 10042 || graphicalType == 10044)
                    {
                        // CD_BIM layout as read here: [1] ObjType, [3] outside flag, [6] trace
                        // internal name, [9] longitudinal space, [10] other space decomposition.
                        // At least 7 entries are required, and the optional fields are read only
                        // when the count exceeds their index; for example, 10 entries give [9] but
                        // not [10].
                        CADDatoArrayMgd out_arr = new CADDatoArrayMgd();
                        count = entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM, out_arr);
                        if (out_arr.GetCount() >= 7)
                        {
                            IsOutsideRepository = out_arr[3].GetIntero();
                            ObjType = out_arr[1].GetIntero();
                            NomeTraccia = out_arr[6].GetStringa();
                            if (out_arr.GetCount() > 9)
                                LongitudinalSpaceName = out_arr[9].GetStringa();
                            if (out_arr.GetCount() > 10)
                                OtherSpaceDecomposition = out_arr[10].GetStringa();
                        }

                        out_arr = new CADDatoArrayMgd();
                        // Node data is tried first. When present, the entity becomes a node and
                        // continue skips the branch data. Layout: [1] junction name, [2] element
                        // name, and [5] TR handle when there are at least 6 entries.
                        count = entId.GetXData("CD-C_SEWER_DATI_NODI", out_arr);
                        if (out_arr.GetCount() > 0)
                        {
                            SEWER_Single_Element element = new SEWER_Single_Element(out_arr[2].GetStringa(), IFCEXP_CDOBJ.Type.Nodo);
                            element.EntID = entId;
                            element.ObjType = ObjType;
                            element.NomeJunc = out_arr[1].GetStringa();
                            element.NomeInternoTrac = NomeTraccia;
                            element.Layer = layer;
                            element.LongitudinalSpaceName = LongitudinalSpaceName;
                            element.OtherSpaceDecomposition = OtherSpaceDecomposition;
                            if (out_arr.GetCount() >= 6)
                            {
                                element.Handled_TR = out_arr[5].GetStringa();
                            }

                      

                            // An element flagged as outside the repository is still built but not
                            // added. The continue applies either way.
                            if (IsOutsideRepository == 0)
                                ifcMgd.SEWER_Elements.Add(element);
                            continue;
                        }

                        out_arr = new CADDatoArrayMgd();
                        // Branch layout: [1] element name, [2] branch name, and [6] TR handle when
                        // there are at least 7 entries. If neither node nor branch data exists,
                        // the entity falls through to the point and polyline checks.
                        count = entId.GetXData("CD-C_SEWER_DATI_RAMI", out_arr);
                        if (out_arr.GetCount() > 0)
                        {
                            SEWER_Single_Element element = new SEWER_Single_Element(out_arr[1].GetStringa(), IFCEXP_CDOBJ.Type.Ramo);
                            element.EntID = entId;
                            element.ObjType = ObjType;
                            element.NomeRamo = out_arr[2].GetStringa();
                            element.NomeInternoTrac = NomeTraccia;
                            element.Layer = layer;
                            element.LongitudinalSpaceName = LongitudinalSpaceName;
                            element.OtherSpaceDecomposition = OtherSpaceDecomposition;
                            if (out_arr.GetCount() >= 7)
                            {
                                element.Handled_TR = out_arr[6].GetStringa();
                            }

                            if (IsOutsideRepository == 0)
                                ifcMgd.SEWER_Elements.Add(element);
                            continue;
                        }
                    }
                }
                else
                //BIM_CULVERT3D
                if (layer.StartsWith("BIM_CULVERT3D") && graphicalType == 10042)
                {
                    CADDatoArrayMgd out_arr = new CADDatoArrayMgd();
                    entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM, out_arr);
                    if (out_arr.GetCount() >= 7)
                    {
                        IsOutsideRepository = out_arr[3].GetIntero();
                        ObjType = out_arr[1].GetIntero();

                        if (out_arr.GetCount() > 9)
                            LongitudinalSpaceName = out_arr[9].GetStringa();
                        if (out_arr.GetCount() > 10)
                            OtherSpaceDecomposition = out_arr[10].GetStringa();
                    }

                    out_arr = new CADDatoArrayMgd();
                    // Needs at least 3 entries: [1] is the culvert name and [2] the handle of
                    // another entity, whose own [2] in the same application data gives the
                    // alignment internal name.
                    count = entId.GetXData("CD-C_CULVERTHY8", out_arr);
                    if (out_arr.GetCount() >= 3)
                    {
                        CULVERT_Single_Element element = new CULVERT_Single_Element(out_arr[1].GetStringa());

                        string handle =  out_arr[2].GetStringa();
                    

                        IDatabaseMgd db = null;
                        // If no database is returned, not_outside stays empty, and only an
                        // alignment with an empty internal name could then match.
                        CADFactory.GetGeneralUtils().GetCurDb(out db);

                        string not_outside = "";
                        if(db != null)
                        {
                            IEntityIDMgd id_alig = null;
                            db.GetEntityID(out id_alig, handle);
                            out_arr = new CADDatoArrayMgd();
                            // If the handle resolves to nothing, id_alig may stay null and no
                            // data is read.
                            if (id_alig != null)
                                count = id_alig.GetXData("CD-C_CULVERTHY8", out_arr);
                            if (out_arr.GetCount() >= 3)
                            {
                                not_outside = out_arr[2].GetStringa();
                            }
                        }

                        // The loop does not stop at a match, so when several alignments share the
                        // internal name, the last one sets Handled_TR and NomeInternoTrac.
                        foreach (ALIGNMENT_Single_Element element_ALIG in ifcMgd.ALIGNMENT_elements)
                        {
                            if (not_outside == element_ALIG.NomeInternoTrac)
                            {
                                element.Handled_TR = element_ALIG.Nome;
                                element.NomeInternoTrac = element_ALIG.NomeInternoTrac;
                            }
                        }      
                        string out_str = "";
                        entId.GetAsciiHandle(ref out_str);
                        element.Handle = out_str;
                        element.ObjType = ObjType;
                        element.Layer = layer;
                        element.LongitudinalSpaceName = LongitudinalSpaceName;
                        element.OtherSpaceDecomposition = OtherSpaceDecomposition;
                        // Culverts flagged as outside the repository are skipped. Culverts without
                        // the CD-C_CULVERTHY8 data are never built at all.
                        if (IsOutsideRepository == 0)
                        {
                            ifcMgd.CULVERT_Elements.Add(element);
                        }
                    }
                }
                else
                // BIM_NET
                if (layer.StartsWith("BIM_NET-"))
                {
                    //ramo
                    if (graphicalType == 10042 || graphicalType == 10044)
                    {
                        // Reads the same CD_BIM layout as the sewer branch. Missing fields keep
                        // their per-entity defaults.
                        CADDatoArrayMgd out_arr = new CADDatoArrayMgd();
                        count = entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM, out_arr);
                        if (out_arr.GetCount() >= 7)
                        {
                            IsOutsideRepository = out_arr[3].GetIntero();
                            ObjType = out_arr[1].GetIntero();
                            NomeTraccia = out_arr[6].GetStringa();
                            if (out_arr.GetCount() > 9)
                                LongitudinalSpaceName = out_arr[9].GetStringa();
                            if (out_arr.GetCount() > 10)
                                OtherSpaceDecomposition = out_arr[10].GetStringa();
                        }

                        out_arr = new CADDatoArrayMgd();
                        // CD-C_NETWORKS needs at least 5 entries, or the entity is skipped
                        // entirely. [4] equal to "LINK" gives a link; any other value gives a
                        // node. [3] is the element name and [1] the node or branch name.
                        count = entId.GetXData("CD-C_NETWORKS", out_arr);
                        IFCEXP_CDOBJ.Type element_type = IFCEXP_CDOBJ.Type.Link;

                        if (out_arr.GetCount() < 5)
                            continue;

                        if (out_arr[4].GetStringa() != "LINK")
                            element_type = IFCEXP_CDOBJ.Type.Node;

                        NET_Single_Element element = new NET_Single_Element(out_arr[3].GetStringa(), element_type);
                        element.EntID = entId;
                        if (element_type == IFCEXP_CDOBJ.Type.Node)
                            element.NomeNodo = out_arr[1].GetStringa();
                        else
                            element.NomeRamo = out_arr[1].GetStringa();

                        string out_str = "";
                        entId.GetAsciiHandle(ref out_str);
                        element.Handle = out_str;
                        element.ObjType = ObjType;
                        element.Layer = layer;
                        element.LongitudinalSpaceName = LongitudinalSpaceName;
                        element.OtherSpaceDecomposition = OtherSpaceDecomposition;
                        if (IsOutsideRepository == 0)
                            ifcMgd.NET_elements.Add(element);


                    } 
                    else
                    {
                        // Other graphical types on BIM_NET- layers are skipped, so they never
                        // reach the point or polyline checks.
                        continue;
                    }
                }
                else
                if (layer.StartsWith("BIM_"))
                {
                    // Generic BIM objects need more than 4 CD_BIM entries so that [1] and [3]
                    // exist. An ObjType of 0 is skipped. With exactly 5 entries, the object is
                    // kept but has no alignment link, spaces or assembly data.
                    if (graphicalType == 10042 || graphicalType == 10044)
                    {
                        CADDatoArrayMgd out_arr = new CADDatoArrayMgd();
                        count = entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM, out_arr);
                        int arrcount = out_arr.GetCount();
                        if (arrcount <= 4)
                            continue;

                        ObjType = out_arr[1].GetIntero();
                        if (ObjType == 0)
                            continue;

                        string outsProp_ALIG = "";
                        if (arrcount >= 7)
                        {
                            outsProp_ALIG = out_arr[6].GetStringa();
                        }
                        if (arrcount > 9)
                            LongitudinalSpaceName = out_arr[9].GetStringa();
                        if (arrcount > 10)
                            OtherSpaceDecomposition = out_arr[10].GetStringa();


                        // v. 3.9.19, Added these
                        string AssemblyGuid = "";
                        // Assembly data is optional: [11] holds the guid and [12] the type. Both
                        // stay empty when the array is shorter, and GetAssemblies groups on them
                        // later.
                        if (arrcount > 11)
                            AssemblyGuid = out_arr[11].GetStringa();
                        string AssemblyType = "";
                        if (arrcount > 12)
                            AssemblyType = out_arr[12].GetStringa();


                        OBJ3D_Single_Element element = new OBJ3D_Single_Element(layer);
                        element.ObjType = ObjType;

                        // As with culverts, the last alignment whose internal name equals [6]
                        // wins, and no match leaves the trace fields unset.
                        foreach (ALIGNMENT_Single_Element element_ALIG in ifcMgd.ALIGNMENT_elements)
                        {
                            if (outsProp_ALIG == element_ALIG.NomeInternoTrac)
                            {
                                element.Handled_TR = element_ALIG.Nome;
                                element.NomeInternoTrac = element_ALIG.NomeInternoTrac;
                            }
                        }
                        string out_str = "";
                        entId.GetAsciiHandle(ref out_str);
                        element.Handle = out_str;
                        element.LongitudinalSpaceName = LongitudinalSpaceName;
                        element.OtherSpaceDecomposition = OtherSpaceDecomposition;


                        //v3.9.19
                        element.AssemblyGuid = AssemblyGuid;
                        element.AssemblyType = AssemblyType;


                        // The outside flag is read directly from [3]; 0 adds the object.
                        // Non-matching graphical types fall through to the point checks.
                        if (out_arr[3].GetIntero() == 0)
                            ifcMgd.OBJ3D_Elements.Add(element);


                    }
                }

                // Matches points on BIM_PNT_ layers with graphical type 10029, or CD points on
                // CD-PX-BIM_ layers with type 10032. The required suffix is the translated
                // "PUNTO", so which layers match depends on the active dictionary.
                if ((layer.StartsWith("BIM_PNT_") && (graphicalType == 10029)) ||
                       (layer.StartsWith("CD-PX-BIM_") && layer.EndsWith(dictionary.TrMsg("PUNTO")) && graphicalType == 10032)) //Il punto di CD ha il tipo grafico anomalo...
                {
                    //punto
                    ObjType = 7;
                    // Points are always added with ObjType 7. No extended data or outside flag is
                    // checked.
                    POINT_Single_Element element = new POINT_Single_Element(layer);
                    element.ObjType = ObjType;
                    string out_str = "";
                    entId.GetAsciiHandle(ref out_str);
                    element.Handle = out_str;
                    if(graphicalType== 10032)
                        element.IsCDPunto = true;
                    ifcMgd.POINT_elements.Add(element);
                }
                else
                if (layer.StartsWith("BIM_2DP_") || layer.StartsWith("BIM_3DP"))
                {
                    //polilinea
                    if (graphicalType == 10022 || graphicalType == 10023)
                    {
                        // Polylines on BIM_2DP_ or BIM_3DP layers get ObjType 7. Is2D is true only
                        // for graphical type 10022, and other graphical types are ignored.
                        ObjType = 7;
                        POLYLINE_Single_Element element = new POLYLINE_Single_Element(layer);
                        element.ObjType = ObjType;
                        string out_str = "";
                        entId.GetAsciiHandle(ref out_str);
                        element.Handle = out_str;
                        if (graphicalType == 10022)
                            element.Is2D = true;
                        else element.Is2D = false;
                        ifcMgd.POLYLINE_elements.Add(element);
                    }
                }
            }           


            // The main form now receives the populated manager in export mode, so the user chooses
            // which collected elements to export.
            string path_cd = CADFactory.GetGeneralUtils().GetCDPath();
            FormMain main_form = new FormMain(ifcMgd, dictionary, path_cd, true, isFull);
            if (main_form.ShowDialog() == DialogResult.OK)
            {
                // Copies every export option out of the form. The three import flags are forced to
                // false because this Settings object drives an export.
                impostazioni = new Settings();
                impostazioni.representationType = main_form.getSettings().RepresentationType;
                impostazioni.isFull = isFull;
                impostazioni.isCDPunto = false;
                impostazioni.pointThick = main_form.getSettings().PointThick;
                impostazioni.polyThick = main_form.getSettings().PolyThick;
                impostazioni.isPolyPntSolid = main_form.getSettings().IsPolyPntSolid;           
                impostazioni.givenName = main_form.getSettings().GivenName;
                impostazioni.familyName = main_form.getSettings().FamilyName;
                impostazioni.organization = main_form.getSettings().Organization;             
                impostazioni.ifcVer = main_form.getSettings().IfcVer;
                impostazioni.importExistGeom = impostazioni.importExistProp = impostazioni.importNew = false;
                impostazioni.alignment_offset = main_form.getSettings().Alignment_offset;
                impostazioni.isTraslazione = main_form.getSettings().IsModelTraslation;
                Point3DMgd pntFrom = main_form.getSettings().PntFrom;
                Point3DMgd pntTo = main_form.getSettings().PntTo;
                // The translation vector is PntTo minus PntFrom; for example, from (10,20,0) to
                // (110,70,5) gives (100,50,5). It is zero when translation is off.
                if (impostazioni.isTraslazione)
                {                    
                   impostazioni.X_vect = pntTo.x - pntFrom.x;
                   impostazioni.Y_vect = pntTo.y - pntFrom.y;
                   impostazioni.Z_vect = pntTo.z - pntFrom.z;
                }
                else
                {
                   impostazioni.X_vect = 0;
                   impostazioni.Y_vect = 0;
                   impostazioni.Z_vect = 0;
                }
                impostazioni.spaceDecomposition = main_form.getSettings().SpaceDecomposition;
                impostazioni.splitLV_ByLayer = main_form.getSettings().SplitLV_ByLayer;

              

                // The model is named after the output file without its extension, so
                // "out/road.ifc" gives "road". A return of 0 aborts before anything is added.
                if (CDIFCApp.unmanagedInitIFCModel(Path.GetFileNameWithoutExtension(main_form.GetIFCfile()), impostazioni) == 0)
                {
                    MessageBox.Show(null, dictionary.TrMsg("ERRORE INTERNO!\n\nREINSTALLARE IL PRODOTTO!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                // Uses the version chosen in the form, while alignments and facilities were
                // collected only if the stored version was IFC4X3. If the two differ, the lists
                // here may be empty.
                if (impostazioni.ifcVer == CdObjectsManager.IFC4X3)
                {
                    foreach (ALIGNMENT_Single_Element el in ifcMgd.ALIGNMENT_elements)
                    {
                        if (el.IsToExport)
                        {
                            // Only alignments the user marked for export are added, identified by
                            // handle. The optional LVSpaceName is left empty.
                            unmanagedAddElementToIFCModel((int)el.ElementType, el.Handle, impostazioni);
                        }
                    }

               

                    // spaceDecomposition acts as a level. Any value above 0 adds alignment
                    // facilities and longitudinal spaces. Above 1 also adds parts from
                    // GetLVSpaces, typed lateral for 2 and vertical for any higher value.
                    if(impostazioni.spaceDecomposition > 0)
                    {
                        List<Tuple<string, string, string>> interference = new List<Tuple<string, string, string>>();
                        foreach (CDFacility cdf in facilities)
                        {
                            // Facilities are added only for alignments selected for export. Their
                            // facility type is 0 when TipoTrac is 2 and 1 otherwise.
                            if (ifcMgd.IsAlignmentToExport(cdf.NomeInternoTrac))
                            {
                                int ftype = cdf.TipoTrac == 2 ? 0 : 1;
                                unmanagedAddFacility(ftype, cdf.NomeTrac, cdf.NomeInternoTrac, "NOTDEFINED");
                                cdf.LongitudinalSpaces.ForEach((t) =>
                                {

                                    // The longitudinal id joins the alignment internal name and
                                    // the space name with "|", so "T1" and "S1" give "T1|S1". This
                                    // id is the parent of lateral and vertical parts and the
                                    // related side of interferences.
                                    string idlong = cdf.NomeInternoTrac + "|" + t.Name;
                                    // Chainages use two decimals, so ProgI 12.5 and ProgF 340 give
                                    // "Chainage: 12.50 - 340.00". The decimal separator follows
                                    // the current culture.
                                    string str = "Chainage: " + $"{t.ProgI:0.00}" + " - " + $"{t.ProgF:0.00}";
                                    unmanagedAddFacilityPart(ftype, CDLongitudinalSpace.GlobalType, t.Spacetype, idlong, cdf.NomeInternoTrac, t.Name, str);

                                    // An interference is recorded only when both the relating
                                    // space and the type are non-empty. It is sent later, once all
                                    // facilities exist.
                                    if (t.SpaceInterfereRelating != "" && t.InterferenceType != "")
                                    {
                                        interference.Add(new Tuple<string, string, string>(idlong, t.SpaceInterfereRelating, t.InterferenceType));
                                    }

                                    if(impostazioni.spaceDecomposition > 1)
                                    {
                                        List<LVSpace> lvspaces = ifcMgd.GetLVSpaces(impostazioni.spaceDecomposition, ftype, cdf.NomeInternoTrac, t.Name, impostazioni.splitLV_ByLayer);
                                        string usage = impostazioni.spaceDecomposition == 2 ? CDLateralSpaces.GlobalType : CDVerticalSpaces.GlobalType;
                                        lvspaces.ForEach((u) =>
                                        {
                                            unmanagedAddFacilityPart(ftype, usage, u.SpaceType, u.Id, idlong, u.Name, u.Description);
                                        });
                                    }

                                });
                            }
                        }

                        // pm holds facility names already added and pm_fp holds part ids already
                        // added. Many elements can share one bridge or marine space, but each
                        // facility and part is sent only once.
                        List<string> pm = new List<string>();
                        List<string> pm_fp = new List<string>();
                        // Only culvert, sewer, network and generic BIM elements are checked for
                        // bridge or marine spaces. Points, polylines and alignments are not.
                        List<SingleElement> outSpaces = new List<SingleElement>();
                        outSpaces.AddRange(ifcMgd.CULVERT_Elements);
                        outSpaces.AddRange(ifcMgd.SEWER_Elements);
                        outSpaces.AddRange(ifcMgd.NET_elements);
                        outSpaces.AddRange(ifcMgd.OBJ3D_Elements);
                        outSpaces.ForEach((t) =>
                        {
                            // A decomposition string that starts with BRIDGE gives facility type
                            // 2; one that starts with MARINEFACILITY gives type 3. Other values
                            // and unselected elements are ignored.
                            if (t.OtherSpaceDecomposition.StartsWith(CDOtherSpace.BRIDGE) ||
                                t.OtherSpaceDecomposition.StartsWith(CDOtherSpace.MARINEFACILITY))
                            {
                                if(t.IsToExport)
                                {
                                    int ftype = t.OtherSpaceDecomposition.StartsWith(CDOtherSpace.BRIDGE) ? 2 : 3;

                                    CDOtherSpace cdo = new CDOtherSpace(t.OtherSpaceDecomposition);
                                    // Deduplication uses SpaceName alone. Two spaces with
                                    // different Space values but the same SpaceName produce only
                                    // the first facility, and both use that facility's id.
                                    if (!pm.Contains(cdo.SpaceName))
                                    {
                                        pm.Add(cdo.SpaceName);
                                        unmanagedAddFacility(ftype, cdo.SpaceName, cdo.Space + "_" + cdo.SpaceName, cdo.SpaceType);
                                    }
                                    string id = t.OtherSpaceDecomposition;
                                    if (!pm_fp.Contains(id))
                                    {
                                        pm_fp.Add(id);
                                        unmanagedAddFacilityPart(ftype, cdo.UsageType, cdo.PartType, id, cdo.Space + "_" + cdo.SpaceName, cdo.PartType, "");
                                    }

                                }
                                
                            }
                        });

                        // Interferences are sent only after every alignment, bridge and marine
                        // facility part has been added.
                        foreach(Tuple<string, string, string> tup in interference)
                        {
                            unmanagedSetInterference(tup.Item1, tup.Item2, tup.Item3);
                        }


                    }
                }

                
              
                
                // Assemblies are added for every IFC version, not just IFC4X3. The space
                // decomposition level is passed so the manager can group them.
                Dictionary<string, AssemblyElement> assemblies  = ifcMgd.GetAssemblies(impostazioni.spaceDecomposition);
                foreach (string key in assemblies.Keys)
                {
                    AssemblyElement elem = assemblies[key];
                    // For IFC4, the assembly is sent without a space name.
                    if (impostazioni.ifcVer == CdObjectsManager.IFC4)
                    {
                        elem.SpaceName = "";
                    }
                    unamangedAddElementAssembly(elem.Name, elem.Guid, elem.Type, elem.NI_trac, elem.SpaceName);
                }

                // The remaining work is handed to WaitForm with the manager, the output path and
                // the settings.
                WaitForm waitForm = new WaitForm(dictionary, ifcMgd, main_form.GetIFCfile(), impostazioni);
                waitForm.ShowDialog();
            }

            return;

        }

        /// <summary>
        /// Importa i file Ifc e crea i corrispondenti elementi CD
        /// </summary>
        public static void ImpIFC(int activationType)
        {
            // Mirrors WriteIFC for import: 2 gives a partial import and 0 a full import. Other
            // values do nothing.
            if (activationType == 2)
                new CDIFCApp(false, false);
            else
                if (activationType == 0)
                    new CDIFCApp(true, false);

        }

        /// <summary>
        /// Locks the current document and creates a block table record named "*X" with its base
        /// point at the origin. It draws two lines (entity type 10020) owned by that record,
        /// inserts two references to it at (1000,1000,0) and (2000,2000,0), and unlocks. blockRefId
        /// ends up holding only the second reference.
        /// </summary>
        public static void TestCreateBlock()
        {
            // The lock is released only by the final call, so every step in between runs on the
            // locked document.
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            IEntityUtilsMgd entity = CADFactory.GetEntityUtils();
            ITableUtilsMgd table = CADFactory.GetTableUtils();


            ITableRecordIDMgd tableId = null;
            CADDatoArrayMgd arr = new CADDatoArrayMgd();
            arr.Add(10, new Point3DMgd(0, 0, 0));
            table.AddTableRecord(out tableId, 10053, "*X", arr);

            CADDatoArrayMgd segm1 = new CADDatoArrayMgd();
            segm1.Add(10, new Point3DMgd(100, 100, 100));
            segm1.Add(11, new Point3DMgd(200, 200, 200));

            CADDatoArrayMgd segm2 = new CADDatoArrayMgd();
            segm2.Add(10, new Point3DMgd(50, 100, 100));
            segm2.Add(11, new Point3DMgd(80, 200, 200));
      

            IEntityIDMgd id_line1 = null;
            IEntityIDMgd id_line2 = null;
            entity.DrawEntity(out id_line1, 10020, segm1, tableId);
            entity.DrawEntity(out id_line2, 10020, segm2, tableId);


            IBlockRefIDMgd blockRefId = null;
            CADDatoArrayMgd block1 = new CADDatoArrayMgd();
            block1.Add(10, new Point3DMgd(1000, 1000, 0));
            entity.DrawBlockRef(out blockRefId, tableId, block1);

            block1 = new CADDatoArrayMgd();
            block1.Add(10, new Point3DMgd(2000, 2000, 0));
            entity.DrawBlockRef(out blockRefId, tableId, block1);

            CADFactory.GetGeneralUtils().LockCurDoc(false);
        }
    }
}
