/*
 * Static helpers that find, create, tag and display 3D objects and road-sign geometry in the
 * current drawing through the CAD managed API. Most methods build a CADDatoArrayMgd filter, select
 * entities with SSGetEntity, and read or write extended data (XData) under registered application
 * names. The Obj3D record is written by SetEntityObject3DData and read back by GetObject3DData at
 * fixed positions, so the two must change together; DefineObjects3D adds classification and
 * material records next to it. The sign builders chain Offset2DPolyByWidth, Poly2DMod, Point2DMod,
 * PolyToDtm and Mesh2PolyStrip to drape 2D geometry onto a terrain layer, build meshes from the
 * faces, then erase the helper entities. Drawing edits are mostly wrapped in
 * LockCurDoc(true)/LockCurDoc(false) pairs, and the six static int fields carry system variables
 * from impostaVarStd to ripristinaVar.
 */
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDGeometryMix;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;
using Quatania.CDBIM_Classifications;
using Quatania.CDBIM_Materials;
using Quatania.CDBIM_Objects;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using System.Security.Cryptography;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Drawing;

namespace TALVIVIO
{
    //Ultili al CADFactory
    public static class CadUtility
    {
        /// <summary>
        /// Saved values of six system variables. impostaVarStd fills them before forcing standard
        /// values and ripristinaVar writes them back. As static ints they start at 0, so calling
        /// ripristinaVar before any impostaVarStd sets all six variables to 0.
        /// </summary>
        private static int echo;
        private static int blip;
        private static int snap;
        private static int limite;
        private static int filedia;
        private static int dimzin;
        //SetActiveWindow
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hwnd);
        //EnableWindow
        [DllImport("user32.dll")]
        static extern bool EnableWindow(IntPtr HWnd, bool Enabled);
        //SetFocus
        [DllImport("user32.dll")] // SetFocus
        static extern IntPtr SetFocus(IntPtr hwnd);

        #region Generic Utility
        /// <summary>
        /// Returns alignment objects found anywhere in the drawing. With isFull true, every entity
        /// that loads as an alignment is returned. With isFull false, only horizontal-axis
        /// alignments (ASSEORIZZONTALE) are kept, and the loop stops as soon as one is in the list,
        /// so the result holds at most one element. The result is empty when nothing matches.
        /// </summary>
        public static List<ITracciato> GetAllAlignments(bool isFull)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            // One factory for the alignment layer type; each selected entity gets a fresh
            // alignment object from it, so the returned objects are independent of each other.
            ITracciatoFactoryMgd fac = ITracciatoFactoryMgd.getFactory((int)CDLAYER.CDLVAG_TRACCIATO);

            List<ITracciato> lstReturn = new List<ITracciato>();

            // The filter reads as: (POLYLINE carrying XData of app "CD-CIVIL_DESIGN-CD-PD") OR
            // (parent name CDTRACCIATO). The "<or"/"<and" and "and>"/"or>" items open and close
            // the groups, and their order in the array sets the grouping.
            CADDatoArrayMgd typeData = new CADDatoArrayMgd();
            typeData.Add((int)CADDATOTYPE.CADDATO_STARTFILTER_OR, "<or");
            typeData.Add((int)CADDATOTYPE.CADDATO_STARTFILTER_AND, "<and");
            typeData.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, "CD-CIVIL_DESIGN-CD-PD");
            typeData.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "POLYLINE");
            typeData.Add((int)CADDATOTYPE.CADDATO_ENDFILTER_AND, "and>");
            typeData.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "CDTRACCIATO");
            typeData.Add((int)CADDATOTYPE.CADDATO_ENDFILTER_OR, "or>");

            CADDatoArrayMgd entities = new CADDatoArrayMgd();
            // The "_X" mode selects from the whole drawing without asking the user, in the manner
            // of the CAD's ssget "X"; the empty array and null stand for no pick points.
            enUt.SSGetEntity(entities, "_X", new CADDatoArrayMgd(), null, typeData);
            foreach (CADDatoArrayMgd.CADDato ent in entities)
            {
                IEntityIDMgd entId = ent.GetEntityID();
                ITracciato tracc = (ITracciato)fac.getTracciato();
                // caricaDaId returns a positive value only when the entity's data loads as an
                // alignment; entities that fail to load are skipped silently.
                if (tracc.caricaDaId(entId) > 0)
                {
                    if (isFull || tracc.getTipoTracciato() == (int)CDTRACCIATO.ASSEORIZZONTALE)
                    {
                        // This test sits before Add, so with isFull false the second matching
                        // horizontal alignment ends the loop without being added. Example: three
                        // horizontal axes A, B, C in selection order give [A].
                        if (lstReturn.Count == 1 && isFull == false)
                            break;
                        lstReturn.Add(tracc);
                    }
                }
            }
            return lstReturn;
        }
        /// <summary>
        /// Fills m3d from 3DFACE entities on layers whose name starts with "3D_" and that carry an
        /// XData section whose app name starts with "CD-C_SEZAUT3D". Each such face becomes a
        /// Model3DElement holding layer colour, object id, block name, station and alignment name,
        /// and the per-layer id and block indexes in m3d are extended. Returns 1 on success; on any
        /// exception it stores the message in errMsg and returns 0, keeping whatever was added
        /// before the failure.
        /// </summary>
        public static int LoadModel3DElements(ref Model3D m3d, ref string errMsg)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();

            CADDatoArrayMgd typeData = new CADDatoArrayMgd();
            typeData.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "3DFACE");
            CADDatoArrayMgd entities = new CADDatoArrayMgd();
            // All 3DFACE entities in the drawing are taken; the layer and XData tests below decide
            // which ones count.
            enUt.SSGetEntity(entities, "X", new CADDatoArrayMgd(), null, typeData);
            try
            {
                foreach (CADDatoArrayMgd.CADDato ObjEnt in entities)
                {
                    IEntityIDMgd entId = ObjEnt.GetEntityID();

                    // The layer name comes from the entity first; the layer record found by that
                    // name then supplies the colour and the off and frozen flags.
                    CADDatoArrayMgd dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_LAYERNAME);
                    entId.GetDato(dat);
                    string layer = dat[0].GetStringa();

                    ILayerIDMgd layerId = null;
                    // layerId is an out value; the next GetDato call expects it to be set, so an
                    // entity whose layer cannot be found ends the load through the catch block.
                    tabUt.FindLayerByName(out layerId, layer);

                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_COLOR);
                    dat.Add((int)CADDATOTYPE.CADDATO_ISOFF);
                    dat.Add((int)CADDATOTYPE.CADDATO_ISFROZEN);
                    layerId.GetDato(dat);
                    int color = dat[0].GetIntero();
                    // state is the sum of the off and frozen flags, so it is 0 only when both are
                    // 0. Example: off 1 and frozen 0 give 1, and the element is stored with IsUsed
                    // false.
                    int state = dat[1].GetIntero() + dat[2].GetIntero();
                    string trName = "";

                    // Only faces on layers named with the "3D_" prefix are loaded; other 3DFACE
                    // entities are ignored.
                    if (layer.StartsWith("3D_"))
                    {
                        // Lay_ids and LayBlock_ids are created together for a new layer, so later
                        // code can index both by the same key without another check.
                        if (!m3d.Lay_ids.ContainsKey(layer))
                        {
                            m3d.Lay_ids.Add(layer, new List<int>());
                            m3d.LayBlock_ids.Add(layer, new List<BlockIds>());
                        }
                        // Lay_state keeps the state read for the first face seen on each layer;
                        // later faces on the same layer do not change it.
                        if (!m3d.Lay_state.ContainsKey(layer))
                            m3d.Lay_state.Add(layer, state);

                        CADDatoArrayMgd xdata = new CADDatoArrayMgd();
                        entId.GetXData(xdata);
                        bool isCorrDtm = false;
                        bool isCorrect = false;

                        int id = -1;
                        string block = "";
                        double prog = 0.0;
                        // Records with fewer than six XData items are skipped as a whole, even if
                        // they carry a matching app name.
                        if (xdata.GetCount() >= 6)
                        {
                            // Items are walked in order. Each app-name item switches isCorrDtm on
                            // or off, so integer, string and double items are taken only inside a
                            // matching section; isCorrect stays true once any matching section was
                            // seen. If a section holds several values of one kind, the last one
                            // wins.
                            for (int i = 0; i < xdata.GetCount(); i++)
                            {
                                CADDatoArrayMgd.CADDato xdataDati = xdata[i];
                                if (xdataDati.Tipo == (int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME)
                                {
                                    string adopId = xdataDati.GetStringa();
                                    if (adopId.StartsWith("CD-C_SEZAUT3D"))
                                    {
                                        isCorrDtm = true;
                                        isCorrect = true;
                                        // The prefix "CD-C_SEZAUT3D" is 13 characters, so
                                        // Substring(13) leaves the alignment internal name.
                                        // Example: "CD-C_SEZAUT3DAX1" gives "AX1".
                                        trName = adopId.Substring(13);
                                    }
                                    else
                                    {
                                        isCorrDtm = false;
                                    }
                                }
                                if (isCorrDtm)
                                {
                                    if (xdataDati.Tipo == (int)CADDATOTYPE.CADDATO_XDATA_INTEGER32)
                                    {
                                        id = xdataDati.GetIntero();
                                    }
                                    else if (xdataDati.Tipo == (int)CADDATOTYPE.CADDATO_XDATA_STRING)
                                    {
                                        block = xdataDati.GetStringa();
                                    }
                                    else if (xdataDati.Tipo == (int)CADDATOTYPE.CADDATO_XDATA_DOUBLE)
                                    {
                                        prog = xdataDati.GetDouble();
                                    }
                                }
                            }

                            // Elements are created only when a matching section was found; faces
                            // with other XData add nothing to m3d.Elements.
                            if (isCorrect)
                            {
                                Model3DElement element = new Model3DElement();
                                element.Layer = layer;
                                element.ColorIndex = color;
                                element.Obj3DId = id;
                                element.Blocco = block;
                                element.Prog = prog;
                                element.EntID = entId;
                                element.TracInternalName = trName;
                                // A face is marked used only when its layer is both on and thawed,
                                // i.e. state 0.
                                element.IsUsed = state == 0;

                                m3d.Elements.Add(element);

                                // Lay_ids keeps each object id once per layer, however many faces
                                // share it.
                                if (!m3d.Lay_ids[layer].Contains(id)) m3d.Lay_ids[layer].Add(id);

                                // LayBlock_ids groups the ids of a layer by block name: a new
                                // BlockIds entry is created on the first block name seen, and
                                // later ids are appended without duplicates.
                                var el = m3d.LayBlock_ids[layer].FirstOrDefault(t => t.BlockName == block);
                                if (el == null)
                                {
                                    el = new BlockIds();
                                    el.BlockName = block;
                                    el.Ids.Add(id);
                                    m3d.LayBlock_ids[layer].Add(el);
                                }
                                else if (!el.Ids.Contains(id))
                                    el.Ids.Add(id);

                                // TracNames is keyed by alignment internal name with an empty
                                // value; LoadTracNames, called after the loop, works on this set.
                                if (!m3d.TracNames.Keys.Contains(trName))
                                    m3d.TracNames.Add(trName, "");
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception ends the whole load; elements added before it stay in m3d, and
                // LoadTracNames is not called.
                errMsg = err.Message;
                return 0;
            }

            // LoadTracNames runs only after every face was processed without an exception.
            m3d.LoadTracNames();
            return 1;
        }

        #endregion
        #region Load-Save Functions
        // Hydraulic
        public static int LoadHydraulics(ref Hydraulics hyd)
        {
            // Lists sewer networks and culverts found in the drawing into hyd. Networks come from
            // entities with XData app CD-C_SEWER_IMPOSTAZIONI on layer CD-RISERVATO, and culverts
            // from block references with XData app CD-C_CULVERTHY8. Returns the sum of the two
            // SSGetEntity results.
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            CADDatoArrayMgd sewerTypes = new CADDatoArrayMgd();
            // Both conditions are grouped by "<and"/"and>", so an entity must carry the app data
            // and lie on layer CD-RISERVATO.
            sewerTypes.Add((int)CADDATOTYPE.CADDATO_STARTFILTER_AND, "<and");
            sewerTypes.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, "CD-C_SEWER_IMPOSTAZIONI");
            sewerTypes.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, "CD-RISERVATO");
            sewerTypes.Add((int)CADDATOTYPE.CADDATO_ENDFILTER_AND, "and>");

            CADDatoArrayMgd entities = new CADDatoArrayMgd();
            int n1 = enUt.SSGetEntity(entities, "X", new CADDatoArrayMgd(), null, sewerTypes);
            CADDatoArrayMgd xdatas = new CADDatoArrayMgd();
            foreach (CADDatoArrayMgd.CADDato ObjEnt in entities)
            {
                IEntityIDMgd entId = ObjEnt.GetEntityID();
                entId.GetXData(xdatas);
                // The network name is the third XData item (index 2), so records with two items or
                // fewer are skipped.
                if (xdatas.GetCount() > 2)
                {
                    string name = xdatas[2].GetStringa();
                    Sewer s = new Sewer();
                    s.NomeRete = name;
                    hyd.RetiSewer.Add(s);
                }
            }

            // Culverts are INSERT entities carrying CD-C_CULVERTHY8 data; the last argument passes
            // the 3D block reference type to the selection.
            CADDatoArrayMgd CulvertTypes = new CADDatoArrayMgd();
            CulvertTypes.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, "CD-C_CULVERTHY8");
            CulvertTypes.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "INSERT");
            int n2 = enUt.SSGetEntity(entities, "X", new CADDatoArrayMgd(), null, CulvertTypes, (int)GRAPHIC_ENTITY_TYPE.TYPE_3DBLOCKREF);
            xdatas = new CADDatoArrayMgd();
            foreach (CADDatoArrayMgd.CADDato ObjEnt in entities)
            {
                IEntityIDMgd entId = ObjEnt.GetEntityID();
                entId.GetXData(xdatas);
                string hdl = "";
                // The ASCII handle is stored on the Culvert so the block reference can be found
                // again later.
                entId.GetAsciiHandle(ref hdl);
                // Index 4 holds the culvert name and index 3 the associated alignment name; a
                // record needs at least five items to be read.
                if (xdatas.GetCount() > 4)
                {
                    string name = xdatas[4].GetStringa();
                    string type = xdatas[3].GetStringa();
                    Culvert c = new Culvert();
                    c.Nome = name;
                    c.NomeTracciatoAssociato = type;
                    c.Handle = hdl;
                    hyd.Cultverts.Add(c);
                }
            }

            // The sum of the two selection results, not the number of items added to hyd, since
            // records too short to read are skipped.
            return (n1 + n2);
        }
        /// <summary>
        /// Builds one 3D object from the given faces on a layer created or updated with
        /// layerColorIndex, then finds the longitudinal space that the object's plan centre falls
        /// into along the alignment named trName and writes the Obj3D XData record. Returns SOLID3D
        /// when the creator returned 1, MESH when it returned 2, and NONE otherwise.
        /// </summary>
        public static OBJECT3D_TYPE DrawObject3D(out IEntityIDMgd obj3D_ID, CADDatoArrayMgd facesIDs, string layer, int layerColorIndex, double lengthObj3D, string mode3d, string trName, List<ITracciato> tracciati)
        {
            CADDatoArrayMgd layData = new CADDatoArrayMgd();
            layData.Add((int)CADDATOTYPE.CADDATO_COLOR, layerColorIndex);
            ILayerIDMgd layId = null;
            // AddLayer is called with the colour so the target layer exists before the creator
            // puts the new entity on it.
            CADFactory.GetTableUtils().AddLayer(out layId, layer, layData);

            IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();

            int n = 0;
            // In "MESH" mode only a mesh is made. Any other mode first tries a solid, whose last
            // argument false builds only from SOLID entities as the original comment notes, and
            // falls back to a mesh when that returns CD_KO.
            if (mode3d == "MESH")
                n = modUt.CreateMeshFromFaces(out obj3D_ID, facesIDs, layer, true);
            else
            {
                //Create Solid 3D - with False I create solid only with SOLID, with true I create with SOLID and 3DFACE
                n = modUt.CreateSolid3dFromFaces(out obj3D_ID, facesIDs, layer, false);
                // The fallback mesh replaces n, so the return type follows whichever creator
                // produced the entity.
                if (n == (int)CADRESULT.CD_KO)
                    n = modUt.CreateMeshFromFaces(out obj3D_ID, facesIDs, layer, true);
            }

            //Get Start Station
            ITracciato tracCurrent = null;
            // The alignment is matched by its internal name (NOMEINTERNO); the first match ends
            // the search, and no match leaves the space empty.
            foreach (ITracciato tr in tracciati)
            {
                DatoMgd dat = new DatoMgd((int)CDTRACCIATO.NOMEINTERNO);
                tr.getDato(dat);
                if (dat.stringa == trName)
                {
                    tracCurrent = tr;
                    break;
                }
            }
            string space = "";
            // The space lookup needs both a matching alignment and a valid new entity.
            if (tracCurrent != null && obj3D_ID.IsValid())
            {
                CDFacility cdF = CdSpacesManager.GetFacilityFromAlignment(tracCurrent);
                Point3DMgd inP = null;
                Point3DMgd enP = null;
                obj3D_ID.GetGeomExtents(out inP, out enP);
                // The centre of the object's bounding box, flattened to z 0, is the point
                // projected on the alignment.
                Point3DMgd midP = new Point3DMgd((inP.x + enP.x) / 2, (inP.y + enP.y) / 2, 0);
                double xInt = 0.0;
                // getDatiSuPunto gives the station xInt of the point; the chosen space is the
                // first one with ProgI <= xInt < ProgF. Example: spaces [0,100) and [100,250) with
                // xInt 100 give the second space; a station outside every range leaves space
                // empty.
                if (tracCurrent.getDatiSuPunto(midP, ref xInt) > 0)
                {
                    foreach (CDLongitudinalSpace ls in cdF.LongitudinalSpaces)
                    {
                        if (xInt < ls.ProgF && xInt >= ls.ProgI)
                        {
                            space = ls.Name;
                            break;
                        }
                    }
                }
            }
            //Set 3DObject XDATA
            if (obj3D_ID.IsValid())
            {
                CADDatoArrayMgd deleteCad = new CADDatoArrayMgd();
                CADDatoArrayMgd writeCad = new CADDatoArrayMgd();
                // Only Length, the alignment name and the space are set here; every other field of
                // the written record keeps the Obj3D default.
                SetEntityObject3DData(new Obj3D() { Length = lengthObj3D, NomeInteroTrac = trName, LongitudinalSpace = space }, obj3D_ID);
            }

            // The mapping relies on the creators returning 1 for a solid and 2 for a mesh.
            if (n == 1) return OBJECT3D_TYPE.SOLID3D;
            else if (n == 2) return OBJECT3D_TYPE.MESH;
            return OBJECT3D_TYPE.NONE;
        }
        /// <summary>
        /// Erases 3D objects in two modes. A BIMlayer starting with "CULVERT_" carries a block
        /// handle after the underscore, and the surfaces and solids whose CD-C_CULVERTHY8 data
        /// holds that handle are erased. Any other BIMlayer erases CD_BIM objects on that layer,
        /// limited to the alignment nomeIntTr when it is not empty.
        /// </summary>
        public static void DeleteObj3D(string nomeIntTr, string BIMlayer)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            if (BIMlayer.StartsWith("CULVERT_"))
            {
                // The handle is the text after the first underscore. Example: "CULVERT_2A4F" gives
                // "2A4F".
                string hdl = BIMlayer.Substring((BIMlayer.IndexOf("_") + 1));
                CADDatoArrayMgd xdatas = new CADDatoArrayMgd();
                xdatas.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, "CD-C_CULVERTHY8");
                CADDatoArrayMgd resSet = new CADDatoArrayMgd();
                enUt.SSGetEntity(resSet, "X", null, null, xdatas);
                foreach (CADDatoArrayMgd.CADDato EntDato in resSet)
                {
                    IEntityIDMgd ObjEnt = EntDato.GetEntityID();
                    // Only 3D surfaces and 3D solids are erased here, so the culvert block
                    // references that carry the same app data stay in the drawing.
                    if (ObjEnt.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_3DSURFACE ||
                        ObjEnt.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_3DSOLID)
                    {
                        CADDatoArrayMgd dats = new CADDatoArrayMgd();
                        ObjEnt.GetXData("CD-C_CULVERTHY8", dats);
                        // The second XData item (index 1) of the culvert record is compared with
                        // the handle.
                        if (dats.GetCount() > 0 && dats[1].GetStringa() == hdl)
                            enUt.EraseEntity(ObjEnt);
                    }
                }
            }
            else
            {
                CADDatoArrayMgd xdatas = new CADDatoArrayMgd();
                // Both conditions are listed without grouping items; the loop then treats every
                // result as an object on the given layer.
                xdatas.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                xdatas.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, BIMlayer);
                CADDatoArrayMgd resSet = new CADDatoArrayMgd();
                enUt.SSGetEntity(resSet, "X", null, null, xdatas);
                foreach (CADDatoArrayMgd.CADDato EntDato in resSet)
                {
                    // An empty alignment name erases every selected object; otherwise each
                    // object's record is read and only those whose NomeInteroTrac equals nomeIntTr
                    // are erased.
                    if (nomeIntTr == "")
                        enUt.EraseEntity(EntDato.GetEntityID());
                    else
                    {
                        Obj3D o3d = new Obj3D();
                        GetObject3DData(ref o3d, EntDato.GetEntityID());
                        if (o3d.NomeInteroTrac == nomeIntTr)
                            enUt.EraseEntity(EntDato.GetEntityID());
                    }
                }
            }
        }
        /// <summary>
        /// Loads 3D objects into o3d and resolves their classification and material. In single mode
        /// only o3d.Objs3D[0] is read, the layer test is skipped, and the list is replaced by the
        /// reloaded object. Otherwise objects tagged with CD_BIM data are selected (plus any MESH
        /// or 3DSOLID when loadUndefined is true), either from the whole drawing or by user pick
        /// when isUser is true, and only those on layers starting with "BIM_" are added. The
        /// returned n is the last status set in the loop, not a count; it is CD_KO when a record
        /// was unreadable, and 0 with errMsg set when nothing was selected.
        /// </summary>
        public static int LoadObjects3D(ref Objects3D o3d, CdClassificationManager clsmgr, CDMaterialManager matmgr, ref string errMsg, bool isSingle = false, bool isUser = false, bool loadUndefined = false)
        {
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();

            CADDatoArrayMgd entities = new CADDatoArrayMgd();

            if (!isSingle)
            {
                CADDatoArrayMgd types = new CADDatoArrayMgd();
                // The base filter keeps only entities carrying the CD_BIM record.
                types.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                // loadUndefined replaces the filter with "CD_BIM data OR MESH OR 3DSOLID", so
                // untagged meshes and solids are picked up too.
                if (loadUndefined)
                {
                    types = new CADDatoArrayMgd();
                    types.Add((int)CADDATOTYPE.CADDATO_STARTFILTER_OR, "<or");
                    types.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                    types.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "MESH");
                    types.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "3DSOLID");
                    types.Add((int)CADDATOTYPE.CADDATO_ENDFILTER_OR, "or>");
                }
                // A null mode, as used after a prompt elsewhere in this file, lets the user pick;
                // the other branch scans the whole drawing.
                if (isUser)
                    n = enUt.SSGetEntity(entities, null, null, null, types);
                else
                    n = enUt.SSGetEntity(entities, "_X", new CADDatoArrayMgd(), null, types);
            }
            else
            {
                // Single mode needs a first object to reload; an empty list returns 0 with an
                // error message.
                if (o3d.Objs3D.Count == 0)
                {
                    errMsg = "Problemi durante la lettura dell'entità!";
                    return 0;
                }
                // The entity of the first listed object becomes the only entry, and n is set to 1
                // so the loop below runs.
                entities.Add(0, o3d.Objs3D[0].EntId);
                n = 1;
            }

            if (n != 0)
            {
                foreach (CADDatoArrayMgd.CADDato ent in entities)
                {
                    //Get entity layer
                    IEntityIDMgd entId = ent.GetEntityID();

                    CADDatoArrayMgd dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_LAYERNAME);
                    n = entId.GetDato(dat);
                    string layer = dat[0].GetStringa();

                    // Single mode skips the "BIM_" prefix test, so an object on any layer can be
                    // reloaded.
                    if (layer.StartsWith("BIM_") || isSingle)
                    {
                        Obj3D obj = new Obj3D();
                        obj.Layer = layer;

                        //Get Obj3D data
                        n = GetObject3DData(ref obj, entId, isSingle);
                        // An unreadable record stops the load: errMsg is set, the CD_BIM record is
                        // rewritten with only its app name, and the loop ends with n equal to
                        // CD_KO. Objects added before it stay in o3d.
                        if (n == (int)CADRESULT.CD_KO && !loadUndefined)
                        {
                            errMsg = "Errore nei dati dell'oggetto. Oggetto ripristinato.\nRipetere il comando.";
                            CADDatoArrayMgd xdata = new CADDatoArrayMgd();
                            xdata.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
                            entId.SetXData(xdata);
                            n = (int)CADRESULT.CD_KO;
                            break;
                        }
                        // With loadUndefined the record is written back at once, so a previously
                        // untagged mesh or solid becomes a tagged object with default values.
                        if (loadUndefined)
                        {
                            obj.EntId = entId;
                            n = SetEntityObject3DData(obj, entId);
                        }

                        //Read Classification
                        CADDatoArrayMgd clsdat = new CADDatoArrayMgd();
                        entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM_CLASSIFICATION, clsdat);
                        // The classification record needs at least four items: [1] classification
                        // name, [2] user style name, [3] element code. It is used only when a
                        // manager was given.
                        if (clsdat.GetCount() >= 4 && clsmgr != null)
                        {
                            obj.ClassificationName = clsdat[1].GetStringa();
                            obj.UserStyleName = clsdat[2].GetStringa();

                            //Get the classification match
                            Classification cls = clsmgr.Classifications.FirstOrDefault(t => t.Name == obj.ClassificationName);
                            if (cls != null)
                            {
                                UserStyle us = cls.UserStyles.FirstOrDefault(t => t.Name == obj.UserStyleName);
                                if (us != null)
                                {
                                    // The element is looked up by code and object layer first,
                                    // then by code alone. ObjType is copied from the element only
                                    // when the stored type is still 0, so a type already in the
                                    // record wins.
                                    ClassificationElement el = us.Elements.FirstOrDefault(t => t.Code == clsdat[3].GetStringa() && t.ObjectLayer == layer);
                                    if (el != null)
                                    {
                                        obj.ClassificationElement = el;
                                        if (obj.ObjType == 0)
                                            obj.ObjType = el.ObjectType;
                                    }
                                    else
                                    {
                                        el = us.Elements.FirstOrDefault(t => t.Code == clsdat[3].GetStringa());
                                        if (el != null)
                                        {
                                            obj.ClassificationElement = el;
                                            if (obj.ObjType == 0)
                                                obj.ObjType = el.ObjectType;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An unknown classification name clears both names, and the
                                // fallback below then fills them from the manager's current
                                // selection.
                                obj.ClassificationName = "";
                                obj.UserStyleName = "";
                            }
                        }
                        //Define the layer classification
                        if (obj.ClassificationElement == null && clsmgr != null)
                        {
                            string curCls = ""; string curUs = "";
                            clsmgr.LoadCurrent(ref curCls, ref curUs);
                            obj.ClassificationName = curCls;
                            obj.UserStyleName = curUs;

                            Classification cls = clsmgr.Classifications.FirstOrDefault(t => t.Name == curCls);
                            if (cls != null)
                            {
                                UserStyle us = cls.UserStyles.FirstOrDefault(t => t.Name == curUs);
                                if (us != null)
                                {
                                    ClassificationElement ce = us.Elements.FirstOrDefault(t => t.ObjectLayer == obj.Layer);
                                    if (ce != null)
                                    {
                                        obj.ClassificationElement = ce;
                                        if (obj.ObjType == 0)
                                            obj.ObjType = ce.ObjectType;
                                    }
                                }
                            }
                        }

                        //Read Material
                        CADDatoArrayMgd matdat = new CADDatoArrayMgd();
                        entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM_MATERIAL, matdat);
                        // The material record needs at least seven items; the material is matched
                        // by name [1] and category [2].
                        if (matdat.GetCount() >= 7 && matmgr != null)
                        {
                            string matNome = matdat[1].GetStringa();
                            string matCategoria = matdat[2].GetStringa();
                            string matNorma = matdat[3].GetStringa();
                            CDMaterial mat = matmgr.Materials.FirstOrDefault(t => t.Name == matNome && t.Category == matCategoria);
                            if (mat != null)
                                obj.Material = mat;
                        }

                        // Without a stored match, the first material whose layer list contains the
                        // object's layer is used, and that may be null.
                        if (obj.Material == null && matmgr != null)
                        {
                            CDMaterial mat = matmgr.Materials.FirstOrDefault(t => t.Layers.Contains(obj.Layer));
                            obj.Material = mat;
                        }

                        CADDatoArrayMgd datmat = new CADDatoArrayMgd();
                        // HasCADMaterial is set only when the entity has a CAD render material
                        // that GetMaterialData reads with CD_OK; it is never reset to false here.
                        if (CADFactory.GetModelingUtils().GetMaterialData(entId, datmat) == (int)CADRESULT.CD_OK)
                            obj.HasCADMaterial = true;

                        // In single mode the list is cleared before adding, so the reloaded object
                        // replaces the one it was read from.
                        if (isSingle)
                            o3d.Objs3D.Clear();
                        o3d.Objs3D.Add(obj);
                        if (!o3d.LayerList.Contains(layer))
                            o3d.LayerList.Add(layer);
                    }
                }
            }
            else
            {
                errMsg = "Impossibile trovare o caricare gli Oggetti 3D!";
            }
            // The last status assigned in the loop, the selection result when no entity passed the
            // layer test, or 0 when nothing was selected.
            return n;
        }
        /// <summary>
        /// Reads the CD_BIM record of entId into obj by position, following the layout of
        /// SetEntityObject3DData: 1 type, 2 length, 3 read-only flag, 4 IFC GUID, 6 alignment name
        /// inside the braces at 5 and 7, 8 type enumeration, 9 longitudinal space, 10 other-space
        /// definition, 11 and 12 assembly GUID and type, 13 linear-placement flag. Returns CD_OK
        /// when a record exists, CD_OK for a missing record in single mode, and CD_KO otherwise.
        /// </summary>
        public static int GetObject3DData(ref Obj3D obj, IEntityIDMgd entId, bool isSingle = false)
        {
            int n = (int)CADRESULT.CD_OK;
            CADDatoArrayMgd xdata = new CADDatoArrayMgd();
            entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM, xdata);
            // Any record with at least one item counts as present; EntId is set only in this case
            // and in single mode.
            if (xdata.GetCount() > 0)
            {
                obj.EntId = entId;

                // The loop runs only over the items present, so a shorter record leaves the later
                // fields of obj as they were. Example: a 10-item record sets fields up to the
                // longitudinal space and keeps the assembly fields unchanged.
                for (int i = 0; i < xdata.GetCount(); i++)
                {
                    switch (i)
                    {
                        case 1:
                            obj.ObjType = xdata[i].GetIntero();
                            break;
                        case 2:
                            obj.Length = xdata[i].GetDouble();
                            break;
                        case 3:
                            obj.ReadOnly = xdata[i].GetIntero();
                            break;
                        case 4:
                            obj.IFC_GUID = xdata[4].GetStringa();
                            break;
                        case 6:
                            obj.NomeInteroTrac = xdata[i].GetStringa();
                            break;
                        case 8:
                            obj.ObjTypeEnum = xdata[i].GetStringa();
                            break;
                        case 9:
                            obj.LongitudinalSpace = xdata[i].GetStringa();
                            break;
                        case 10:
                            obj.OtherSpaceDecomposition = xdata[i].GetStringa();
                            break;
                        case 11:
                            obj.AssemblyGuid = xdata[i].GetStringa();
                            break;
                        case 12:
                            obj.AssemblyType = xdata[i].GetStringa();
                            break;
                        case 13:
                            // When position 13 holds a list-begin marker instead of an integer,
                            // the flag is read as false; otherwise only the value 1 means true.
                            if (xdata[i].Tipo != (int)CADDATOTYPE.CADDATO_XDATALIST_BEGIN)
                                obj.ExportLinearPlacement = (xdata[i].GetIntero() == 1);
                            else
                                obj.ExportLinearPlacement = false;
                            break;
                    }
                }
            }
            else if (xdata.GetCount() == 0 & isSingle)
            {
                // In single mode an entity with no record is still accepted, as an object of type
                // 0 with its entity id set.
                obj.ObjType = 0;
                obj.EntId = entId;
            }
            else
                n = (int)CADRESULT.CD_KO;
            // CD_OK unless the record was missing outside single mode.
            return n;
        }
        /// <summary>
        /// Writes the CD_BIM record of obj onto id as 14 items in a fixed order; GetObject3DData,
        /// DefineObjects3D and LoadObjects3D read these items by position, so changing the order
        /// breaks them. Returns CD_KO for a null id, else the SetXData result.
        /// </summary>
        public static int SetEntityObject3DData(Obj3D obj, IEntityIDMgd id)
        {
            if (id == null) return (int)CADRESULT.CD_KO;
            CADDatoArrayMgd dat = new CADDatoArrayMgd();
            // Item 0 is the app name; items 1 to 4 are type, length, read-only flag and IFC GUID.
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_INTEGER32, obj.ObjType);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_DOUBLE, obj.Length);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_INTEGER32, obj.ReadOnly);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.IFC_GUID);
            // The alignment name is wrapped in a list-begin/list-end pair, which places it at
            // index 6 with the braces at 5 and 7.
            dat.Add((int)CADDATOTYPE.CADDATO_XDATALIST_BEGIN, "{");
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.NomeInteroTrac);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATALIST_END, "}");

            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.ObjTypeEnum);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.LongitudinalSpace);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.OtherSpaceDecomposition);

            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.AssemblyGuid);
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.AssemblyType);

            // The linear-placement flag is stored as an integer, 1 for true and 0 for false, at
            // index 13.
            dat.Add((int)CADDATOTYPE.CADDATO_XDATA_INTEGER32, (obj.ExportLinearPlacement == true) ? 1 : 0);

            return id.SetXData(dat);
        }
        /// <summary>
        /// Writes every object in o3d back to its entity: moves it to a "BIM_" layer, writes the
        /// CD_BIM record, a classification record and a material record, recolours the entity from
        /// the material, and empties the property and quantity sets when Reset is true. The loop
        /// stops at the first failed write, and objects before it stay written.
        /// </summary>
        public static int DefineObjects3D(Objects3D o3d, CdClassificationManager clsmgr, ref string errMsg, bool ForceAlignmnetRedef = false)
        {
            int n = 0;
            // errMsg holds this text on every return, including success, so callers judge the
            // outcome by the returned value.
            errMsg = "Problemi durante il salvataggio dei dati nelle entità";
            foreach (var obj in o3d.Objs3D)
            {
                IEntityIDMgd entId = obj.EntId;
                // A null entity returns CD_KO at once; objects earlier in the list are already
                // written.
                if (entId == null)
                    return (int)CADRESULT.CD_KO;
                // Only the entity is moved: "WALL" goes to "BIM_WALL", while obj.Layer keeps the
                // old name.
                if (!obj.Layer.StartsWith("BIM_"))
                    entId.SetLayer("BIM_" + obj.Layer);
                CADDatoArrayMgd dat = new CADDatoArrayMgd();
                CADDatoArrayMgd dattemp = new CADDatoArrayMgd();
                string nometr = "";
                entId.GetXData(BIM_REGAPPS_MGD.BimRegApps.CD_BIM, dattemp);
                // When the stored type (index 1) differs from the new ObjType, the IFC GUID is
                // cleared. Example: stored 3 and new 5 give an empty GUID in the written record.
                if (dattemp.GetCount() >= 5)
                    if (dattemp[1].GetIntero() != obj.ObjType)
                        obj.IFC_GUID = "";
                // Unless a redefinition is forced, the alignment name is taken from the stored
                // record (index 6, needing at least 8 items) or set empty, replacing whatever obj
                // held. With ForceAlignmnetRedef the value in obj is written as it is.
                if (!ForceAlignmnetRedef)
                {
                    if (dattemp.GetCount() >= 8)
                        nometr = dattemp[6].GetStringa();
                    obj.NomeInteroTrac = nometr;
                }

                n = SetEntityObject3DData(obj, entId);
                if (n == (int)CADRESULT.CD_KO) break;

                Classification cls = null;
                // The classification record holds app name, classification, user style, element
                // code and description, then source, edition, edition date and location, or four
                // empty strings when the classification is not found, so it always has 9 items and
                // meets the at-least-4 check in LoadObjects3D.
                if (obj.ClassificationElement != null && clsmgr != null)
                {
                    cls = clsmgr.Classifications.FirstOrDefault(t => t.Name == obj.ClassificationName);

                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_CLASSIFICATION);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.ClassificationName);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.UserStyleName);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.ClassificationElement.Code);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.ClassificationElement.Description);
                    if (cls != null)
                    {
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, cls.Source);
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, cls.Edition);
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, cls.EditionDate);
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, cls.Location);
                    }
                    else
                    {
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, "");
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, "");
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, "");
                        dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, "");
                    }
                    n = entId.SetXData(dat);
                    if (n == (int)CADRESULT.CD_KO) break;
                }
                else
                {
                    // With no element or no manager, the record is written with only its app name,
                    // leaving an empty classification.
                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_CLASSIFICATION);
                    n = entId.SetXData(dat);
                    if (n == (int)CADRESULT.CD_KO) break;
                }

                if (obj.Material != null)
                {
                    int r = obj.Material.ColorRED;
                    int g = obj.Material.ColorGREEN;
                    int b = obj.Material.ColorBLUE;
                    // With ColorByEnt the colour comes from the entity instead of the material's
                    // RGB values.
                    if (obj.Material.ColorByEnt)
                    {
                        CADDatoArrayMgd dtemp = new CADDatoArrayMgd();
                        dtemp.Add((int)CADDATOTYPE.CADDATO_COLOR);
                        dtemp.Add((int)CADDATOTYPE.CADDATO_COLOR_RED);
                        dtemp.Add((int)CADDATOTYPE.CADDATO_COLOR_GREEN);
                        dtemp.Add((int)CADDATOTYPE.CADDATO_COLOR_BLUE);
                        entId.GetDato(dtemp);
                        // Colour index 256 marks ByLayer colour, so the RGB values of the entity's
                        // layer are used. Example: a ByLayer entity on a layer with RGB 200,0,0
                        // stores r=200, g=0, b=0; if the layer is not found the material's RGB
                        // values stay.
                        if (dtemp[0].GetIntero() == 256)
                        {
                            string layer = "";
                            entId.GetLayer(ref layer);
                            CADDatoArrayMgd cols = new CADDatoArrayMgd();
                            cols.Add((int)CADDATOTYPE.CADDATO_COLOR_RED);
                            cols.Add((int)CADDATOTYPE.CADDATO_COLOR_GREEN);
                            cols.Add((int)CADDATOTYPE.CADDATO_COLOR_BLUE);
                            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
                            ILayerIDMgd layId = null;
                            tabUt.FindLayerByName(out layId, layer);
                            if (layId != null)
                            {
                                layId.GetDato(cols);
                                r = cols[0].GetIntero();
                                g = cols[1].GetIntero();
                                b = cols[2].GetIntero();
                            }
                        }
                        else
                        {
                            r = dtemp[1].GetIntero();
                            g = dtemp[2].GetIntero();
                            b = dtemp[3].GetIntero();
                        }
                    }
                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_MATERIAL);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.Material.Name);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.Material.Category);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_STRING, obj.Material.Descriprion);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_INTEGER32, r);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_INTEGER32, g);
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_INTEGER32, b);
                    // The material record holds app name, name, category, description and the
                    // three colour components, 7 items in all, which matches the at-least-7 check
                    // in LoadObjects3D.
                    n = entId.SetXData(dat);
                    if (n == (int)CADRESULT.CD_KO) break;

                    //Cambio Colore
                    CADDatoArrayMgd attArr = new CADDatoArrayMgd();
                    // The entity is recoloured with the chosen RGB; the result of SetDato is not
                    // checked.
                    attArr.Add((int)CADDATOTYPE.CADDATO_COLOR_RED, r);
                    attArr.Add((int)CADDATOTYPE.CADDATO_COLOR_GREEN, g);
                    attArr.Add((int)CADDATOTYPE.CADDATO_COLOR_BLUE, b);
                    entId.SetDato(attArr);
                }
                else
                {
                    // With no material, the record is written with only its app name.
                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_MATERIAL);
                    n = entId.SetXData(dat);
                    if (n == (int)CADRESULT.CD_KO) break;
                }

                // Reset empties the property-set and quantity-set records by writing only their
                // app names; these results do not stop the loop.
                if (obj.Reset)
                {
                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_PSET);
                    entId.SetXData(dat);

                    dat = new CADDatoArrayMgd();
                    dat.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM_QSET);
                    entId.SetXData(dat);
                }
            }
            // The result of the last write performed, or 0 when o3d.Objs3D is empty.
            return n;
        }

        /// <summary>
        /// Inserts the block from the drawing file spo.DwgFileName at pnt with the given rotation,
        /// explodes it, and erases the reference so only its parts remain. Returns 0 for a null
        /// spo, the insertion result when it fails, otherwise the erase result.
        /// </summary>
        public static int InsertObject3DOnPoint(SinglePointObject spo, Point3DMgd pnt, double rotation = 0.0)
        {
            int n = 0;
            if (spo == null) return n;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();

            CADDatoArrayMgd dats = new CADDatoArrayMgd();
            dats.Add((int)CADDATOTYPE.CADDATO_POINT1, pnt);
            dats.Add((int)CADDATOTYPE.CADDATO_ROTATION, rotation);
            IBlockRefIDMgd blkId = null;

            // The data array carries the insertion point and rotation read by DrawBlockRef.
            n = (enUt.DrawBlockRef(out blkId, spo.DwgFileName, dats));
            if (n > 0)
            {
                // Explode is done before erasing the reference, so the exploded parts stay in the
                // drawing.
                n = blkId.Explode();
                n = enUt.EraseEntity(blkId);
            }
            return n;
        }

        /// <summary>
        /// Places one sleeper block for each pair of matching vertices of two polylines. Each block
        /// is inserted at the origin, then rotated to point from the first polyline's vertex to the
        /// second's, tilted by the slope between them, moved to their midpoint, exploded and its
        /// reference erased. Returns -1 when the vertices cannot be read, -2 when the vertex counts
        /// differ, CD_KO when an insertion fails, otherwise the last erase result.
        /// </summary>
        public static int InsertSpecialObject3D_Sleeper(SinglePointObject spo, IPolylineIDMgd polID1, IPolylineIDMgd polID2)
        {
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();

            //Bound
            CADDatoArrayMgd pntsArr = new CADDatoArrayMgd(10);
            CADDatoArrayMgd pntsArr1 = new CADDatoArrayMgd(10);

            CADDatoArrayMgd vex = new CADDatoArrayMgd();
            CADDatoArrayMgd vex1 = new CADDatoArrayMgd();

            // n collects the sum of both GetVertexes results for the check below.
            n = polID1.GetVertexes(pntsArr);
            n += polID2.GetVertexes(pntsArr1);

            // A sum below 2 means at least one of the two polylines gave no vertex data.
            if (n < 2) return -1;

            // The first item of each result holds the vertex list as a nested array.
            vex = pntsArr[0].GetArray();
            vex1 = pntsArr1[0].GetArray();

            // Vertices are paired by index, so both polylines need the same vertex count.
            if (vex.GetCount() != vex1.GetCount()) return -2;

            for (int j = 0; j < vex.GetCount(); j++)
            {
                Point3DMgd firstP = vex[j].GetPunto();
                Point3DMgd secondP = vex1[j].GetPunto();

                // The midpoint of the pair, including z, becomes the block's insertion position.
                Point3DMgd midP = new Point3DMgd((firstP.x + secondP.x) / 2.0, (firstP.y + secondP.y) / 2.0, (firstP.z + secondP.z) / 2.0);

                double distinmidPtoP = Math.Sqrt(Math.Pow(secondP.x - firstP.x, 2) + Math.Pow(secondP.y - firstP.y, 2));

                // Atan gives only -pi/2 to pi/2, so the branches below add pi for directions
                // pointing to negative x. Example: first (0,0) and second (-1,1) give Atan(-1) =
                // -pi/4, then 3pi/4.
                double alpha = Math.Atan((secondP.y - firstP.y) / (secondP.x - firstP.x));
                double xx = secondP.x - firstP.x;
                double yy = secondP.y - firstP.y;
                double zz = secondP.z - firstP.z;

                if (xx < 0 && yy >= 0)
                    alpha = Math.PI + alpha;
                else if (xx <= 0 && yy < 0)
                    alpha = Math.PI + alpha;

                var dist = Math.Sqrt(Math.Pow(secondP.x - firstP.x, 2) + Math.Pow(secondP.y - firstP.y, 2) + Math.Pow(secondP.z - firstP.z, 2));
                // beta is the slope angle, rise over plan distance, with its sign flipped to match
                // the rotation matrix. Example: a rise of 0.1 over a plan distance of 2 gives
                // about -0.05 rad.
                double beta = Math.Atan(zz / distinmidPtoP);
                beta = -beta;

                CADDatoArrayMgd dats = new CADDatoArrayMgd();
                // The block goes in at the origin so the matrix below both orients it and moves it
                // to the midpoint.
                dats.Add((int)CADDATOTYPE.CADDATO_POINT1, new Point3DMgd(0, 0, 0));

                IBlockRefIDMgd blkId = null;
                n = enUt.DrawBlockRef(out blkId, spo.DwgFileName, dats);
                if (n <= 0) return (int)CADRESULT.CD_KO;
                // The matrix is a rotation about z by alpha times a rotation about y by beta, with
                // the translation to the midpoint in the last column. The block's x axis therefore
                // points from the first vertex toward the second, rising with the slope.
                double[,] matrixnRotY = new double[4, 4]
                {
                    {Math.Cos(beta)*Math.Cos(alpha), -Math.Sin(alpha), Math.Sin(beta)*Math.Cos(alpha), midP.x },
                    {Math.Sin(alpha)*Math.Cos(beta), Math.Cos(alpha), Math.Sin(alpha)*Math.Sin(beta), midP.y},
                    {-Math.Sin(beta), 0, Math.Cos(beta), midP.z},
                    {0,0,0,1}
                };
                // The transform is applied before exploding so the exploded parts keep the
                // placement.
                n = blkId.TransformBy(matrixnRotY);
                n = blkId.Explode();
                n = enUt.EraseEntity(blkId);
            }
            // The result of the last erase, or 0 when there were no vertices to pair.
            return n;
        }
        /// <summary>
        /// Sets the assembly GUID and type in the CD_BIM record of each entity. Entities without a
        /// readable record are skipped and counted, and any such entity makes the result CD_KO,
        /// even though the others were updated.
        /// </summary>
        public static int SetObjects3DAssembly(CADDatoArrayMgd entIds, string assemblyGuid, string assemblyType)
        {
            //Set Objects3D Assemby
            int n = 0;
            foreach (CADDatoArrayMgd.CADDato ent in entIds)
            {
                IEntityIDMgd entId = ent.GetEntityID();
                Obj3D tobj3D = new Obj3D();
                // Without isSingle, GetObject3DData returns CD_KO for an entity that has no record
                // at all.
                if (GetObject3DData(ref tobj3D, entId) != (int)CADRESULT.CD_KO)
                {
                    tobj3D.AssemblyGuid = assemblyGuid;
                    tobj3D.AssemblyType = assemblyType;
                    SetEntityObject3DData(tobj3D, entId);
                }
                else
                    n++;
            }
            // Example: three entities where one has no record give CD_KO, with the other two
            // updated.
            if (n > 0) return (int)CADRESULT.CD_KO;
            return (int)CADRESULT.CD_OK;
        }
        #endregion

        #region Longitudinal Space

        /// <summary>
        /// Shows prompt and lets the user pick tagged objects; each pick is matched to a loaded
        /// Obj3D by handle and assigned the alignment nomeInternoTrac and the longitudinal space
        /// nomeLS, with any other-space definition cleared, then its record is rewritten. Picks not
        /// present in objects.Objs3D are ignored. Returns the selection result.
        /// </summary>
        public static int DefineObjects3DLongitudinalSpace(string prompt, string nomeInternoTrac, string nomeLS, ref Objects3D objects)
        {
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            CADDatoArrayMgd selection = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
            CADFactory.GetGeneralUtils().Prompt(prompt);
            // The null mode lets the user pick; the filter accepts only entities with CD_BIM data.
            n = enUt.SSGetEntity(selection, null, null, null, filter);
            if (n > 0)
            {
                foreach (CADDatoArrayMgd.CADDato ObjEnt in selection)
                {
                    IEntityIDMgd entId = ObjEnt.GetEntityID();
                    string ehdl = "";
                    entId.GetAsciiHandle(ref ehdl);
                    Obj3D obj = null;
                    // Matching compares ASCII handles with a linear scan of the loaded objects for
                    // each pick; the first match wins.
                    foreach (Obj3D o in objects.Objs3D)
                    {
                        string chdl = "";
                        o.EntId.GetAsciiHandle(ref chdl);
                        if (ehdl == chdl)
                        {
                            obj = o; break;
                        }
                    }
                    if (obj != null)
                    {
                        // A longitudinal space and an other-space definition are kept exclusive,
                        // so assigning one clears the other.
                        obj.NomeInteroTrac = nomeInternoTrac;
                        obj.LongitudinalSpace = nomeLS;
                        obj.OtherSpaceDecomposition = "";
                        SetEntityObject3DData(obj, entId);
                    }
                }
            }
            return n;
        }
        /// <summary>
        /// Renames a longitudinal space inside the alignment's space group from oldName to newName,
        /// redraws the alignment, then rewrites the records of objs. The objects are written
        /// exactly as passed; this method does not change their LongitudinalSpace, so the caller
        /// sets it beforehand. Runs under a document lock.
        /// </summary>
        public static void ChangeLongitudinalSpaceName(ITracciato tr, List<Obj3D> objs, string newName, string oldName)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            // The group is copied, edited, and put back with setContainer, so the alignment is
            // changed only by the replace step.
            IGroup grp = (IGroup)((ICDObjectMgd)tr.getGroup((int)CDTRACCIATO.SPAZILONGITUDINALI)).getCopia();
            foreach (IGroupMember im in grp)
            {
                DatoMgd dat = new DatoMgd();
                ((ICDObjectMgd)im).getDato((int)SPAZILONGI.ID_SPAZIO, dat);
                if (dat.stringa == oldName)
                {
                    dat.stringa = newName;
                    ((ICDObjectMgd)im).setDato(dat);
                }
            }
            // setContainer replaces the stored group before aggiornaDisegno redraws the alignment.
            tr.setContainer(grp);
            tr.aggiornaDisegno();
            // Each object's full record is rewritten through SetEntityObject3DData.
            foreach (Obj3D obj in objs)
            {
                SetEntityObject3DData(obj, obj.EntId);
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
        }
        /// <summary>
        /// Assigns or removes an other-space definition. With a prompt the user picks tagged
        /// objects matched to objects by handle; without remove each gets os's definition with its
        /// alignment and longitudinal space cleared, with remove the definition is cleared when it
        /// contains os's text. An empty prompt with remove clears it from every loaded object; an
        /// empty prompt without remove does nothing. Returns the selection result, or 0 when no
        /// selection was made.
        /// </summary>
        public static int DefineObjects3DOtherSpaces(string prompt, CDOtherSpace os, ref Objects3D objects, bool remove = false)
        {
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            CADDatoArrayMgd selection = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, BIM_REGAPPS_MGD.BimRegApps.CD_BIM);
            // An empty prompt skips the user selection.
            if (prompt != "")
            {
                CADFactory.GetGeneralUtils().Prompt(prompt);
                n = enUt.SSGetEntity(selection, null, null, null, filter);
                if (n > 0)
                {
                    foreach (CADDatoArrayMgd.CADDato ObjEnt in selection)
                    {
                        IEntityIDMgd entId = ObjEnt.GetEntityID();
                        string ehdl = "";
                        entId.GetAsciiHandle(ref ehdl);
                        Obj3D obj = null;
                        foreach (Obj3D o in objects.Objs3D)
                        {
                            string chdl = "";
                            o.EntId.GetAsciiHandle(ref chdl);
                            if (ehdl == chdl)
                            {
                                obj = o; break;
                            }
                        }
                        if (obj != null)
                        {
                            // Assigning replaces any earlier other-space definition and clears the
                            // longitudinal data, mirroring DefineObjects3DLongitudinalSpace.
                            if (!remove)
                            {
                                obj.NomeInteroTrac = "";
                                obj.LongitudinalSpace = "";
                                obj.OtherSpaceDecomposition = os.GetStringDefinition();
                            }
                            else
                            {
                                // Removal uses a substring test, so the definition is cleared
                                // whenever it contains os's definition text.
                                if (obj.OtherSpaceDecomposition.Contains(os.GetStringDefinition()))
                                    obj.OtherSpaceDecomposition = "";
                            }
                            SetEntityObject3DData(obj, entId);
                        }

                    }
                }
            }
            else if (remove)
            {
                // Bulk removal rewrites only the objects whose definition contains os's text.
                objects.Objs3D.ForEach(t => { if (t.OtherSpaceDecomposition.Contains(os.GetStringDefinition())) { t.OtherSpaceDecomposition = ""; SetEntityObject3DData(t, t.EntId); } });
            }
            return n;
        }
        /// <summary>
        /// Renames an other space in the objects that reference it: each non-empty definition is
        /// parsed, and when its space, name and type equal space, oldName and oldType, name and
        /// type are replaced by newName and newType and the record is rewritten. Objects with other
        /// values are left as they are.
        /// </summary>
        public static void ChangeOtherSpace(List<Obj3D> objs, string space, string newName, string newType, string oldName, string oldType)
        {
            foreach (Obj3D o3d in objs)
            {
                if (o3d.OtherSpaceDecomposition != "")
                {
                    // CDOtherSpace parses the stored text and GetStringDefinition rebuilds it, so
                    // the new text is written in the same form.
                    CDOtherSpace ospace = new CDOtherSpace(o3d.OtherSpaceDecomposition);
                    if (ospace.Space == space && ospace.SpaceName == oldName && ospace.SpaceType == oldType)
                    {
                        ospace.SpaceName = newName;
                        ospace.SpaceType = newType;
                        o3d.OtherSpaceDecomposition = ospace.GetStringDefinition();
                        SetEntityObject3DData(o3d, o3d.EntId);
                    }
                }
            }
        }
        #endregion

        #region Visualization
        /// <summary>
        /// Collects layer names that start with any of the given prefixes, in prefix order and
        /// without duplicates. With add_BIM_Prefix, names lacking "BIM_" are returned with it
        /// prepended, e.g. "3D_ROAD" becomes "BIM_3D_ROAD"; the layer itself is not renamed.
        /// </summary>
        public static List<string> GetLayerList(string[] prefixes, bool add_BIM_Prefix)
        {
            List<string> layers = new List<string>();
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            CADDatoArrayMgd layArr = new CADDatoArrayMgd();

            foreach (var pfx in prefixes)
            {
                tabUt.FindLayerNamesByNamePrefix(pfx, layArr);
                foreach (CADDatoArrayMgd.CADDato dat in layArr)
                {
                    string layn = dat.GetStringa();
                    // The prefix is added only to names that do not already start with "BIM_", so
                    // "BIM_WALL" stays as it is.
                    if (add_BIM_Prefix && !layn.StartsWith("BIM_"))
                        layn = "BIM_" + dat.GetStringa();

                    // The duplicate check runs on the final name, so "WALL" and "BIM_WALL" give
                    // one entry when the prefix is added.
                    if (!layers.Contains(layn))
                        layers.Add(layn);
                }
            }
            return layers;
        }
        /// <summary>
        /// Zooms on the part of the alignment from station pi to pf. It samples the alignment,
        /// draws a 10-wide polyline through the samples on the current layer, and sends a
        /// zoom-centre command to the middle of its extents. The polyline stays in the drawing and
        /// is returned; null is returned for a null alignment or when the polyline could not be
        /// drawn.
        /// </summary>
        public static IEntityIDMgd ZoomLongitudinalSpace(ITracciato tr, double pi, double pf)
        {
            if (tr == null) return null;
            DatoMgd dat = new DatoMgd();
            tr.getDato((int)CDTRACCIATO.INTERASSEZOOM, dat);
            double interasse = dat.reale;
            // INTERASSEZOOM is the sampling step; a stored 0 is replaced by 1 so the loop always
            // advances.
            if (interasse == 0) interasse = 1;

            double prog = pi;
            double xT = 0.0; double yT = 0.0;
            CADDatoArrayMgd arr = new CADDatoArrayMgd();
            int ctA = 0;
            // Samples start at pi and advance by the step while they do not pass pf. Example: pi
            // 100, pf 125, step 10 give stations 100, 110 and 120; pf itself is sampled only when
            // it falls on the step.
            while (prog <= pf)
            {
                Point3DMgd p = new Point3DMgd();
                Point3DMgd ang = new Point3DMgd();
                tr.getDatiAProg(prog, p, ref xT, ang, ref yT);
                arr.Add(ctA, p);
                ctA++;
                prog += interasse;
            }

            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();

            //Zoom To selection set
            //Draw a temp polyline to get the extension
            string cLayA = "0";
            CADDatoArrayMgd cLayAc = new CADDatoArrayMgd();
            // The current layer name is read so the polyline is drawn there; "0" is used when it
            // cannot be read.
            if (genUT.GetVar("CLAYER", cLayAc) > 0)
                cLayA = cLayAc[0].GetStringa();

            CADDatoArrayMgd curvM = new CADDatoArrayMgd();
            // A view direction whose z component is not 1 is switched to plan view with the _plan
            // command before zooming.
            if (genUT.GetVar("VIEWDIR", curvM) > 0 && curvM[0].GetPunto().z != 1.0)
                genUT.SendToExecute("_plan\n\n");

            genUT.LockCurDoc(true);
            IPolylineIDMgd polLong = null;
            CADDatoArrayMgd typesL = new CADDatoArrayMgd();
            // Colour 2, linetype 230 and width 10 are written as given here for the zoom polyline.
            typesL.Add((int)CADDATOTYPE.CADDATO_VERTEXES, arr);
            typesL.Add((int)CADDATOTYPE.CADDATO_WIDTH_INITIAL, 10.0);
            typesL.Add((int)CADDATOTYPE.CADDATO_WIDTH_END, 10.0);
            typesL.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, cLayA);
            typesL.Add((int)CADDATOTYPE.CADDATO_COLOR, 2);
            typesL.Add((int)CADDATOTYPE.CADDATO_LINETYPE, 230);

            if (enUt.DrawPolyline(out polLong, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, typesL) > 0)
            {
                Point3DMgd iniBL = null; Point3DMgd endBL = null;
                polLong.GetGeomExtents(out iniBL, out endBL);
                Point3DMgd pc = new Point3DMgd();
                pc.x = (endBL.x + iniBL.x) / 2;
                pc.y = (endBL.y + iniBL.y) / 2;

                // The zoom command is posted with option _c and the centre "x,y"; the blank line
                // that follows accepts the default height.
                String cmd = "_zoom\n_c\n";
                cmd += pc.x + "," + pc.y + "\n\n";
                genUT.PostCommand(cmd);
            }
            genUT.LockCurDoc(false);
            // The caller receives the zoom polyline and decides whether to erase it.
            return polLong;
        }
        /// <summary>
        /// Zooms on the joint extents of the given objects and optionally shows their bounding box.
        /// With zoom_key "_c" the view is centred on the box centre, with "_w" it is zoomed to the
        /// box's plan window, and any other key leaves the view unchanged. The box is drawn with
        /// GrDraw as 12 edges: four at the bottom, four at the top and four vertical. Nothing is
        /// done for an empty list.
        /// </summary>
        public static void Zoom3DObjectsBox(List<Obj3D> o3d, string zoom_key = "_c", bool showbox = true)
        {
            if (o3d.Count == 0) return;
            // ur starts at the smallest values and bl at the largest, so the first object's
            // extents set both corners.
            Point3DMgd ur = new Point3DMgd(Double.MinValue, Double.MinValue, Double.MinValue);
            Point3DMgd bl = new Point3DMgd(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            foreach (var os in o3d)
            {
                Point3DMgd ins = null; Point3DMgd end = null;
                os.EntId.GetGeomExtents(out ins, out end);
                if (ins.x < bl.x) bl.x = ins.x; if (ins.y < bl.y) bl.y = ins.y; if (ins.z < bl.z) bl.z = ins.z;
                if (end.x > ur.x) ur.x = end.x; if (end.y > ur.y) ur.y = end.y; if (end.z > ur.z) ur.z = end.z;
            }

            // The main window is enabled, activated and focused before posting commands, which
            // makes the CAD window take the input.
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            _SetFocusMainWindow();

            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            genUT.UpdateDisplay();
            genUT.LockCurDoc(true);

            // The centre option receives a 3D point "x,y,z" made from the middle of the box.
            if (zoom_key == "_c")
            {
                //Center the zoom to the middle of 3dObjects extension
                string cmd = "_zoom\n_c\n";
                cmd += (bl.x + ur.x) / 2 + ",";
                cmd += (bl.y + ur.y) / 2 + ",";
                cmd += (bl.z + ur.z) / 2 + "\n\n";
                genUT.PostCommand(cmd);
            }
            else if (zoom_key == "_w")
            {
                //Zoom to extension
                string cmd = "_zoom\n_w\n";
                // The window option receives the two plan corners of the box; z is not used.
                cmd += (bl.x) + "," + (bl.y) + "\n";
                cmd += (ur.x) + "," + (ur.y) + "\n";
                genUT.PostCommand(cmd);
            }

            // Each GrDraw call draws a point chain: a closed rectangle has 5 points because the
            // first point is repeated at the end.
            if (showbox)
            {
                //Draw a parallelepipedo
                CADDatoArrayMgd lowEdge = new CADDatoArrayMgd();
                CADDatoArrayMgd highEdge = new CADDatoArrayMgd();
                CADDatoArrayMgd verticalEdge = new CADDatoArrayMgd();
                lowEdge.Add(0, new Point3DMgd(bl.x, bl.y, bl.z));
                lowEdge.Add(1, new Point3DMgd(ur.x, bl.y, bl.z));
                lowEdge.Add(2, new Point3DMgd(ur.x, ur.y, bl.z));
                lowEdge.Add(3, new Point3DMgd(bl.x, ur.y, bl.z));
                lowEdge.Add(4, new Point3DMgd(bl.x, bl.y, bl.z));
                genUT.GrDraw(lowEdge, 2, 1);

                highEdge.Add(0, new Point3DMgd(bl.x, bl.y, ur.z));
                highEdge.Add(1, new Point3DMgd(ur.x, bl.y, ur.z));
                highEdge.Add(2, new Point3DMgd(ur.x, ur.y, ur.z));
                highEdge.Add(3, new Point3DMgd(bl.x, ur.y, ur.z));
                highEdge.Add(4, new Point3DMgd(bl.x, bl.y, ur.z));
                genUT.GrDraw(highEdge, 2, 1);

                verticalEdge.Add(0, new Point3DMgd(bl.x, bl.y, bl.z));
                verticalEdge.Add(1, new Point3DMgd(bl.x, bl.y, ur.z));
                genUT.GrDraw(verticalEdge, 2, 1);
                verticalEdge = new CADDatoArrayMgd();
                verticalEdge.Add(0, new Point3DMgd(ur.x, bl.y, bl.z));
                verticalEdge.Add(1, new Point3DMgd(ur.x, bl.y, ur.z));
                genUT.GrDraw(verticalEdge, 2, 1);
                verticalEdge = new CADDatoArrayMgd();
                verticalEdge.Add(0, new Point3DMgd(ur.x, ur.y, bl.z));
                verticalEdge.Add(1, new Point3DMgd(ur.x, ur.y, ur.z));
                genUT.GrDraw(verticalEdge, 2, 1);
                verticalEdge = new CADDatoArrayMgd();
                verticalEdge.Add(0, new Point3DMgd(bl.x, ur.y, bl.z));
                verticalEdge.Add(1, new Point3DMgd(bl.x, ur.y, ur.z));
                genUT.GrDraw(verticalEdge, 2, 1);
            }
            genUT.LockCurDoc(false);
        }
        /// <summary>
        /// Copies interference data from the facility's longitudinal spaces into the alignment's
        /// space group: each group member whose ID_SPAZIO equals a space name gets
        /// INTERFERE_RELATING and INTERFERENCE_TYPE from that space. Runs under a document lock and
        /// redraws the alignment.
        /// </summary>
        public static void UpdateInterferenceData(ITracciato tr, CDFacility cdf)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            // The group is edited as a copy and applied back with setContainer below.
            IGroup grp = (IGroup)((ICDObjectMgd)tr.getGroup((int)CDTRACCIATO.SPAZILONGITUDINALI)).getCopia();
            foreach (IGroupMember im in grp)
            {
                DatoMgd dat = new DatoMgd();
                ((ICDObjectMgd)im).getDato((int)SPAZILONGI.ID_SPAZIO, dat);
                foreach (CDLongitudinalSpace ls in cdf.LongitudinalSpaces)
                {
                    // The first space with a matching name is used; members without a match keep
                    // their data.
                    if (ls.Name == dat.stringa)
                    {
                        DatoMgd fld = new DatoMgd((int)SPAZILONGI.INTERFERE_RELATING);
                        fld.stringa = ls.SpaceInterfereRelating;
                        ((ICDObjectMgd)im).setDato(fld);
                        DatoMgd fl1 = new DatoMgd((int)SPAZILONGI.INTERFERENCE_TYPE);
                        fl1.stringa = ls.InterferenceType;
                        ((ICDObjectMgd)im).setDato(fl1);
                        break;
                    }
                }
            }
            // setContainer puts the edited copy back before aggiornaDisegno redraws.
            tr.setContainer(grp);
            tr.aggiornaDisegno();
            CADFactory.GetGeneralUtils().LockCurDoc(false);
        }
        /// <summary>
        /// For each longitudinal space, moves the objects of that space to layers named after the
        /// space: objects are grouped by layer, each group gets a new layer holding the space name
        /// after "BIM_", with the original layer's RGB colour. obj.Layer is not changed.
        /// </summary>
        public static void SplitLayersByLongSpaces(List<Obj3D> o3d, CDFacility cdf)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            foreach (var ls in cdf.LongitudinalSpaces)
            {
                // Objects are filtered by space name and then grouped by their current layer.
                foreach (var obj in o3d.Where(t => t.LongitudinalSpace == ls.Name).ToList().GroupBy(t => t.Layer).ToList())
                {
                    // Replace affects every "BIM_" in the name. Example: layer "BIM_WALL" in space
                    // "S1" becomes "BIM_S1_WALL".
                    string newLayer = obj.Key.Replace("BIM_", "BIM_" + ls.Name + "_");
                    ILayerIDMgd layIdO = null;
                    CADDatoArrayMgd olayData = new CADDatoArrayMgd();
                    olayData.Add((int)CADDATOTYPE.CADDATO_COLOR_RED);
                    olayData.Add((int)CADDATOTYPE.CADDATO_COLOR_GREEN);
                    olayData.Add((int)CADDATOTYPE.CADDATO_COLOR_BLUE);
                    tabUt.FindLayerByName(out layIdO, obj.Key);
                    if (layIdO != null)
                        layIdO.GetDato(olayData);
                    ILayerIDMgd layId = null;
                    // Entities are moved only when AddLayer returns a positive value; otherwise
                    // the group stays on its layer.
                    if (tabUt.AddLayer(out layId, newLayer, olayData) > 0)
                    {
                        for (int i = 0; i < obj.Count(); i++)
                            obj.ElementAt(i).EntId.SetLayer(newLayer);
                    }
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
        }
        /// <summary>
        /// Appends to layoff the names of all "BIM_" layers that are switched off; the list is not
        /// cleared first. A list of this form is what UnisolateLongitudinalSpace takes as
        /// layBIMoff.
        /// </summary>
        public static void GetLayersBIM_Off(ref List<string> layoff)
        {
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            CADDatoArrayMgd layArr = new CADDatoArrayMgd();
            tabUt.FindLayerNamesByNamePrefix("BIM_", layArr);
            foreach (CADDatoArrayMgd.CADDato dat in layArr)
            {
                ILayerIDMgd layId = null;
                tabUt.FindLayerByName(out layId, dat.GetStringa());
                CADDatoArrayMgd layOff = new CADDatoArrayMgd((int)CADDATOTYPE.CADDATO_ISOFF);
                layId.GetDato(layOff);
                // Only an off flag of exactly 1 counts.
                if (layOff[0].GetIntero() == 1)
                    layoff.Add(dat.GetStringa());
            }
        }
        /// <summary>
        /// Shows only the given objects by moving them to layers prefixed with trac and ls,
        /// updating obj.Layer too, and switching off every other "BIM_" layer. Example: "BIM_WALL"
        /// with trac "T1" and ls "S1" becomes "BIM_T1_S1_WALL".
        /// </summary>
        public static void IsolateLogitudinalSpace(List<Obj3D> o3d, string trac, string ls)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            var objsByLayer = o3d.GroupBy(t => t.Layer).ToList();
            List<string> nLayers = new List<string>();
            foreach (var item in objsByLayer)
            {
                // The new names are collected first so all target layers exist before any entity
                // is moved.
                var newLayer = item.Key.Replace("BIM_", "BIM_" + trac + "_" + ls + "_");
                nLayers.Add(newLayer);
            }
            foreach (var nLay in nLayers)
            {
                ILayerIDMgd layId = null;
                tabUt.AddLayer(out layId, nLay);
            }
            // Both the entity and obj.Layer are changed, so UnisolateLongitudinalSpace can rebuild
            // the original names from obj.Layer.
            foreach (var os in o3d)
            {
                var newLayer = os.Layer.Replace("BIM_", "BIM_" + trac + "_" + ls + "_");
                os.EntId.SetLayer(newLayer);
                os.Layer = newLayer;
            }
            // Every "BIM_" layer not in the new set is switched off, including layers of other
            // spaces; their earlier state is not saved here.
            CADDatoArrayMgd layArr = new CADDatoArrayMgd();
            tabUt.FindLayerNamesByNamePrefix("BIM_", layArr);
            foreach (CADDatoArrayMgd.CADDato dat in layArr)
            {
                if (!nLayers.Contains(dat.GetStringa()))
                {
                    ILayerIDMgd layId = null;
                    tabUt.FindLayerByName(out layId, dat.GetStringa());
                    CADDatoArrayMgd layOff = new CADDatoArrayMgd();
                    layOff.Add((int)CADDATOTYPE.CADDATO_ISOFF, 1);
                    if (layId != null)
                        layId.SetDato(layOff);
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }
        /// <summary>
        /// Reverses IsolateLogitudinalSpace: objects move from "BIM_&lt;trac&gt;_&lt;ls&gt;_"
        /// layers back to "BIM_" layers, every "BIM_" layer's off state is set from layBIMoff, and
        /// layers whose name contains "&lt;trac&gt;_&lt;ls&gt;" are erased. Example:
        /// "BIM_T1_S1_WALL" goes back to "BIM_WALL".
        /// </summary>
        public static void UnisolateLongitudinalSpace(List<Obj3D> o3d, string trac, string ls, List<string> layBIMoff)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            var objsByLayer = o3d.GroupBy(t => t.Layer).ToList();
            List<string> nLayers = new List<string>();
            foreach (var item in objsByLayer)
            {
                // Names without the isolation prefix stay unchanged by Replace.
                var newLayer = item.Key.Replace("BIM_" + trac + "_" + ls + "_", "BIM_");
                nLayers.Add(newLayer);
            }
            foreach (var nLay in nLayers)
            {
                ILayerIDMgd layId = null;
                tabUt.AddLayer(out layId, nLay);
            }
            foreach (var os in o3d)
            {
                var newLayer = os.Layer.Replace("BIM_" + trac + "_" + ls + "_", "BIM_");
                os.EntId.SetLayer(newLayer);
                os.Layer = newLayer;
            }
            CADDatoArrayMgd layArr = new CADDatoArrayMgd();
            tabUt.FindLayerNamesByNamePrefix("BIM_", layArr);
            // Every "BIM_" layer is switched on unless its name is in layBIMoff, which restores
            // the states collected by GetLayersBIM_Off.
            foreach (CADDatoArrayMgd.CADDato dat in layArr)
            {
                int isOff = 0;
                if (layBIMoff.Contains(dat.GetStringa()))
                    isOff = 1;
                ILayerIDMgd layId = null;
                tabUt.FindLayerByName(out layId, dat.GetStringa());
                CADDatoArrayMgd layOff = new CADDatoArrayMgd();
                layOff.Add((int)CADDATOTYPE.CADDATO_ISOFF, isOff);
                if (layId != null)
                    layId.SetDato(layOff);
                // The isolation layers are erased after the objects moved off them above.
                if (dat.GetStringa().Contains(trac + "_" + ls))
                    tabUt.EraseTableRecord(layId);
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }
        /// <summary>
        /// Shows or hides each object by writing the VISIBLE value 1000 or -1000 to its entity
        /// under a document lock, then gives focus back to the main window.
        /// </summary>
        public static void SetVisibility(List<Obj3D> o3d, bool visible)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            CADDatoArrayMgd hideVal = new CADDatoArrayMgd();
            CADDatoArrayMgd showVal = new CADDatoArrayMgd();
            // The two arrays are built once and reused for every entity.
            hideVal.Add((int)CADDATOTYPE.CADDATO_VISIBLE, -1000);
            showVal.Add((int)CADDATOTYPE.CADDATO_VISIBLE, 1000);
            foreach (var os in o3d)
            {
                if (visible)
                    os.EntId.SetDato(showVal);
                else
                    os.EntId.SetDato(hideVal);
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            // Focus goes back to the main CAD window after the change.
            _SetFocusMainWindow();
        }
        #endregion

        #region New 3D Objects Signs 2D
        /// <summary>
        /// Asks the user to select 2D signage and sorts each entity into the lists of sm:
        /// horizontal polylines, pole blocks, horizontal symbol blocks, vertical sign blocks by
        /// category, images, marking texts and solids. Returns CD_KO when the selection fails and
        /// -1 when an entity was on an unexpected layer; sorting continues past such entities.
        /// Otherwise the selection result is returned, or -1 when set during the loop.
        /// </summary>
        public static int SelectAndLoadSigns(ref SignManager sm, IDizionarioMgd diz)
        {
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();

            //Select Sing entity 2D
            CADDatoArrayMgd SetS = new CADDatoArrayMgd();
            CADDatoArrayMgd TypesS = new CADDatoArrayMgd();
            // Only INSERT, POLYLINE, SOLID, TEXT and IMAGE entities are offered to the user.
            TypesS.Add((int)CADDATOTYPE.CADDATO_STARTFILTER_OR, "<or");
            TypesS.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "INSERT");
            TypesS.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "POLYLINE");
            TypesS.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "SOLID");
            TypesS.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "TEXT");
            TypesS.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "IMAGE");
            TypesS.Add((int)CADDATOTYPE.CADDATO_ENDFILTER_OR, "or>");

            genUT.Prompt(diz.TrMsg("\nSelezionare la segnaletica 2D..."));
            n = enUt.SSGetEntity(SetS, null, null, null, TypesS, (int)GRAPHIC_ENTITY_TYPE.TYPE_INFINITE_LINE);
            // A failed selection returns before anything is added to sm.
            if (n == (int)CADRESULT.CD_KO) return n;

            // orderV is shared by all vertical categories, so every vertical block gets a unique
            // key that rises in selection order.
            int orderV = 0;
            foreach (CADDatoArrayMgd.CADDato sel in SetS)
            {
                IEntityIDMgd entidd = sel.GetEntityID();
                if (entidd is IPolylineIDMgd)
                {
                    if (entidd.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE)
                    {
                        string layerS = "";
                        entidd.GetLayer(ref layerS);
                        // Layer names are upper-cased for comparison. Polylines on vertical-sign
                        // layers are skipped, those on the horizontal layer are kept, and any
                        // other layer sets the result to -1.
                        if (layerS.ToUpper() == SignManager.LayerVerticalPolyTxt || SignManager.LayersVerticalSign2D.Contains(layerS.ToUpper()))
                            continue;
                        else if (layerS.ToUpper() == SignManager.LayerHorizontal2D)
                            sm.PolyH.Add((IPolylineIDMgd)entidd);
                        else
                            n = -1;
                    }
                }
                else if (entidd is IBlockRefIDMgd)
                {
                    IBlockRefIDMgd blkId = (IBlockRefIDMgd)entidd;
                    CADDatoArrayMgd blkAtts = new CADDatoArrayMgd();
                    // Both XData records are read once: CD-C_SEGPAV data marks a preavviso panel,
                    // and CD-C_SEGDIR data splits identification signs below.
                    blkId.GetXData("CD-C_SEGDIR", blkAtts);
                    CADDatoArrayMgd blkAttz = new CADDatoArrayMgd();
                    blkId.GetXData("CD-C_SEGPAV", blkAttz);
                    string blkName = GetBlockName(blkId);
                    // The tests run in order, and the first match decides: the SUPPORTO_SEGN pole
                    // block, then horizontal symbols, then any block with CD-C_SEGPAV data, then
                    // the resource categories. A block matching no test is left out of sm.
                    if (blkName.ToUpper() == "SUPPORTO_SEGN")
                        sm.BlkPali2D.Add(blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.SIMBOLI_H))
                        sm.BlkH.Add(blkId);
                    else if (blkAttz.GetCount() > 0)
                        sm.BlkV[SignResources.RES_TYPE.PREAV_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.PERICOLO_V))
                        sm.BlkV[SignResources.RES_TYPE.PERICOLO_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.PRECEDENZA_V))
                        sm.BlkV[SignResources.RES_TYPE.PRECEDENZA_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.DIVIETO_V))
                        sm.BlkV[SignResources.RES_TYPE.DIVIETO_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.OBBLIGO_V))
                        sm.BlkV[SignResources.RES_TYPE.OBBLIGO_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.ALBERGHIERO_V))
                        sm.BlkV[SignResources.RES_TYPE.ALBERGHIERO_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.UTILI_V))
                        sm.BlkV[SignResources.RES_TYPE.UTILI_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.USOCORSIE_V))
                        sm.BlkV[SignResources.RES_TYPE.USOCORSIE_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.VARCORSIE_V))
                        sm.BlkV[SignResources.RES_TYPE.VARCORSIE_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.TEMP_V))
                        sm.BlkV[SignResources.RES_TYPE.TEMP_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.COMP_V))
                        sm.BlkV[SignResources.RES_TYPE.COMP_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.DIREZIONE_V))
                        sm.BlkV[SignResources.RES_TYPE.DIREZIONE_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.IDENT_V))
                    {
                        // Identification blocks without CD-C_SEGDIR data go to IDENT_V, those with
                        // it to IDENT_DIR_V.
                        if (blkAtts.GetCount() == 0)
                            sm.BlkV[SignResources.RES_TYPE.IDENT_V].Add(orderV++, blkId);
                        else
                            sm.BlkV[SignResources.RES_TYPE.IDENT_DIR_V].Add(orderV++, blkId);
                    }
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.INTEG_V))
                        sm.BlkV[SignResources.RES_TYPE.INTEG_V].Add(orderV++, blkId);
                    else if (sm.IsBlockResource(blkName, SignResources.RES_TYPE.PREAV_FRECCE_V))
                        sm.BlkV[SignResources.RES_TYPE.PREAV_FRECCE_V].Add(orderV++, blkId);
                }
                else if (entidd.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_IMAGE)
                {
                    CADDatoArrayMgd dats = new CADDatoArrayMgd();
                    entidd.GetXData("CD-C_SEGPAV", dats);
                    // Images that carry CD-C_SEGPAV data are left out; the others become symbols.
                    if (dats.GetCount() == 0)
                        sm.ImageSimbols.Add(entidd);
                }
                else if (entidd.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_MTEXT)
                {
                    string layer = "";
                    entidd.GetLayer(ref layer);
                    // MTEXT outside both the horizontal and the vertical sign layers sets the
                    // result to -1.
                    if (layer != SignManager.LayerHorizontal2D && SignManager.LayersVerticalSign2D.Contains(layer.ToUpper()) == false)
                    {
                        n = -1;
                    }
                    else
                    {
                        CADDatoArrayMgd dat = new CADDatoArrayMgd();
                        dat.Add((int)CADDATOTYPE.CADDATO_MTEXT_CONTENTUNFORMATTED_MGD);
                        entidd.GetDato(dat);
                        // The unformatted text is lower-cased before IsBlockIscrizione decides
                        // whether it is a marking inscription.
                        string txt = dat[0].GetStringa().ToLower();
                        if (sm.IsBlockIscrizione(txt))
                            sm.TxtH.Add(entidd);
                    }
                }
                else if (entidd.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_SOLID)
                {
                    string layer = "";
                    entidd.GetLayer(ref layer);
                    CADDatoArrayMgd dat = new CADDatoArrayMgd();
                    entidd.GetXData("CD-C_SEGPAV", dat);
                    // Solids on the horizontal layer are kept as horizontal marking; other solids
                    // are sorted by their CD-C_SEGPAV data, and solids with neither set the result
                    // to -1.
                    if (layer == SignManager.LayerHorizontal2D)
                        sm.SolidH.Add(entidd);
                    else if (dat.GetCount() > 0)
                    {
                        // Item [1] "SOLID_BOUND" marks a preavviso bound; any other value except
                        // "SOLID" marks an integration bound, and "SOLID" itself is left out.
                        if (dat[1].GetStringa() == "SOLID_BOUND")
                            sm.SolidPreavvisoBound.Add(entidd);
                        else if (dat[1].GetStringa() != "SOLID")
                            sm.SolidPreavvisoIntegBound.Add(entidd);
                    }
                    else
                    {
                        n = -1;
                    }
                }
            }

            // -1 marks that at least one entity was rejected, while the others were still sorted.
            return n;
        }
        /// <summary>
        /// Builds 3D strip meshes along a 2D polyline: the polyline is offset to left and right
        /// edges thick apart, the edges are draped on the terrain layer layDTM, a mesh is built
        /// between them on layBIM, and the mesh is lifted by dz. With strip_len 0 one continuous
        /// strip is made; otherwise dashes of strip_len separated by space_len are centred on the
        /// polyline. mesh and lens receive each mesh and a length; helper entities are erased
        /// before returning.
        /// </summary>
        public static int DrawSignStrips(out List<IEntityIDMgd> mesh, out List<double> lens, IPolylineIDMgd pol, double strip_len, double space_len, double thick, string layDTM, string layBIM, double dz)
        {
            mesh = new List<IEntityIDMgd>();
            lens = new List<double>();
            int n = 0;
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();

            IDatabaseMgd database = null;
            genUT.GetCurDb(out database);

            string layPol = "";
            pol.GetLayer(ref layPol);
            string layNewMesh = layBIM;
            double polLen = 0.0;
            CADDatoArrayMgd ss = new CADDatoArrayMgd();
            ss.Add((int)CADDATOTYPE.CADDATO_LENGTH);
            pol.GetDato(ss);
            polLen = ss[0].GetDouble();

            // The loops leave an identity matrix with dz in the z translation slot, so applying it
            // only lifts the mesh. Example: dz 0.02 raises it by 0.02.
            double[,] matrix3DTo2D = new double[4, 4];
            for (int ctr = 0; ctr < 4; ctr++)
                for (int ctr1 = 0; ctr1 < 4; ctr1++)
                {
                    if (ctr == ctr1)
                        matrix3DTo2D[ctr, ctr1] = 1;
                    else
                        matrix3DTo2D[ctr, ctr1] = 0;
                    matrix3DTo2D[2, 3] = dz;
                }

            //Bound Offset
            IPolylineIDMgd polL = null;
            IPolylineIDMgd polR = null;
            IPolilinea polOr = null;
            // polOr is the engineering wrapper of the original polyline, used for stations and
            // released at the end.
            n = Offset2DPolyByWidth(pol, thick, layPol, out polL, out polR, out polOr);

            genUT.LockCurDoc(true);
            string hdlPolL = "";
            string hdlPolR = "";
            IPolylineIDMgd polL3d = null;
            IPolylineIDMgd polR3d = null;
            // The continuous strip needs both offset edges.
            if (strip_len == 0 && polL != null && polR != null)
            {
                polL.GetAsciiHandle(ref hdlPolL);
                Program.Pol2dMod(hdlPolL, layDTM, 0);
                polR.GetAsciiHandle(ref hdlPolR);
                Program.Pol2dMod(hdlPolR, layDTM, 0);
                CADDatoArrayMgd xdatas = new CADDatoArrayMgd();
                polL.GetXData("CD-C_POLIBASE_MODELLO", xdatas);
                // Program.Pol2dMod leaves the handle of the draped 3D polyline in item [2] of the
                // CD-C_POLIBASE_MODELLO record on the 2D polyline, which is read back here.
                if (xdatas.GetCount() >= 3)
                {
                    string hdl = xdatas[2].GetStringa();
                    database.GetEntityID(out polL3d, hdl);
                }
                if (polL3d != null)
                {
                    xdatas = new CADDatoArrayMgd();
                    polR.GetXData("CD-C_POLIBASE_MODELLO", xdatas);
                    if (xdatas.GetCount() >= 3)
                    {
                        string hdl = xdatas[2].GetStringa();
                        database.GetEntityID(out polR3d, hdl);
                    }
                }

                if (polL3d == null || polR3d == null)
                    n = (int)CADRESULT.CD_KO;
                else
                {
                    IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();
                    CADDatoArrayMgd types = new CADDatoArrayMgd();
                    types.Add(0, 1);
                    types.Add(1, 0);
                    CADDatoArrayMgd entities = new CADDatoArrayMgd();
                    entities.Add(0, polL3d);
                    entities.Add(1, polR3d);
                    IEntityIDMgd newMesh3 = null;
                    // A lofted solid between the two draped edges is tried first.
                    modUt.CreateLoftedSolid3d(out newMesh3, entities, null, types, layNewMesh);
                    if (newMesh3 != null)
                    {
                        newMesh3.TransformBy(matrix3DTo2D);
                        n = (int)CADRESULT.CD_OK;
                    }
                    else
                    {
                        // When lofting gives nothing, Mesh2PolyStrip triangulates between the
                        // edges; CD_KO is set when that fails too.
                        n = Mesh2PolyStrip(out newMesh3, polL3d, polR3d, layNewMesh);
                        if (newMesh3 == null)
                            n = (int)CADRESULT.CD_KO;
                        else
                            newMesh3.TransformBy(matrix3DTo2D);
                    }
                    mesh.Add(newMesh3);
                    // In the continuous case lens receives the original polyline's length, added
                    // even when the mesh is null after the fallback.
                    lens.Add(polLen);
                }
            }
            else
            {
                // Dashed strips sample the two offset edges through engineering polyline wrappers.
                IPolilinea polL3D = (IPolilinea)CDEngineeringFactory.allocaICDObject(polL, ICDObjectMgd.CdInterfaceTypes.POLILINEA);
                IPolilinea polR3D = (IPolilinea)CDEngineeringFactory.allocaICDObject(polR, ICDObjectMgd.CdInterfaceTypes.POLILINEA);
                if (polL3D != null && polR != null)
                {
                    double polorLen = 0.0;
                    DatoMgd disDatL = new DatoMgd();
                    polOr.getDato((int)CDPOLILINEA.COMPRISO, disDatL);
                    polorLen = disDatL.reale;

                    // freeLen is the longest span made of whole strip-plus-space units plus one
                    // space. Example: length 20, strip 3, space 1 give int(19/4) = 4, so 4 * 4 + 1
                    // = 17, and midFreeMargin (20 - 17) / 2 = 1.5.
                    double freeLen = (int)((polorLen - space_len) / (strip_len + space_len)) * (strip_len + space_len) + space_len;//Max valore di lunghezza libera
                    double midFreeMargin = (polorLen - freeLen) / 2; //Offset where the strip start (from zero)
                    double ix = 0.0;
                    bool eof = false;
                    ValueType ang = null;
                    ValueType perp = null;
                    ValueType side = null;
                    // The loop ends through the eof break after the last piece; the bound of twice
                    // the length stops it otherwise.
                    while (ix <= 2.0 * polorLen)
                    {
                        double curVal = ix;
                        CADDatoArrayMgd arrL = new CADDatoArrayMgd();
                        CADDatoArrayMgd arrR = new CADDatoArrayMgd();
                        int ctr = 0;
                        double curstep = strip_len;
                        double step = 0.5;

                        // The first piece covers 0 to midFreeMargin, sampled at half-margin steps.
                        // With the example above the pieces are 0-1.5, 2.5-5.5, 6.5-9.5,
                        // 10.5-13.5, 14.5-17.5 and 18.499-19.999.
                        if (ix == 0)
                        {
                            curstep = midFreeMargin; step = midFreeMargin / 2;
                        }
                        else if (ix >= freeLen)
                        {
                            // Once ix reaches freeLen, the last piece covers the closing margin
                            // and ends just before the end of the polyline.
                            curVal = polorLen - midFreeMargin - 0.001;
                            ix = polorLen - midFreeMargin - 0.001;
                            curstep = midFreeMargin; step = midFreeMargin / 2;
                            eof = true;
                        }

                        // Points are sampled every step along the piece, including the end when it
                        // falls on the step; 0.5 is used for inner pieces.
                        while (curVal <= ix + curstep)
                        {
                            Point3DMgd pntOr = new Point3DMgd();
                            Point3DMgd pntL = new Point3DMgd();
                            Point3DMgd pntR = new Point3DMgd();
                            // Each station point on the original polyline is projected to the
                            // nearest point on the left and on the right edge.
                            polOr.XYdaProgsuPoli(curVal, pntOr, ref ang);
                            polL3D.DistPtPoly(pntOr, ref perp, pntL, ref side, 0);
                            polR3D.DistPtPoly(pntOr, ref perp, pntR, ref side, 0);

                            arrL.Add(ctr, pntL);
                            arrR.Add(ctr, pntR);
                            curVal += step;
                        }
                        CADDatoArrayMgd argL = new CADDatoArrayMgd();
                        CADDatoArrayMgd argR = new CADDatoArrayMgd();
                        argL.Add((int)CADDATOTYPE.CADDATO_VERTEXES, arrL);
                        argR.Add((int)CADDATOTYPE.CADDATO_VERTEXES, arrR);
                        IPolylineIDMgd plL = null;
                        IPolylineIDMgd plR = null;
                        enUt.DrawPolyline(out plL, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, argL);
                        enUt.DrawPolyline(out plR, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, argR);

                        CADDatoArrayMgd ds = new CADDatoArrayMgd();
                        ds.Add((int)CADDATOTYPE.CADDATO_LENGTH);
                        plL.GetDato(ds);
                        // polLen is replaced by the length of the left piece, so in the dashed
                        // case lens holds each piece's left-edge length.
                        polLen = ds[0].GetDouble();

                        IPolylineIDMgd plL3 = null;
                        IPolylineIDMgd plR3 = null;
                        string hdlPolL1 = "";
                        string hdlPolR1 = "";
                        plL.GetAsciiHandle(ref hdlPolL1);
                        plR.GetAsciiHandle(ref hdlPolR1);
                        // Both pieces are draped on the terrain and their 3D results are found
                        // through the CD-C_POLIBASE_MODELLO handle.
                        Program.Pol2dMod(hdlPolL1, layDTM, 0);
                        Program.Pol2dMod(hdlPolR1, layDTM, 0);

                        CADDatoArrayMgd xdatas = new CADDatoArrayMgd();
                        plL.GetXData("CD-C_POLIBASE_MODELLO", xdatas);
                        if (xdatas.GetCount() >= 3)
                            database.GetEntityID(out plL3, xdatas[2].GetStringa());
                        xdatas = new CADDatoArrayMgd();
                        plR.GetXData("CD-C_POLIBASE_MODELLO", xdatas);
                        if (xdatas.GetCount() >= 3)
                            database.GetEntityID(out plR3, xdatas[2].GetStringa());

                        IEntityIDMgd newMesh3 = null;
                        if (plL3 != null && plR3 != null)
                        {
                            n = Mesh2PolyStrip(out newMesh3, plL3, plR3, layNewMesh);
                            if (newMesh3 != null)
                            {
                                newMesh3.TransformBy(matrix3DTo2D);
                                mesh.Add(newMesh3);
                                lens.Add(polLen);
                            }
                        }
                        // The 2D pieces and their draped copies are erased in every pass, whether
                        // or not a mesh was made.
                        enUt.EraseEntity(plL);
                        enUt.EraseEntity(plR);
                        enUt.EraseEntity(plL3);
                        enUt.EraseEntity(plR3);

                        // The next piece starts one space after the end of this one.
                        ix += (curstep + space_len);//Increase for new step
                        if (eof) break;
                    }
                    polL3D.liberaPtr();
                    polR3D.liberaPtr();
                }
                else
                    n = (int)CADRESULT.CD_KO;
            }

            // The engineering wrapper is released and the offset edges and draped edges are erased
            // before the lock is released.
            polOr.liberaPtr();

            if (polL != null)
                enUt.EraseEntity(polL);
            if (polR != null)
                enUt.EraseEntity(polR);
            if (polL3d != null)
                enUt.EraseEntity(polL3d);
            if (polR3d != null)
                enUt.EraseEntity(polR3d);
            genUT.LockCurDoc(false);

            return n;
        }
        /// <summary>
        /// Turns a 2D SOLID entity into a mesh on layBIM draped on the terrain layer layDTM and
        /// lifted by dz. A closed polyline is drawn through the solid's corners, draped,
        /// triangulated on the solid's own layer, and meshed; the helper faces and polylines are
        /// erased. Returns the last status.
        /// </summary>
        public static int DrawSignSolid(out IEntityIDMgd mesh, IEntityIDMgd solid, string layDTM, string layBIM, double dz)
        {
            mesh = null;
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IDatabaseMgd db = null;
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            genUT.GetCurDb(out db);

            double[,] matrix3DTo2D = new double[4, 4];
            for (int ctr = 0; ctr < 4; ctr++)
                for (int ctr1 = 0; ctr1 < 4; ctr1++)
                {
                    if (ctr == ctr1)
                        matrix3DTo2D[ctr, ctr1] = 1;
                    else
                        matrix3DTo2D[ctr, ctr1] = 0;
                    matrix3DTo2D[2, 3] = dz;
                }

            string newMeshLayer = layBIM;
            string layTemp = "";
            solid.GetLayer(ref layTemp);

            genUT.LockCurDoc(true);
            CADDatoArrayMgd ents = new CADDatoArrayMgd();
            ents.Add((int)CADDATOTYPE.CADDATO_POINT1);
            ents.Add((int)CADDATOTYPE.CADDATO_POINT2);
            ents.Add((int)CADDATOTYPE.CADDATO_POINT3);
            ents.Add((int)CADDATOTYPE.CADDATO_POINT4);
            solid.GetDato(ents);
            IPolylineIDMgd pollDrawn = null;
            IPolylineIDMgd pol2 = null;
            CADDatoArrayMgd typ = new CADDatoArrayMgd();
            CADDatoArrayMgd ary = new CADDatoArrayMgd();

            // SOLID corners are stored in the order 1, 2, 4, 3 around the outline, so the polyline
            // visits corners 0, 1, 3 and then 2.
            ary.Add(0, ents[0].GetPunto());
            ary.Add(1, ents[1].GetPunto());
            ary.Add(2, ents[3].GetPunto());
            Point3DMgd p1 = ents[2].GetPunto();
            Point3DMgd p2 = ents[3].GetPunto();
            // When the third and fourth corners coincide (within 0.0001) the solid is a triangle,
            // and the outline closes after three distinct corners.
            if ((Math.Abs(p1.x - p2.x) < 0.0001) && (Math.Abs(p1.y - p2.y) < 0.0001))
                ary.Add(3, ents[0].GetPunto());
            else
            {
                ary.Add(3, ents[2].GetPunto());
                ary.Add(4, ents[0].GetPunto());
            }
            typ.Add((int)CADDATOTYPE.CADDATO_VERTEXES, ary);
            n = enUt.DrawPolyline(out pollDrawn, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, typ);
            if (n != (int)CADRESULT.CD_KO && pollDrawn != null)
            {
                string preavHd = "";
                // Poly2DMod drapes the outline and returns the handle of the 3D copy, which
                // PolyToDtm triangulates.
                n = Poly2DMod(pollDrawn, layDTM, db, out pol2, out preavHd);
                if (pol2 != null)
                {
                    //Poly 2 D to 3d
                    CADDatoArrayMgd faces = new CADDatoArrayMgd();
                    // Colour 256 and the solid's layer are given to the generated faces.
                    PolyToDtm(preavHd, 256, layTemp, faces);
                    n = CADFactory.GetModelingUtils().CreateMeshFromFaces(out mesh, faces, newMeshLayer);
                    if (mesh != null)
                        mesh.TransformBy(matrix3DTo2D);
                    //Delete
                    foreach (CADDatoArrayMgd.CADDato fac in faces)
                        enUt.EraseEntity(fac.GetEntityID());
                }

            }
            // The drawn outline and its draped copy are erased even when meshing failed.
            if (pollDrawn != null)
                enUt.EraseEntity(pollDrawn);
            if (pol2 != null)
                enUt.EraseEntity(pol2);
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            return n;
        }
        /// <summary>
        /// Turns a 2D symbol block into one mesh draped on the terrain and lifted by dz. When
        /// pathBlk3d is given, that file is inserted at the origin and its definition is used;
        /// otherwise blk's own definition is read. Every polyline of the definition is scaled and
        /// placed with blk's scale, rotation and insertion point, draped, and triangulated on blk's
        /// layer, and all faces form the mesh on layBIM. Returns the last status, or 0 when the
        /// block definition is not valid.
        /// </summary>
        public static int DrawSignSimbolo(out IEntityIDMgd mesh, IBlockRefIDMgd blk, string layDTM, string layBIM, double dz, string pathBlk3d = null)
        {
            mesh = null;
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            //Draw block reference if i've the path
            IBlockRefIDMgd blk3mod = null;
            // The file block is inserted only to reach its definition; it is erased at the end.
            if (pathBlk3d != null)
            {
                CADDatoArrayMgd blkdat = new CADDatoArrayMgd();
                blkdat.Add((int)CADDATOTYPE.CADDATO_POINT1, new Point3DMgd(0.0, 0.0, 0.0));
                enUt.DrawBlockRef(out blk3mod, pathBlk3d, blkdat);
            }
            IDatabaseMgd database = null;
            genUT.GetCurDb(out database);
            //Block reference Id
            IBlockIDMgd bckId = null;
            if (blk3mod == null)
                blk.GetBlockID(out bckId);
            else
                blk3mod.GetBlockID(out bckId);

            // An invalid definition returns 0 after removing the file block.
            if (bckId.IsValid() == (int)CADRESULT.CD_KO)
            {
                if (blk3mod != null)
                    enUt.EraseEntity(blk3mod);
                return n;
            }

            CADDatoArrayMgd dats = new CADDatoArrayMgd();
            dats.Add((int)CADDATOTYPE.CADDATO_POINT1);
            dats.Add((int)CADDATOTYPE.CADDATO_ROTATION);
            dats.Add((int)CADDATOTYPE.CADDATO_SCALE);
            dats.Add((int)CADDATOTYPE.CADDATO_LAYERNAME);
            // Insertion point, rotation, scale and layer are always read from blk, even when the
            // geometry comes from the file block.
            blk.GetDato(dats);
            Point3DMgd ptt = dats[0].GetPunto();
            double rot1 = dats[1].GetDouble();
            Point3DMgd ggg = dats[2].GetPunto();
            string pr = dats[3].GetStringa();
            double[,] matrixRot = new double[4,4];
            for (int ctr = 0; ctr < 4; ctr++)
                for (int ctr1 = 0; ctr1 < 4; ctr1++)
                {
                    if (ctr == ctr1)
                        matrixRot[ctr, ctr1] = 1;
                    else
                        matrixRot[ctr, ctr1] = 0;
                }
            // matrixRot rotates about z by the block's rotation and moves to the insertion x and
            // y; z is left unchanged.
            matrixRot[0, 0] = Math.Cos(rot1);
            matrixRot[0, 1] = -Math.Sin(rot1);
            matrixRot[1, 0] = Math.Sin(rot1);
            matrixRot[1, 1] = Math.Cos(rot1);
            matrixRot[0, 3] = ptt.x;
            matrixRot[1, 3] = ptt.y;

            double[,] matrix3DTo2D = new double[4, 4];
            for (int ctr = 0; ctr < 4; ctr++)
                for (int ctr1 = 0; ctr1 < 4; ctr1++)
                {
                    if (ctr == ctr1)
                        matrix3DTo2D[ctr, ctr1] = 1;
                    else
                        matrix3DTo2D[ctr, ctr1] = 0;
                    matrix3DTo2D[2, 3] = dz;
                }

            CADDatoArrayMgd polys = new CADDatoArrayMgd();
            CADDatoArrayMgd datsp = new CADDatoArrayMgd();
            datsp.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "POLYLINE");
            // Passing the block record restricts the search to the polylines inside the block
            // definition.
            n = enUt.SSGetEntity(polys, "_X", null, null, datsp, (ITableRecordIDMgd)bckId);//Cerca solo le POLYLINE

            genUT.LockCurDoc(true);
            CADDatoArrayMgd faces3d = new CADDatoArrayMgd();
            int ctf = 0;
            foreach (CADDatoArrayMgd.CADDato pol in polys)
            {
                IPolylineIDMgd polId = pol.GetEntityID() as IPolylineIDMgd;
                if (polId != null)
                {
                    CADDatoArrayMgd pollData = new CADDatoArrayMgd();
                    CADDatoArrayMgd pollColor = new CADDatoArrayMgd();
                    pollData.Add((int)CADDATOTYPE.CADDATO_VERTEXES);
                    // The reserved colour of each polyline is copied to its redrawn copy.
                    pollColor.Add((int)CADDATOTYPE.CADDATO_RESERVEDCOLOR);
                    polId.GetVertexes(pollData);
                    polId.GetDato(pollColor);

                    if (pollData.GetCount() != 0)
                    {
                        CADDatoArrayMgd arry = pollData[0].GetArray();

                        foreach (CADDatoArrayMgd.CADDato arr in arry)
                        {
                            Point3DMgd pt = arr.GetPunto();
                            // Scale is applied to the vertices before the rotation and
                            // translation, matching the order of a block insertion.
                            pt.x = pt.x * ggg.x;
                            pt.y = pt.y * ggg.y;
                            pt.z = pt.z * ggg.z;
                            arr.Set(pt);
                        }

                        CADDatoArrayMgd drw = new CADDatoArrayMgd();
                        drw.Add((int)CADDATOTYPE.CADDATO_VERTEXES, arry);
                        drw.Add((int)CADDATOTYPE.CADDATO_RESERVEDCOLOR, pollColor[0].GetIntero());

                        IPolylineIDMgd plPath = null;
                        n = enUt.DrawPolyline(out plPath, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, drw);
                        if (plPath != null)
                        {
                            // The transform is applied after drawing the scaled copy in definition
                            // space.
                            plPath.TransformBy(matrixRot);

                            string dxfh = "";
                            IPolylineIDMgd ret = null;
                            // A polyline that cannot be draped is erased and gives no faces.
                            Poly2DMod(plPath, layDTM, database, out ret, out dxfh);
                            if (ret == null)
                                enUt.EraseEntity(plPath);
                            else
                            {
                                CADDatoArrayMgd faces = new CADDatoArrayMgd();
                                // Faces are created on blk's layer and collected in faces3d with a
                                // running index.
                                PolyToDtm(dxfh, 256, pr, faces);
                                for (int fa = 0; fa < faces.GetCount(); fa++)
                                    faces3d.Add(ctf++, faces[fa].GetEntityID());

                                if (plPath != null)
                                    enUt.EraseEntity(plPath);
                                if (ret != null)
                                    enUt.EraseEntity(ret);
                            }
                        }
                    }
                }
            }

            //Create Mesh
            n = CADFactory.GetModelingUtils().CreateMeshFromFaces(out mesh, faces3d, layBIM);
            // The single mesh is lifted by dz when it was created.
            if (mesh != null)
                mesh.TransformBy(matrix3DTo2D);
            // All helper faces and the file block are erased before the lock is released.
            foreach (CADDatoArrayMgd.CADDato fc in faces3d)
                enUt.EraseEntity(fc.GetEntityID());
            if (blk3mod != null)
                enUt.EraseEntity(blk3mod);

            genUT.LockCurDoc(false);

            return n;
        }
        /// <summary>
        /// Builds meshes for a sign's text from polylines on layer CD-TXTEXP inside the window bl
        /// to ur, one mesh per colour on layer BIM_SIGN. Each mesh is moved so pntBlk becomes the
        /// origin, rotated about z by rot when palo is true, turned from the horizontal plane into
        /// a vertical plane by Rot90onXY, and raised by zPlus. txtMeshes receives the meshes;
        /// helper faces are erased.
        /// </summary>
        public static void CreateLocalVerticalTextMesh(out List<IEntityIDMgd> txtMeshes, Point3DMgd bl, Point3DMgd ur, Point3DMgd pntBlk, double rot, bool palo, double zPlus)
        {
            txtMeshes = new List<IEntityIDMgd>();
            // z is set to 0 on the caller's points, so both window corners lie in one plane.
            bl.z = 0;
            ur.z = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();
            ILayerIDMgd layId = null;
            string newLayerName = "BIM_SIGN";
            // BIM_SIGN is created or reused for the text meshes.
            tabUt.AddLayer(out layId, newLayerName);

            CADDatoArrayMgd ssGet = new CADDatoArrayMgd();

            CADDatoArrayMgd array = new CADDatoArrayMgd();
            array.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, "CD-TXTEXP");
            array.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "POLYLINE");
            // "_w" selects polylines on CD-TXTEXP inside the window from bl to ur.
            enUt.SSGetEntity(ssGet, "_w", new CADDatoArrayMgd(0, bl), ur, array, (int)GRAPHIC_ENTITY_TYPE.TYPE_INFINITE_LINE);

            List<IPolylineIDMgd> polyColors = new List<IPolylineIDMgd>();
            CADDatoArrayMgd resPersp = new CADDatoArrayMgd();
            foreach (CADDatoArrayMgd.CADDato en in ssGet)
            {
                IPolylineIDMgd polId = en.GetEntityID() as IPolylineIDMgd;
                if (polId != null)
                {
                    CADDatoArrayMgd cols = new CADDatoArrayMgd();
                    cols.Add((int)CADDATOTYPE.CADDATO_COLOR);
                    polId.GetDato(cols);
                    int c = cols[0].GetIntero();
                    string hd = "";
                    polId.GetAsciiHandle(ref hd);
                    // Each polyline is triangulated on layer "0" with its own colour, and all
                    // faces gather in resPersp.
                    PolyToDtm(hd, c, "0", resPersp);
                }
            }

            //Sort vy color
            //Color idx
            Dictionary<int, List<IEntityIDMgd>> facesBycolor = new Dictionary<int, List<IEntityIDMgd>>();
            // Faces are grouped by colour index so each colour becomes one mesh.
            foreach (CADDatoArrayMgd.CADDato eFace in resPersp)
            {
                IEntityIDMgd eId = eFace.GetEntityID();
                CADDatoArrayMgd cols = new CADDatoArrayMgd();
                cols.Add((int)CADDATOTYPE.CADDATO_COLOR);
                eId.GetDato(cols);
                int c = cols[0].GetIntero();
                if (!facesBycolor.ContainsKey(c))
                    facesBycolor.Add(c, new List<IEntityIDMgd> { eId });
                else
                    facesBycolor[c].Add(eId);
            }

            genUT.LockCurDoc(true);
            foreach (var kvp in facesBycolor)
            {
                List<IEntityIDMgd> arrayE = kvp.Value;
                CADDatoArrayMgd fArr = new CADDatoArrayMgd();
                int idx = 0;
                // The faces of one colour are copied into a data array with running indexes for
                // CreateMeshFromFaces.
                arrayE.ForEach(t => { fArr.Add(idx++, t); });
                IEntityIDMgd pnts3d = null;
                modUt.CreateMeshFromFaces(out pnts3d, fArr, newLayerName);
                if (pnts3d != null)
                {
                    // The mesh keeps the group's colour; the translation runs before the rotations
                    // so they turn about pntBlk.
                    pnts3d.SetColor(kvp.Key);
                    txtMeshes.Add(pnts3d);
                    Translation(pnts3d, new Point3DMgd(-pntBlk.x, -pntBlk.y, -pntBlk.z));
                    if (palo) Rot90onZ(pnts3d, rot);
                    Rot90onXY(pnts3d, rot); //Reclina da z a xz
                    Translation(pnts3d, new Point3DMgd(0, 0, zPlus));
                }
            }

            // The triangulated faces are erased after the meshes exist.
            foreach (CADDatoArrayMgd.CADDato en in resPersp)
                enUt.EraseEntity(en.GetEntityID());
            genUT.LockCurDoc(false);
        }
        /// <summary>
        /// Builds a vertical sign in 3D at the draped position of ins and groups every part under
        /// one new assembly GUID. A pole is added for the first sign on a support, the sign block
        /// is placed in front of the pole at the free height, and then come the direction symbol,
        /// the text meshes and the brackets: one column for support type P1 and two columns
        /// Interasse apart for other types. Each inserted block has its definition entities tagged
        /// with the assembly, then is exploded and erased. Returns the last status.
        /// </summary>
        public static int DrawSignVertical(Point3DMgd ins, double rot, string layDTM, string signPath, double hSign, 
            double hzPct, List<IEntityIDMgd> txtMeshes, SignSupport support, 
            SupportStory ss, IEntityIDMgd simDir, string simDirPath, Point3DMgd pntSignDir)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IDatabaseMgd database = null;
            CADFactory.GetGeneralUtils().GetCurDb(out database);

            int n = 0;
            Point3DMgd pnt3d = new Point3DMgd();
            // The insertion point is draped on the terrain layer to get its ground elevation.
            Point2DMod(ins, layDTM, database, out pnt3d);
            // One GUID per call, so all parts of this sign share the same assembly.
            string assemblyGuid = Guid.NewGuid().ToString();

            CADFactory.GetGeneralUtils().LockCurDoc(true);

            IBlockRefIDMgd insPole = null;
            CADDatoArrayMgd dats = new CADDatoArrayMgd();
            dats.Add((int)CADDATOTYPE.CADDATO_POINT1, pnt3d);
            // dats is reused for the pole, sign and bracket insertions; only its point is changed
            // between them, so all share rotation rot. The pole is inserted only for the first
            // sign on a support story with a positive height.
            dats.Add((int)CADDATOTYPE.CADDATO_ROTATION, rot);
            //Insert palo
            if (ss != null && ss.SignNumber == 0 && hSign > 0)
                n = enUt.DrawBlockRef(out insPole, support.PathPalo, dats);
            // The first sign sits below the support top: FreeHeigth = support height - hSign;
            // later signs stack below the previous one. Example: support 3.0 and signs 0.9 then
            // 0.6 give 2.1 then 1.5.
            if (ss != null)
                ss.FreeHeigth = (ss.SignNumber == 0) ? support.Heigth - hSign : ss.FreeHeigth - hSign;

            //Insert sign
            IBlockRefIDMgd insSign = null;
            Point3DMgd pntInsVDir = new Point3DMgd();
            // The sign is offset from the pole axis by its radius plus 0.02 in direction (sin rot,
            // -cos rot). Example: diameter 0.06 gives an offset of 0.05.
            pntInsVDir.x = pnt3d.x + (support.Diameter / 2.0 + 0.02) * Math.Sin(rot);
            pntInsVDir.y = pnt3d.y - (support.Diameter / 2.0 + 0.02) * Math.Cos(rot);
            // With a support story the sign goes to ground plus the free height; otherwise to
            // ground level.
            if (ss != null && hSign > 0)
                pntInsVDir.z = pnt3d.z + ss.FreeHeigth;
            else
                pntInsVDir.z = pnt3d.z;
            dats[0].Set(pntInsVDir);
            n = enUt.DrawBlockRef(out insSign, signPath, dats);

            //Insert Direzione
            Point3DMgd calculatePnt = null;
            // The reference for the direction symbol is pntSignDir with a support story, otherwise
            // the draped insertion point.
            if (ss != null)
                calculatePnt = pntSignDir;
            else
                calculatePnt = pnt3d;

            // A block-reference symbol is inserted from simDirPath only when that file exists.
            if (simDir != null && simDir.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_BLOCKREF && File.Exists(simDirPath))
            {
                CADDatoArrayMgd datsDir = new CADDatoArrayMgd();
                datsDir.Add((int)CADDATOTYPE.CADDATO_POINT1);
                datsDir.Add((int)CADDATOTYPE.CADDATO_ROTATION);
                datsDir.Add((int)CADDATOTYPE.CADDATO_SCALE);
                simDir.GetDato(datsDir);
                Point3DMgd pnt3dRef = datsDir[0].GetPunto();
                Point3DMgd pnt3dInsert = new Point3DMgd();
                // a is the plan distance from the reference to the symbol and h its component
                // along the sign direction, or its plain x difference with a support story.
                double a = Math.Sqrt(Math.Pow(pnt3dRef.x - calculatePnt.x, 2) + Math.Pow(pnt3dRef.y - calculatePnt.y, 2));
                double h = (pnt3dRef.x - calculatePnt.x) * Math.Cos(rot) + (pnt3dRef.y - calculatePnt.y) * Math.Sin(rot);
                if (ss != null)
                    h = pnt3dRef.x - calculatePnt.x;
                pnt3dInsert.x = pntInsVDir.x + 0.003 * Math.Sin(rot) + h * Math.Cos(rot);
                pnt3dInsert.y = pntInsVDir.y - 0.003 * Math.Cos(rot) + h * Math.Sin(rot);
                // The part of the plan distance across the sign direction becomes height on the
                // panel: sqrt(a^2 - h^2). Example: a 0.5 and h 0.3 give 0.4 above the sign base.
                pnt3dInsert.z = pntInsVDir.z + Math.Sqrt(Math.Pow(a, 2) - Math.Pow(h, 2));
                datsDir[0].Set(pnt3dInsert);
                // The symbol takes the sign's rotation, and it sits 0.003 in front of the sign
                // face.
                datsDir[1].Set(rot);
                IBlockRefIDMgd insDir = null;
                n = enUt.DrawBlockRef(out insDir, simDirPath, datsDir);
                if (insDir != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insDir, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insDir.Explode();
                    enUt.EraseEntity(insDir);
                }
            }
            else if (simDir != null && simDir.GetGraphicalType() == (int)GRAPHIC_ENTITY_TYPE.TYPE_IMAGE && File.Exists(simDirPath))
            {
                CADDatoArrayMgd datsDir = new CADDatoArrayMgd();
                datsDir.Add((int)CADDATOTYPE.CADDATO_POINT1);
                datsDir.Add((int)CADDATOTYPE.CADDATO_SCALE);
                simDir.GetDato(datsDir);
                Point3DMgd pnt3dRef = datsDir[0].GetPunto(); //Upper left
                // An image has no z scale, so its x scale is copied to z for the 3D block.
                Point3DMgd scale = datsDir[1].GetPunto(); scale.z = scale.x;
                Point3DMgd pnt3dInsert = new Point3DMgd();
                double a = Math.Sqrt(Math.Pow(pnt3dRef.x - calculatePnt.x, 2) + Math.Pow(pnt3dRef.y - calculatePnt.y, 2));
                double h = (pnt3dRef.x - calculatePnt.x) * Math.Cos(rot) + (pnt3dRef.y - calculatePnt.y) * Math.Sin(rot);
                if (ss != null)
                    h = pnt3dRef.x - calculatePnt.x;
                pnt3dInsert.x = pntInsVDir.x + 0.003 * Math.Sin(rot) + h * Math.Cos(rot);
                pnt3dInsert.y = pntInsVDir.y - 0.003 * Math.Cos(rot) + h * Math.Sin(rot);
                pnt3dInsert.z = pntInsVDir.z + Math.Sqrt(Math.Pow(a, 2) - Math.Pow(h, 2));
                CADDatoArrayMgd datsDirT = new CADDatoArrayMgd();
                datsDirT.Add((int)CADDATOTYPE.CADDATO_POINT1, pnt3dInsert);
                datsDirT.Add((int)CADDATOTYPE.CADDATO_ROTATION, rot);
                datsDirT.Add((int)CADDATOTYPE.CADDATO_SCALE, scale);
                IBlockRefIDMgd insDir = null;
                n = enUt.DrawBlockRef(out insDir, simDirPath, datsDirT);
                if (insDir != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insDir, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insDir.Explode();
                    enUt.EraseEntity(insDir);
                }
            }

            //Insert Testo
            //Assemlby type for object 3d
            if (txtMeshes != null)
            {
                // Text meshes are moved as a whole to the sign position, 0.005 in front of the
                // face, then tagged with the assembly.
                CADDatoArrayMgd txtMesh = new CADDatoArrayMgd();
                int idx = 0;
                foreach (var txt in txtMeshes)
                {
                    double[,] matrixTranslationTxt = new double[4, 4];
                    for (int ctr = 0; ctr < 4; ctr++)
                        for (int ctr1 = 0; ctr1 < 4; ctr1++)
                        {
                            if (ctr == ctr1)
                                matrixTranslationTxt[ctr, ctr1] = 1;
                            else
                                matrixTranslationTxt[ctr, ctr1] = 0;
                        }
                    // Only translation: the meshes were already rotated upright by
                    // CreateLocalVerticalTextMesh.
                    matrixTranslationTxt[0, 3] = pntInsVDir.x + 0.005 * Math.Sin(rot);
                    matrixTranslationTxt[1, 3] = pntInsVDir.y - 0.005 * Math.Cos(rot);
                    matrixTranslationTxt[2, 3] = pntInsVDir.z;
                    txt.TransformBy(matrixTranslationTxt);
                    txtMesh.Add(idx++, txt);
                }
                SetObjects3DAssembly(txtMesh, assemblyGuid, SignManager.SignAssemblyType);
            }

            // Support type P1 is one pole, so brackets are stacked on its axis.
            if (support.Tipo.ToUpper() == "P1")
            {
                IBlockRefIDMgd insZanca = null;
                IBlockRefIDMgd insZanca1 = null;
                IBlockRefIDMgd insZanca2 = null;
                Point3DMgd pntInsV = null;
                Point3DMgd pntInsV1 = null;
                Point3DMgd pntInsV2 = null;
                // Brackets sit at hzPct of the sign height, at 1 - hzPct when hSign is at least
                // 0.25, and at mid-height when hSign is at least 2.0. Example: hSign 1.0 and hzPct
                // 0.2 give brackets 0.2 and 0.8 above the sign base.
                pntInsV = new Point3DMgd(pnt3d.x, pnt3d.y, pntInsVDir.z + hSign * hzPct);
                if (hSign >= 0.25)
                    pntInsV1 = new Point3DMgd(pnt3d.x, pnt3d.y, pntInsVDir.z + hSign * (1 - hzPct));
                if (hSign >= 2.0)
                    pntInsV2 = new Point3DMgd(pnt3d.x, pnt3d.y, pntInsVDir.z + hSign * 0.5);
                // Brackets need a bracket file path and a positive sign height.
                if (support.PathZanca != "" && hSign > 0)
                {
                    dats[0].Set(pntInsV);
                    n = enUt.DrawBlockRef(out insZanca, support.PathZanca, dats);
                    if (pntInsV1 != null)
                    {
                        dats[0].Set(pntInsV1);
                        n = enUt.DrawBlockRef(out insZanca1, support.PathZanca, dats);
                    }
                    if (pntInsV2 != null)
                    {
                        dats[0].Set(pntInsV2);
                        n = enUt.DrawBlockRef(out insZanca2, support.PathZanca, dats);
                    }
                }

                //Assemlby type for object 3d
                if (insZanca != null)
                {
                    // Each bracket's definition entities are tagged with the assembly before the
                    // reference is exploded and erased.
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca.Explode();
                    enUt.EraseEntity(insZanca);
                }
                if (insZanca1 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca1, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca1.Explode();
                    enUt.EraseEntity(insZanca1);
                }
                if (insZanca2 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca2, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca2.Explode(ents);
                    enUt.EraseEntity(insZanca2);
                }
            }
            else //P8P9P10 move along xz plane
            {
                // Other support types have two poles Interasse apart along the sign direction.
                // Example: Interasse 1.2 with rot 0 puts them at x ± 0.6.
                double halfIntSign = support.Interasse / 2 * Math.Cos(rot);
                double halfIntLengthSign = support.Interasse / 2 * Math.Sin(rot);
                IBlockRefIDMgd insZanca = null;
                IBlockRefIDMgd insZanca1 = null;
                Point3DMgd pntInsV = new Point3DMgd(pnt3d.x + halfIntSign, pnt3d.y + halfIntLengthSign, pntInsVDir.z + hSign * hzPct);
                Point3DMgd pntInsV1 = new Point3DMgd(pnt3d.x - halfIntSign, pnt3d.y - halfIntLengthSign, pntInsVDir.z + hSign * hzPct);
                IBlockRefIDMgd insZanca2 = null;
                IBlockRefIDMgd insZanca3 = null;
                Point3DMgd pntInsV2 = null;
                Point3DMgd pntInsV3 = null;
                IBlockRefIDMgd insZanca4 = null;
                IBlockRefIDMgd insZanca5 = null;
                Point3DMgd pntInsV4 = null;
                Point3DMgd pntInsV5 = null;
                // The extra bracket rows follow the same height limits as P1, one bracket per
                // pole.
                if (hSign >= 0.25)
                {
                    pntInsV2 = new Point3DMgd(pnt3d.x + halfIntSign, pnt3d.y + halfIntLengthSign, pntInsVDir.z + hSign * (1 - hzPct));
                    pntInsV3 = new Point3DMgd(pnt3d.x - halfIntSign, pnt3d.y - halfIntLengthSign, pntInsVDir.z + hSign * (1 - hzPct));
                }
                if (hSign >= 2.0)
                {
                    pntInsV4 = new Point3DMgd(pnt3d.x + halfIntSign, pnt3d.y + halfIntLengthSign, pntInsVDir.z + hSign * 0.5);
                    pntInsV5 = new Point3DMgd(pnt3d.x - halfIntSign, pnt3d.y - halfIntLengthSign, pntInsVDir.z + hSign * 0.5);
                }
                // Each row inserts a bracket on both poles.
                if (support.PathZanca != "" && hSign > 0)
                {
                    dats[0].Set(pntInsV);
                    n = enUt.DrawBlockRef(out insZanca, support.PathZanca, dats);
                    dats[0].Set(pntInsV1);
                    n = enUt.DrawBlockRef(out insZanca1, support.PathZanca, dats);

                    if (pntInsV2 != null && pntInsV3 != null)
                    {
                        dats[0].Set(pntInsV2);
                        n = enUt.DrawBlockRef(out insZanca2, support.PathZanca, dats);
                        dats[0].Set(pntInsV3);
                        n = enUt.DrawBlockRef(out insZanca3, support.PathZanca, dats);
                    }
                    if (pntInsV4 != null && pntInsV5 != null)
                    {
                        dats[0].Set(pntInsV4);
                        n = enUt.DrawBlockRef(out insZanca4, support.PathZanca, dats);
                        dats[0].Set(pntInsV5);
                        n = enUt.DrawBlockRef(out insZanca5, support.PathZanca, dats);
                    }
                }

                //Assemlby type for object 3d
                if (insZanca != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca.Explode();
                    enUt.EraseEntity(insZanca);
                }
                if (insZanca1 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca1, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca1.Explode();
                    enUt.EraseEntity(insZanca1);
                }
                if (insZanca2 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca2, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca2.Explode();
                    enUt.EraseEntity(insZanca2);
                }
                if (insZanca3 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca3, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca3.Explode();
                    enUt.EraseEntity(insZanca3);
                }
                if (insZanca4 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca4, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca4.Explode();
                    enUt.EraseEntity(insZanca4);
                }
                if (insZanca5 != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca5, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca5.Explode();
                    enUt.EraseEntity(insZanca5);
                }
            }

            //Set objects assembly for pole
            if (insPole != null)
            {
                // The pole is tagged, exploded and erased after the other parts.
                CADDatoArrayMgd ents = new CADDatoArrayMgd();
                GetBlockSubEnts(insPole, ents);
                SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                n = insPole.Explode();
                enUt.EraseEntity(insPole);
            }

            //Set objects assembly for sign
            if (insSign != null)
            {
                // The sign block is handled last, and its explode result becomes the return value.
                CADDatoArrayMgd ents = new CADDatoArrayMgd();
                GetBlockSubEnts(insSign, ents);
                SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                n = insSign.Explode();
                enUt.EraseEntity(insSign);
            }

            CADFactory.GetGeneralUtils().LockCurDoc(false);
            // The last explode or insertion result.
            return n;
        }
        /// <summary>
        /// Builds one or two steel poles for a preavviso panel from its bound entity and adds
        /// bracket blocks along each. Points 1-2 give the panel width and its rotation, and points
        /// 1-3 its height. Pole height is panel height + free height hLibera + hInteg. Outputs are
        /// the pole and panel heights, rotation, pole bases, the draped panel midpoint and the
        /// point under the panel's lower edge. Returns CD_KO when a point cannot be draped or a
        /// bracket file is missing.
        /// </summary>
        public static int Segpav_CreatePoles(IEntityIDMgd bound, string pathSupporti, string layDTM, double hLibera, double wSign, double intSign,
            double hInteg, IDizionarioMgd diz, string assemblyGuid,
            out double hPole, out double hPanel, out double rot, out Point3DMgd insPalo1, out Point3DMgd insPalo2, out Point3DMgd pnt3d, out Point3DMgd pntSign)
        {
            int n = 0; hPole = 0; hPanel = 0; rot = 0;
            pntSign = new Point3DMgd();
            pnt3d = new Point3DMgd();
            insPalo1 = null;
            insPalo2 = null;
            IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd entUt = CADFactory.GetEntityUtils();
            IDatabaseMgd database = null;
            genUT.GetCurDb(out database);

            CADDatoArrayMgd boundsD = new CADDatoArrayMgd();
            boundsD.Add((int)CADDATOTYPE.CADDATO_POINT1);
            boundsD.Add((int)CADDATOTYPE.CADDATO_POINT2);
            boundsD.Add((int)CADDATOTYPE.CADDATO_POINT3);
            // Only three corners of the bound are read.
            bound.GetDato(boundsD);
            Point3DMgd pp = new Point3DMgd();
            Point3DMgd p1 = boundsD[0].GetPunto();
            Point3DMgd p2 = boundsD[1].GetPunto();
            Point3DMgd p3 = boundsD[2].GetPunto();

            //Orientamento cartello
            rot = Math.Atan2(p2.y - p1.y, p2.x - p1.x);
            // longO is the panel width in plan; below wSign one pole is used, otherwise two.
            double longO = Math.Sqrt(Math.Pow(p2.x - p1.x, 2) + Math.Pow(p2.y - p1.y, 2));
            // Poles stand yFree behind the panel line, 0.045 for two poles and 0.03 for one.
            double yFree = 0.045;
            if (longO < wSign)
                yFree = 0.03;
            // The offset point lies on the perpendicular to the panel line through its midpoint.
            pp.x = (p1.x + p2.x) / 2 - yFree * Math.Sin(rot);
            pp.y = (p1.y + p2.y) / 2 + yFree * Math.Cos(rot);
            //Ricava il punto nei 3D
            n = Point2DMod(pp, layDTM, database, out pnt3d);
            // This return happens before the lock is taken.
            if (n == (int)CADRESULT.CD_KO) return n;

            //Ricava altezza del cartello e del palo; dall'altezza libera optional la posa del cartello
            double hP = Math.Sqrt(Math.Pow(p3.x - p1.x, 2) + Math.Pow(p3.y - p1.y, 2));
            // The plan distance from point 1 to point 3 is taken as the panel height.
            hPanel = hP;
            // Example: panel 1.0, hLibera 2.2 and hInteg 0.3 give a 3.5 pole.
            hPole = hP + hLibera + hInteg;

            IEntityIDMgd solid1 = null;
            IEntityIDMgd solid2 = null;
            string newMeshLayer = "BIM_SIGN";
            ILayerIDMgd laID = null;
            // Poles go on layer BIM_SIGN, created here when missing.
            tabUt.AddLayer(out laID, newMeshLayer);

            genUT.LockCurDoc(true);
            Point3DMgd OP = new Point3DMgd();
            Point3DMgd OP2 = new Point3DMgd();
            // A single pole of radius 0.03 stands at the draped midpoint.
            if (longO < wSign)
            {
                CADDatoArrayMgd ems = new CADDatoArrayMgd();
                // Thirty-one points cover the circle; the last one repeats the first to close it.
                for (int cx = 0; cx <= 30; cx++)
                {
                    Point3DMgd pt = new Point3DMgd();
                    pt.x = 0.03 * Math.Cos(2 * Math.PI * cx / 30);
                    pt.y = 0.03 * Math.Sin(2 * Math.PI * cx / 30);
                    ems.Add(cx, pt);
                }
                CADDatoArrayMgd paths = new CADDatoArrayMgd();
                paths.Add(0, pnt3d);
                paths.Add(1, new Point3DMgd(pnt3d.x, pnt3d.y, pnt3d.z + hPole));
                // The circle is swept along a vertical path of the pole height to form the solid.
                n = CADFactory.GetModelingUtils().CreateSolid3dFromSectionAndPath(out solid1, ems, null, paths, newMeshLayer);
                OP = pnt3d;
                insPalo1 = OP;
            }
            else
            {
                Point3DMgd pnt3d1 = new Point3DMgd();
                Point3DMgd pnt3d2 = new Point3DMgd();
                // halfInt is the fraction of the width before the first pole. Example: width 2.0
                // and intSign 1.2 give 0.2, so the poles stand at 0.4 and 1.6 from point 1, 1.2
                // apart.
                double halfInt = (longO - intSign) / 2 / longO;
                double halfIntbis = 1 - halfInt;
                pnt3d1.x = p1.x + halfInt * longO * Math.Cos(rot) - yFree * Math.Sin(rot);
                pnt3d1.y = p1.y + halfInt * longO * Math.Sin(rot) + yFree * Math.Cos(rot);
                pnt3d2.x = p1.x + halfIntbis * longO * Math.Cos(rot) - yFree * Math.Sin(rot);
                pnt3d2.y = p1.y + halfIntbis * longO * Math.Sin(rot) + yFree * Math.Cos(rot);

                Point3DMgd pnt3d3d = null;
                Point3DMgd pnt3d23d = null;

                int res = Point2DMod(pnt3d1, layDTM, database, out pnt3d3d);
                int res2 = Point2DMod(pnt3d2, layDTM, database, out pnt3d23d);
                // The lock is released before returning when either pole base cannot be draped.
                if (res == (int)CADRESULT.CD_KO || res2 == (int)CADRESULT.CD_KO)
                {
                    genUT.LockCurDoc(false);
                    return (int)CADRESULT.CD_KO;
                }

                CADDatoArrayMgd ems = new CADDatoArrayMgd();
                for (int cx = 0; cx <= 30; cx++)
                {
                    Point3DMgd pt = new Point3DMgd();
                    pt.x = 0.045 * Math.Cos(2 * Math.PI * cx / 30);
                    pt.y = 0.045 * Math.Sin(2 * Math.PI * cx / 30);
                    ems.Add(cx, pt);
                }
                CADDatoArrayMgd paths = new CADDatoArrayMgd();
                paths.Add(0, pnt3d3d);
                paths.Add(1, new Point3DMgd(pnt3d3d.x, pnt3d3d.y, pnt3d3d.z + hPole));
                CADDatoArrayMgd paths2 = new CADDatoArrayMgd();
                paths2.Add(0, pnt3d23d);
                paths2.Add(1, new Point3DMgd(pnt3d23d.x, pnt3d23d.y, pnt3d23d.z + hPole));
                n = CADFactory.GetModelingUtils().CreateSolid3dFromSectionAndPath(out solid1, ems, null, paths, newMeshLayer);
                n = CADFactory.GetModelingUtils().CreateSolid3dFromSectionAndPath(out solid2, ems, null, paths2, newMeshLayer);
                OP = pnt3d3d;
                OP2 = pnt3d23d;
                insPalo1 = OP;    insPalo2 = OP2;
            }

            // The poles are tagged with an undefined IFC type and a steel material of grey 75 in
            // the sign assembly.
            Obj3D obj = new Obj3D();
            obj.Layer = newMeshLayer;
            obj.Length = hPole;
            obj.ObjType = (int)IfcType.NOTDEFINED;
            obj.ObjTypeEnum = "NOTDEFINED";
            Objects3D objs = new Objects3D(diz);
            CDMaterial mat = new CDMaterial();
            mat.Name = diz.TrMsg("Acciaio");
            mat.Category = diz.TrMsg("Opere stradali e ferroviarie");
            // The three components are set to 75 in one chained assignment.
            mat.ColorGREEN = mat.ColorRED = mat.ColorBLUE = 75;
            obj.Material = mat;
            obj.AssemblyGuid = assemblyGuid;
            obj.AssemblyType = SignManager.SignAssemblyType;
            objs.Objs3D.Add(obj);
            string sss = "";
            // The same Obj3D is reused for the second pole, so both get the same data.
            if (solid1 != null)
            {
                obj.EntId = solid1;
                n = DefineObjects3D(objs, null, ref sss);
            }
            if (solid2 != null)
            {
                obj.EntId = solid2;
                n = DefineObjects3D(objs, null, ref sss);
            }

            //Insert scale
            if (!File.Exists(pathSupporti + "Z_60.dwg") || !File.Exists(pathSupporti + "Z_90.dwg"))
            {
                // Both bracket files must exist; otherwise CD_KO is returned after the poles were
                // already created.
                genUT.LockCurDoc(false);
                return (int)CADRESULT.CD_KO;
            }
            // One pole uses Z_60.dwg and two poles Z_90.dwg.
            string pat = (solid2 == null) ? pathSupporti + "Z_60.dwg" : pathSupporti + "Z_90.dwg";
            CADDatoArrayMgd pdat = new CADDatoArrayMgd();
            pdat.Add((int)CADDATOTYPE.CADDATO_POINT1);
            pdat.Add((int)CADDATOTYPE.CADDATO_ROTATION, rot);
            // Five bracket rows are spread over the panel height less 0.2.
            double hSl = hP - 0.2;
            // Rows start 0.1 above the panel's lower edge and are hSl/4 apart. Example: hP 1.0
            // gives rows from 0.1 to 0.9 above the lower edge, 0.2 apart.
            for (int qz = 0; qz <= 4; qz++)
            {
                double zr = OP.z + hLibera + hInteg + 0.1 + qz * hSl / 4;
                IBlockRefIDMgd insZanca = null;
                pdat[0].Set(new Point3DMgd(OP.x, OP.y, zr));
                entUt.DrawBlockRef(out insZanca, pat, pdat);
                if (insZanca != null)
                {
                    CADDatoArrayMgd ents = new CADDatoArrayMgd();
                    GetBlockSubEnts(insZanca, ents);
                    SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                    insZanca.Explode();
                    entUt.EraseEntity(insZanca);
                }
                // The second pole gets the same rows measured from its own base.
                if (solid2 != null)
                {
                    double zr2 = OP2.z + hLibera + hInteg + 0.1 + qz * hSl / 4;
                    IBlockRefIDMgd insZanca1 = null;
                    pdat[0].Set(new Point3DMgd(OP2.x, OP2.y, zr2));
                    entUt.DrawBlockRef(out insZanca1, pat, pdat);
                    if (insZanca1 != null)
                    {
                        CADDatoArrayMgd ents = new CADDatoArrayMgd();
                        GetBlockSubEnts(insZanca1, ents);
                        SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
                        insZanca1.Explode();
                        entUt.EraseEntity(insZanca1);
                    }
                }
            }
            //Pole and sign top
            pntSign.x = (p1.x + p2.x) / 2;
            // pntSign lies above the midpoint of points 1-2.
            pntSign.y = (p1.y + p2.y) / 2;
            // Its z is the draped midpoint's elevation plus hLibera + hInteg, the panel's lower
            // edge.
            pntSign.z = pnt3d.z + hPole - hPanel;

            CADFactory.GetGeneralUtils().LockCurDoc(false);
            return n;
        }
        //background panel
        public static int Segpav_Create2DPanels_Frame(out IEntityIDMgd panel, out IEntityIDMgd panelBack, out IEntityIDMgd frame, 
            IEntityIDMgd bound, IPolylineIDMgd pol, IDizionarioMgd diz, string assemblyGuid)
        {
            // Creates the front panel mesh, the back panel mesh and a frame mesh for a sign from
            // its 2D bound and outline polyline, all tagged as pictorial panels of assemblyGuid.
            // Layers follow the colour of the bound's layer through Segpav_Panel_Frame_Layers.
            // When the last step ends with CD_KO, the panels and frame are erased. Returns 0 for
            // null inputs, otherwise the last status.
            int n = 0;
            panel = null;
            panelBack = null;
            frame = null;
            // Null bound or outline returns 0 with all outputs null.
            if (bound == null) return n;
            if (pol == null) return n;

            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();

            string polLayer = "";
            bound.GetLayer(ref polLayer);

            string newMeshLayer, newMeshLayerBack, newMeshLayerFront;
            newMeshLayer = newMeshLayerBack = newMeshLayerFront = "";
            // The front, back and frame layers are picked from the colour of the bound's layer.
            Segpav_Panel_Frame_Layers(polLayer, out newMeshLayerFront, out newMeshLayerBack, out newMeshLayer);
            IDatabaseMgd database = null;
            genUT.GetCurDb(out database);

            genUT.LockCurDoc(true);
            CADDatoArrayMgd bounds = new CADDatoArrayMgd();
            bounds.Add((int)CADDATOTYPE.CADDATO_POINT1);
            bounds.Add((int)CADDATOTYPE.CADDATO_POINT2);
            bounds.Add((int)CADDATOTYPE.CADDATO_POINT3);
            bounds.Add((int)CADDATOTYPE.CADDATO_POINT4);
            bound.GetDato(bounds);

            IEntityIDMgd solid1 = null;
            IEntityIDMgd solid = null;

            CADDatoArrayMgd dats = new CADDatoArrayMgd();
            // Corners are passed in order 0, 1, 3, 2, turning the SOLID's stored order into a
            // 3DFACE outline.
            dats.Add((int)CADDATOTYPE.CADDATO_POINT1, bounds[0].GetPunto());
            dats.Add((int)CADDATOTYPE.CADDATO_POINT2, bounds[1].GetPunto());
            dats.Add((int)CADDATOTYPE.CADDATO_POINT3, bounds[3].GetPunto());
            dats.Add((int)CADDATOTYPE.CADDATO_POINT4, bounds[2].GetPunto());
            dats.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, newMeshLayerBack);
            n = enUt.DrawEntity(out solid, (int)GRAPHIC_ENTITY_TYPE.TYPE_3DFACE, dats);
            // The front face is drawn at z 0.005, 5 mm in front of the back face at z 0, on the
            // front layer.
            dats[0].GetPunto().z = 0.005;
            dats[1].GetPunto().z = 0.005;
            dats[2].GetPunto().z = 0.005;
            dats[3].GetPunto().z = 0.005;
            dats[4].Set(newMeshLayerFront);
            n = enUt.DrawEntity(out solid1, (int)GRAPHIC_ENTITY_TYPE.TYPE_3DFACE, dats);

            // Both faces are needed; otherwise nothing else is created.
            if (solid1 != null && solid != null)
            {
                CADDatoArrayMgd arrayF = new CADDatoArrayMgd();
                arrayF.Add(0, solid1);
                n = modUt.CreateMeshFromFaces(out panel, arrayF, newMeshLayerFront);
                if (n > 0)
                {
                    // Each mesh is tagged as soon as it exists.
                    DefineVerticalPanel(newMeshLayerFront, panel, diz, assemblyGuid);
                    CADDatoArrayMgd arrayB = new CADDatoArrayMgd();
                    arrayB.Add(0, solid);
                    n = modUt.CreateMeshFromFaces(out panelBack, arrayB, newMeshLayerBack);
                    if (n > 0)
                    {
                        DefineVerticalPanel(newMeshLayerBack, panelBack, diz, assemblyGuid);
                        //Create the frame and found the interference
                        CADDatoArrayMgd polDat = new CADDatoArrayMgd();
                        polDat.Add((int)CADDATOTYPE.CADDATO_WIDTH_INITIAL);
                        pol.GetDato(polDat);
                        double widthPol = polDat[0].GetDouble();
                        // A zero-width outline is treated as 0.01 wide.
                        if (widthPol == 0) widthPol = 0.01;

                        IPolylineIDMgd polL = null;
                        IPolylineIDMgd polR = null;
                        IPolilinea polOr = null;
                        // Left and right offsets of the outline form the frame's two edges; the
                        // wrapper is released at once.
                        n = Offset2DPolyByWidth(pol, widthPol, newMeshLayer, out polL, out polR, out polOr);
                        polOr.liberaPtr();
                        IPolylineIDMgd polL3d = null;
                        IPolylineIDMgd polR3d = null;
                        string hdlPolL = "";
                        string hdlPolR = "";
                        // The edges are draped with an arc step of 0.01, given to Poly2DMod as its
                        // passoArco.
                        Poly2DMod(polL, newMeshLayerFront, database, out polL3d, out hdlPolL, 0.01);
                        Poly2DMod(polR, newMeshLayerFront, database, out polR3d, out hdlPolR, 0.01);

                        if (polL3d != null && polR3d != null)
                        {
                            CADDatoArrayMgd faces1 = new CADDatoArrayMgd();
                            CADDatoArrayMgd faces2 = new CADDatoArrayMgd();
                            PolyToDtm(hdlPolL, 256, newMeshLayer, faces1);
                            PolyToDtm(hdlPolR, 256, newMeshLayer, faces2);
                            IEntityIDMgd auxMeshL = null;
                            IEntityIDMgd auxMeshR = null;
                            // Each draped edge is triangulated and turned into a surface.
                            int res = modUt.CreateSurfaceFromFaces(out auxMeshL, faces1, newMeshLayer, 0.0);
                            int res2 = modUt.CreateSurfaceFromFaces(out auxMeshR, faces2, newMeshLayer, 0.0);
                            if (auxMeshL != null && auxMeshR != null && res != (int)CADRESULT.CD_KO && res2 != (int)CADRESULT.CD_KO)
                            {
                                // The frame comes from the interference between the two surfaces.
                                n = modUt.ManageInterference(auxMeshR, auxMeshL, 1);
                                if (n > 0)
                                {
                                    // The surface becomes the frame mesh with 0.02 as its last
                                    // argument.
                                    n = modUt.SurfaceToMesh(auxMeshR, ref frame, 0.02);
                                    if (n > 0)
                                        DefineVerticalPanel(newMeshLayer, frame, diz, assemblyGuid);
                                    enUt.EraseEntity(auxMeshR);
                                }
                            }
                            foreach (CADDatoArrayMgd.CADDato fc in faces1)
                                enUt.EraseEntity(fc.GetEntityID());
                            foreach (CADDatoArrayMgd.CADDato fc in faces2)
                                enUt.EraseEntity(fc.GetEntityID());
                        }
                        if (polL != null)
                            enUt.EraseEntity(polL);
                        if (polR != null)
                            enUt.EraseEntity(polR);
                        if (polL3d != null)
                            enUt.EraseEntity(polL3d);
                        if (polR3d != null)
                            enUt.EraseEntity(polR3d);
                        //Delete all
                        enUt.EraseEntity(solid1);
                        // The helper faces and polylines are erased whether or not the frame was
                        // made.
                        enUt.EraseEntity(solid);
                        // When the last step returned CD_KO, the panels and frame made so far are
                        // erased.
                        if (n == (int)CADRESULT.CD_KO)
                        {
                            enUt.EraseEntity(panel);
                            enUt.EraseEntity(panelBack);
                            enUt.EraseEntity(frame);
                        }
                    }
                }
            }

            genUT.LockCurDoc(false);
            return n;
        }
        /// <summary>
        /// Turns a 2D SOLID inside a panel into a mesh on the panel's front layer and tags it as a
        /// pictorial panel of assemblyGuid. Returns CD_KO for a null input, otherwise the last
        /// status.
        /// </summary>
        public static int Segpav_Create2DInternalSolidMesh(out IEntityIDMgd solidMesh, IEntityIDMgd solidId, IDizionarioMgd diz, string assemblyGuid)
        {
            solidMesh = null;
            if (solidId == null) return (int)CADRESULT.CD_KO;
            int n = 0;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();

            string solidLayer = "";
            solidId.GetLayer(ref solidLayer);
            string correctLayer = "";
            string newMeshLayerBack = "";
            string newMeshLayer = "";
            // The front layer comes from the colour of the solid's layer; the other two outputs
            // are not used here.
            Segpav_Panel_Frame_Layers(solidLayer, out correctLayer, out newMeshLayerBack, out newMeshLayer);

            CADDatoArrayMgd solidData = new CADDatoArrayMgd();
            solidData.Add((int)CADDATOTYPE.CADDATO_POINT1);
            solidData.Add((int)CADDATOTYPE.CADDATO_POINT2);
            solidData.Add((int)CADDATOTYPE.CADDATO_POINT3);
            solidData.Add((int)CADDATOTYPE.CADDATO_POINT4);
            solidId.GetDato(solidData);

            Point3DMgd p1 = solidData[0].GetPunto();
            Point3DMgd p2 = solidData[1].GetPunto();
            Point3DMgd p3 = solidData[2].GetPunto();
            Point3DMgd p4 = solidData[3].GetPunto();
            CADDatoArrayMgd dts = new CADDatoArrayMgd();
            // Corners 3 and 4 are swapped to follow the 3DFACE outline order.
            dts.Add((int)CADDATOTYPE.CADDATO_POINT1, p1);
            dts.Add((int)CADDATOTYPE.CADDATO_POINT2, p2);
            dts.Add((int)CADDATOTYPE.CADDATO_POINT3, p4);
            dts.Add((int)CADDATOTYPE.CADDATO_POINT4, p3);
            dts.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, correctLayer);
            IEntityIDMgd solid = null;
            n = enUt.DrawEntity(out solid, (int)GRAPHIC_ENTITY_TYPE.TYPE_3DFACE, dts);

            if (solid != null)
            {
                CADDatoArrayMgd arry = new CADDatoArrayMgd(0, solid);
                // The helper face is erased after the mesh is made.
                n = CADFactory.GetModelingUtils().CreateMeshFromFaces(out solidMesh, arry, correctLayer, false);
                if (n > 0)
                    DefineVerticalPanel(correctLayer, solidMesh, diz, assemblyGuid);
                enUt.EraseEntity(solid);
            }
            return n;
        }
        /// <summary>
        /// Chooses sign layer names from the colour index of layer layBound and creates them with
        /// their colours. Index 5 gives blue panel and white frame, 3 green and white, 42 brown and
        /// white, 7 black (250) and white, 2 yellow and black (250), and any other index white
        /// panel and black frame. The back layer is always BIM_SIGN_GREY with colour 9. Returns
        /// CD_KO with empty names when layBound is not found.
        /// </summary>
        public static int Segpav_Panel_Frame_Layers(string layBound, out string layPanel, out string layPanelBack, out string layFrame)
        {
            layPanel = "";
            layPanelBack = "";
            layFrame = "";
            ITableUtilsMgd tabUt = CADFactory.GetTableUtils();
            ILayerIDMgd layId = null;
            tabUt.FindLayerByName(out layId, layBound);
            // A missing layer returns before any layer is created.
            if (layId == null) return (int)CADRESULT.CD_KO;
            CADDatoArrayMgd layCol = new CADDatoArrayMgd();
            layCol.Add((int)CADDATOTYPE.CADDATO_COLOR);
            layId.GetDato(layCol);
            // The same data array is reused: its colour is set before each AddLayer call.
            switch (layCol[0].GetIntero())
            {
                // The default case covers every colour not listed, not only red.
                default: //RED - Pericolo
                    layPanel = "BIM_SIGN_WHITE"; layFrame = "BIM_SIGN_BLACK";
                    layCol[0].Set(7);
                    tabUt.AddLayer(out layId, layPanel, layCol);
                    layCol[0].Set(250);
                    tabUt.AddLayer(out layId, layFrame, layCol);
                    break;
                case 5: //Blue - Prescrizione
                    layPanel = "BIM_SIGN_BLUE"; layFrame = "BIM_SIGN_WHITE";
                    layCol[0].Set(5);
                    tabUt.AddLayer(out layId, layPanel, layCol);
                    layCol[0].Set(7);
                    tabUt.AddLayer(out layId, layFrame, layCol);
                    break;
                case 3: //Green - //Indicazione
                    layPanel = "BIM_SIGN_GREEN"; layFrame = "BIM_SIGN_WHITE";
                    layCol[0].Set(3);
                    tabUt.AddLayer(out layId, layPanel, layCol);
                    layCol[0].Set(7);
                    tabUt.AddLayer(out layId, layFrame, layCol);
                    break;
                case 42: //Brown - //Localizzazione
                    layPanel = "BIM_SIGN_BROWN"; layFrame = "BIM_SIGN_WHITE";
                    layCol[0].Set(42);
                    tabUt.AddLayer(out layId, layPanel, layCol);
                    layCol[0].Set(7);
                    tabUt.AddLayer(out layId, layFrame, layCol);
                    break;
                case 7: //white - Preavviso
                    layPanel = "BIM_SIGN_BLACK"; layFrame = "BIM_SIGN_WHITE";
                    layCol[0].Set(250);
                    tabUt.AddLayer(out layId, layPanel, layCol);
                    layCol[0].Set(7);
                    tabUt.AddLayer(out layId, layFrame, layCol);
                    break;
                case 2: //Yellow - //Cantiere
                    layPanel = "BIM_SIGN_YELLOW"; layFrame = "BIM_SIGN_BLACK";
                    layCol[0].Set(2);
                    tabUt.AddLayer(out layId, layPanel, layCol);
                    layCol[0].Set(250);
                    tabUt.AddLayer(out layId, layFrame, layCol);
                    break;
            }
            // The back layer is set after the switch, so every case shares it.
            layPanelBack = "BIM_SIGN_GREY";
            layCol[0].Set(9);
            tabUt.AddLayer(out layId, layPanelBack, layCol);

            return (int)CADRESULT.CD_OK;
        }
        /// <summary>
        /// Inserts a 3D sign block on a vertical panel. The 2D insertion point, taken relative to
        /// pntSign, is placed as a helper point 0.01 in front of the panel plane, turned and moved
        /// like the panel meshes, and read back as the 3D insertion point. Unless fromImage, grey
        /// meshes in the block whose extent centre has positive y are erased. Returns CD_KO when
        /// the point or block cannot be drawn, otherwise CD_OK.
        /// </summary>
        public static int Segpav_CreateInternalSign(string path3d, Point3DMgd ins2d, double scale2d, double rot,  Point3DMgd pntSign, string assemblyGuid, bool fromImage = false)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();

            CADFactory.GetGeneralUtils().LockCurDoc(true);
            Point3DMgd ins = ins2d;

            IEntityIDMgd dumm = null;
            CADDatoArrayMgd ptsMgd = new CADDatoArrayMgd();
            // The helper point holds the offset from pntSign in the panel's local plane.
            ptsMgd.Add((int)CADDATOTYPE.CADDATO_POINT1, new Point3DMgd(ins.x - pntSign.x, ins.y - pntSign.y, 0.01));
            if (enUt.DrawEntity(out dumm, (int)GRAPHIC_ENTITY_TYPE.TYPE_POINT, ptsMgd) == (int)CADRESULT.CD_KO)
            {
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                return (int)CADRESULT.CD_KO;
            }
            //Rotation
            Rot90onXY(dumm, rot);
            // Rot90onXY and Translation are the same transforms used for the text meshes, so the
            // point follows the panel geometry.
            Translation(dumm, pntSign);
            //Get the new insertion point
            dumm.GetDato(ptsMgd);
            // The transformed position is read back into ptsMgd before the helper point is erased.
            enUt.EraseEntity(dumm);

            //Insert sign
            Point3DMgd scale = new Point3DMgd(scale2d, scale2d, scale2d);
            // The block gets a uniform scale from scale2d.
            CADDatoArrayMgd dss = new CADDatoArrayMgd();
            dss.Add((int)CADDATOTYPE.CADDATO_POINT1, ptsMgd[0].GetPunto());
            dss.Add((int)CADDATOTYPE.CADDATO_ROTATION, rot);
            dss.Add((int)CADDATOTYPE.CADDATO_SCALE, scale);
            //Insert
            IBlockRefIDMgd sign = null;
            if (enUt.DrawBlockRef(out sign, path3d, dss) == (int)CADRESULT.CD_KO)
            {
                CADFactory.GetGeneralUtils().LockCurDoc(false);
                return (int)CADRESULT.CD_KO;
            }

            // Image-based signs keep all grey meshes.
            if (!fromImage)
            {
                IBlockIDMgd bId = null;
                sign.GetBlockID(out bId);
                CADDatoArrayMgd face = new CADDatoArrayMgd();
                CADDatoArrayMgd dts = new CADDatoArrayMgd();
                dts.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, "BIM_SIGN_GREY");
                dts.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "MESH");
                enUt.SSGetEntity(face, "_X", null, null, dts, bId);
                //Faces with ICS
                foreach (CADDatoArrayMgd.CADDato fc in face)
                {
                    IEntityIDMgd d = fc.GetEntityID();
                    Point3DMgd inns = null; Point3DMgd ends = null;
                    d.GetGeomExtents(out inns, out ends);
                    // The test uses the centre of each mesh's extents in the block definition;
                    // positive y means removal.
                    if ((inns.y + ends.y) / 2 > 0) //ICS is over intersection
                        enUt.EraseEntity(d);
                }
            }

            // The definition's entities are tagged with the assembly before the reference is
            // exploded and erased.
            CADDatoArrayMgd ents = new CADDatoArrayMgd();
            GetBlockSubEnts(sign, ents);
            SetObjects3DAssembly(ents, assemblyGuid, SignManager.SignAssemblyType);
            sign.Explode();
            enUt.EraseEntity(sign);
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            return (int)CADRESULT.CD_OK;
        }
        /// <summary>
        /// Tags one entity as a pictorial panel in the sign assembly with material CG10 on the
        /// given layer. Nothing happens for a null id.
        /// </summary>
        public static void DefineVerticalPanel(string layer, IEntityIDMgd id, IDizionarioMgd diz, string assemblyGuid)
        {
            if (id == null) return;
            Objects3D o3d = new Objects3D(diz);
            Obj3D obj = new Obj3D();
            obj.Layer = layer;
            obj.ObjType = (int)IfcType.PICTORALPANEL;
            obj.ObjTypeEnum = "PICTORAL";
            CDMaterial mat = new CDMaterial();
            mat.Name = "CG10";
            mat.Category = diz.TrMsg("Opere stradali e ferroviarie");
            // ColorByEnt makes DefineObjects3D take the entity's or its layer's colour for the
            // material record.
            mat.ColorByEnt = true;
            obj.Material = mat;
            obj.EntId = id;
            obj.AssemblyGuid = assemblyGuid;
            obj.AssemblyType = SignManager.SignAssemblyType;
            o3d.Objs3D.Add(obj);
            string sss = "";
            DefineObjects3D(o3d, null, ref sss);
        }
        /// <summary>
        /// Moves the entity by pt with a 4x4 translation matrix; the list form is copied into the
        /// array TransformBy takes.
        /// </summary>
        public static void Translation(IEntityIDMgd id, Point3DMgd pt)
        {
            double[,] matrllix = new double[4, 4];
            List<List<double>> matrix = new List<List<double>>();
            matrix.Add(new List<double> { 1, 0, 0, pt.x });
            matrix.Add(new List<double> { 0, 1, 0, pt.y });
            matrix.Add(new List<double> { 0, 0, 1, pt.z });
            matrix.Add(new List<double> { 0, 0, 0, 1 });
            for (int i = 0; i < 4; i++)
                for (int i1 = 0; i1 < 4; i1++)
                    matrllix[i, i1] = matrix[i][i1];

            id.TransformBy(matrllix);
        }
        /// <summary>
        /// Rotates the entity about the z axis through the origin by rot radians.
        /// </summary>
        public static void Rot90onZ(IEntityIDMgd id, double rot)
        {
            double rr = Math.Cos(rot);
            double rrp = Math.Sin(rot);
            double[,] matrllix = new double[4, 4];
            List<List<double>> matrix = new List<List<double>>();
            matrix.Add(new List<double> { rr, -rrp, 0, 0 });
            matrix.Add(new List<double> { rrp, rr, 0, 0 });
            matrix.Add(new List<double> { 0, 0, 1, 0 });
            matrix.Add(new List<double> { 0, 0, 0, 1 });
            for (int i = 0; i < 4; i++)
                for (int i1 = 0; i1 < 4; i1++)
                    matrllix[i, i1] = matrix[i][i1];

            id.TransformBy(matrllix);
        }
        /// <summary>
        /// Applies a pure rotation built from rot. For rot 0 it is a 90-degree turn about x that
        /// sends local y to +z. For any rot, local z goes to (sin rot, -cos rot, 0), a horizontal
        /// direction. Rows are unit length and mutually perpendicular, so nothing is scaled.
        /// </summary>
        public static void Rot90onXY(IEntityIDMgd id, double rot)
        {
            double rr = Math.Cos(rot);
            double rrp = Math.Sin(rot);
            double rr1 = Math.Pow(Math.Cos(rot), 2);
            double rrp1 = Math.Pow(Math.Sin(rot), 2);
            double[,] matrllix = new double[4, 4];
            List<List<double>> matrix = new List<List<double>>();
            // Example: rot 0 gives rows (1,0,0), (0,0,-1), (0,1,0).
            matrix.Add(new List<double> { rr1, rr * rrp, rrp, 0 });
            matrix.Add(new List<double> { rr * rrp, rrp1, -rr, 0 });
            matrix.Add(new List<double> { -rrp, rr, 0, 0 });
            matrix.Add(new List<double> { 0, 0, 0, 1 });
            for (int i = 0; i < 4; i++)
                for (int i1 = 0; i1 < 4; i1++)
                    matrllix[i, i1] = matrix[i][i1];

            id.TransformBy(matrllix);
        }

        /// <summary>
        /// Draws two polylines offset by half of width on each side of pol, one point per vertex,
        /// on the given layer. ipol is the engineering wrapper of pol and is passed to the caller,
        /// who releases it with liberaPtr. Returns the result of drawing the right-hand polyline.
        /// </summary>
        public static int Offset2DPolyByWidth(IPolylineIDMgd pol, double width, string layer, out IPolylineIDMgd pol1, out IPolylineIDMgd pol2, out IPolilinea ipol)
        {
            pol1 = null; pol2 = null;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            // The wrapper gives the vertex group and the tangent angle at each vertex's station.
            ipol = (IPolilinea)CDEngineeringFactory.allocaICDObject(pol, ICDObjectMgd.CdInterfaceTypes.POLILINEA);
            IGroup grvert = ipol.getVertexGroup();
            CADDatoArrayMgd arrL = new CADDatoArrayMgd();
            CADDatoArrayMgd arrR = new CADDatoArrayMgd();
            CADDatoArrayMgd argL = new CADDatoArrayMgd();
            CADDatoArrayMgd argR = new CADDatoArrayMgd();
            CADDatoArrayMgd arWidth = new CADDatoArrayMgd();
            Point3DMgd p1 = new Point3DMgd();
            int ctr = 0;
            ValueType tt = null;
            foreach (IGroupMember im in grvert)
            {
                DatoMgd pnt = new DatoMgd();
                DatoMgd plhd = new DatoMgd();
                DatoMgd prog = new DatoMgd();
                ((ICDObjectMgd)im).getDato((int)CDPUNTOPOLII.VERTICE_2D, pnt);
                ((ICDObjectMgd)im).getDato((int)CDPUNTOPOLII.NOMEPOLIINT, plhd);
                ((ICDObjectMgd)im).getDato((int)CDPUNTOPOLII.PROG, prog);
                // tt receives the direction at the vertex station, used below as an angle in
                // radians.
                ipol.XYdaProgsuPoli(prog.reale, p1, ref tt);

                Point3DMgd pL = new Point3DMgd();
                Point3DMgd pR = new Point3DMgd();
                // Left is at tangent + 90 degrees and right at tangent - 90 degrees. Example:
                // vertex (10,0), tangent 0, width 2 give left (10,1) and right (10,-1).
                pL.x = pnt.punto.x + width / 2 * Math.Cos((double)tt + Math.PI / 2);
                pL.y = pnt.punto.y + width / 2 * Math.Sin((double)tt + Math.PI / 2);
                pR.x = pnt.punto.x + width / 2 * Math.Cos((double)tt - Math.PI / 2);
                pR.y = pnt.punto.y + width / 2 * Math.Sin((double)tt - Math.PI / 2);
                arrL.Add(ctr, pL);
                arrR.Add(ctr, pR);
                // Each vertex's NOMEPOLIINT value is passed with both polylines as their
                // line-weight array.
                arWidth.Add(ctr, plhd.reale);
                ctr++;
            }
            argL.Add((int)CADDATOTYPE.CADDATO_VERTEXES, arrL);
            argL.Add((int)CADDATOTYPE.CADDATO_LINEWEIGHT, arWidth);
            argL.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, layer);
            argR.Add((int)CADDATOTYPE.CADDATO_VERTEXES, arrR);
            argR.Add((int)CADDATOTYPE.CADDATO_LINEWEIGHT, arWidth);
            argR.Add((int)CADDATOTYPE.CADDATO_LAYERNAME, layer);

            genUT.LockCurDoc(true);
            enUt.DrawPolyline(out pol1, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, argL);
            int ret = enUt.DrawPolyline(out pol2, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, argR);
            genUT.LockCurDoc(false);

            // Only the right-hand result is returned; the left one is not checked.
            return ret;
        }
        /// <summary>
        /// Builds a mesh between two polylines by zigzag triangulation: each step adds the
        /// triangles (p1,p2,p3) and (p2,p3,p4) as 3DFACEs with the last corner repeated, then
        /// advances both sides. When one side runs out of vertices its last point is reused. The
        /// faces are erased after the mesh is made. Returns CD_KO for missing vertices, otherwise
        /// the mesh result.
        /// </summary>
        public static int Mesh2PolyStrip(out IEntityIDMgd mesh, IPolylineIDMgd pol1, IPolylineIDMgd pol2, string meshLayer)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IModelingUtilsMgd modUt = CADFactory.GetModelingUtils();
            mesh = null;
            CADDatoArrayMgd arrP1 = null;
            CADDatoArrayMgd arrP2 = null;
            CADDatoArrayMgd arrP1v = new CADDatoArrayMgd();
            CADDatoArrayMgd arrP2v = new CADDatoArrayMgd();
            arrP1v.Add((int)CADDATOTYPE.CADDATO_VERTEXES);
            arrP2v.Add((int)CADDATOTYPE.CADDATO_VERTEXES);
            pol1.GetVertexes(arrP1v);
            pol2.GetVertexes(arrP2v);
            // Each vertex result must contain at least the nested array.
            if (arrP1v.GetCount() == 0 || arrP2v.GetCount() == 0) return (int)CADRESULT.CD_KO;
            arrP1 = arrP1v[0].GetArray();
            arrP2 = arrP2v[0].GetArray();
            if (arrP1 == null || arrP2 == null) return (int)CADRESULT.CD_KO;

            List<Point3DMgd> vertex1 = new List<Point3DMgd>();
            List<Point3DMgd> vertex2 = new List<Point3DMgd>();
            CADDatoArrayMgd faces = new CADDatoArrayMgd();
            for (int r = 0; r < arrP1.GetCount(); r++)
                vertex1.Add(arrP1[r].GetPunto());
            for (int r = 0; r < arrP2.GetCount(); r++)
                vertex2.Add(arrP2[r].GetPunto());
            if (vertex1.Count == 0 || vertex2.Count == 0) return (int)CADRESULT.CD_KO;
            // The number of steps is the larger vertex count minus one. Example: 3 and 3 vertices
            // give 2 steps and 4 triangles.
            int max = 0;
            if (vertex2.Count > vertex1.Count) max = vertex2.Count - 1;
            else max = vertex1.Count - 1;
            Point3DMgd p1 = new Point3DMgd(); Point3DMgd p2 = new Point3DMgd(); Point3DMgd p3 = new Point3DMgd(); Point3DMgd p4 = new Point3DMgd();
            // The strip starts from the first vertex of each side.
            p1 = vertex1[0]; p2 = vertex2[0];
            int i = 1; int j = 1;
            for (int f = 0; f < max; f++)
            {
                // p3 and p4 move only while their side has vertices left.
                if (i < vertex1.Count)
                    p3 = vertex1[i];
                if (j < vertex2.Count)
                    p4 = vertex2[j];
                if (i < vertex1.Count)
                {
                    CADDatoArrayMgd arr = new CADDatoArrayMgd();
                    // The fourth corner repeats the third, so the 3DFACE is a triangle.
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT1, p1);
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT2, p2);
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT3, p3);
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT4, p3);
                    IEntityIDMgd resSurface = null;
                    enUt.DrawEntity(out resSurface, (int)GRAPHIC_ENTITY_TYPE.TYPE_3DFACE, arr);

                    if (resSurface != null)
                        faces.Add(f, resSurface);
                }

                if (j < vertex2.Count)
                {
                    CADDatoArrayMgd arr = new CADDatoArrayMgd();
                    // The second triangle shares the diagonal p2-p3 with the first.
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT1, p2);
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT2, p3);
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT3, p4);
                    arr.Add((int)CADDATOTYPE.CADDATO_POINT4, p4);
                    IEntityIDMgd resSurface2 = null;
                    enUt.DrawEntity(out resSurface2, (int)GRAPHIC_ENTITY_TYPE.TYPE_3DFACE, arr);
                    if (resSurface2 != null)
                        faces.Add(f, resSurface2);
                }
                // The far corners become the near corners of the next step.
                p1 = p3; p2 = p4;

                if (i < vertex1.Count)
                    i++;
                if (j < vertex2.Count)
                    j++;
            }

            // The faces are erased after the mesh is made, whatever its result.
            int n = modUt.CreateMeshFromFaces(out mesh, faces, meshLayer);
            for (int s = 0; s < faces.GetCount(); s++)
                enUt.EraseEntity(faces[s].GetEntityID());
            return n;
        }
        /// <summary>
        /// Drapes a 2D polyline on the terrain layer layDTM through Program.Pol2dMod and returns
        /// the 3D polyline made by it and its handle. When passoArco is positive, the project
        /// symbol PASSOLARCO is set to it for the call and restored afterwards. The 2D polyline
        /// stays in the drawing. Returns CD_KO when no 3D polyline was found.
        /// </summary>
        public static int Poly2DMod(IPolylineIDMgd poly2d, string layDTM, IDatabaseMgd db, out IPolylineIDMgd poly3d, out string hdl3d, double passoArco = 0)
        {
            poly3d = null;
            hdl3d = "";
            double pad = 0;

            CADDatoArrayMgd arPasso = new CADDatoArrayMgd();
            // The current arc step is read first so it can be restored.
            CDProjectManager.Utils().GetSym("PASSOLARCO", arPasso);
            if (arPasso.GetCount() > 0 && passoArco > 0)
            {
                pad = arPasso[0].GetDouble();
                arPasso[0].Set(passoArco);
                CDProjectManager.Utils().PutSym("PASSOLARCO", arPasso);
            }

            string hdlPoly2D = "";
            poly2d.GetAsciiHandle(ref hdlPoly2D);
            // Program.Pol2dMod works by handle and records the 3D result's handle on the 2D
            // polyline.
            Program.Pol2dMod(hdlPoly2D, layDTM, 0);
            CADDatoArrayMgd tipp = new CADDatoArrayMgd();
            poly2d.GetXData("CD-C_POLIBASE_MODELLO", tipp);
            // Item [2] of the CD-C_POLIBASE_MODELLO record is the handle of the draped copy.
            if (tipp.GetCount() >= 3)
            {
                db.GetEntityID(out poly3d, tipp[2].GetStringa());
                hdl3d = tipp[2].GetStringa();
            }

            // The saved step is put back even when draping failed.
            if (passoArco > 0 && arPasso.GetCount() > 0)
            {
                arPasso[0].Set(pad);
                CDProjectManager.Utils().PutSym("PASSOLARCO", arPasso);
            }
            // A missing 3D polyline is the only failure reported.
            if (poly3d == null)
                return (int)CADRESULT.CD_KO;

            return (int)CADRESULT.CD_OK;
        }
        /// <summary>
        /// Gives the terrain elevation at a 2D point by drawing a 0.1-long helper segment along x
        /// from it, draping that, and taking the first vertex of the 3D copy. Both helper polylines
        /// are erased and the lock is released on every path. Returns CD_KO when drawing or draping
        /// fails; if the 3D copy has no vertices, pnt3d stays at (0,0,0) with CD_OK.
        /// </summary>
        public static int Point2DMod(Point3DMgd pnt2d, string layerDTM, IDatabaseMgd db, out Point3DMgd pnt3d)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            genUT.LockCurDoc(true);

            pnt3d = new Point3DMgd();
            IPolylineIDMgd polT = null;
            CADDatoArrayMgd pt = new CADDatoArrayMgd();
            CADDatoArrayMgd vers = new CADDatoArrayMgd();
            vers.Add(0, pnt2d);
            // The segment runs along +x so its first vertex is the given point.
            vers.Add(1, new Point3DMgd(pnt2d.x + 0.1, pnt2d.y, pnt2d.z));
            pt.Add((int)CADDATOTYPE.CADDATO_VERTEXES, vers);
            eu.DrawPolyline(out polT, (int)GRAPHIC_ENTITY_TYPE.TYPE_POLYLINE, pt);
            if (polT == null)
            {
                genUT.LockCurDoc(false);
                return (int)CADRESULT.CD_KO;
            }

            string hdl = "";
            IPolylineIDMgd pol3d = null;
            // Draping uses Poly2DMod without changing the arc step.
            Poly2DMod(polT, layerDTM, db, out pol3d, out hdl);
            if (pol3d == null)
            {
                eu.EraseEntity(polT);
                genUT.LockCurDoc(false);
                return (int)CADRESULT.CD_KO;
            }
            CADDatoArrayMgd pol3d2vert = new CADDatoArrayMgd();
            pol3d2vert.Add((int)CADDATOTYPE.CADDATO_VERTEXES);
            pol3d.GetVertexes(pol3d2vert);
            // The first vertex of the first vertex array is the draped point.
            if (pol3d2vert.GetCount() > 0)
                pnt3d = pol3d2vert[0].GetArray()[0].GetPunto();

            eu.EraseEntity(polT);
            eu.EraseEntity(pol3d);
            genUT.LockCurDoc(false);

            return (int)CADRESULT.CD_OK;
        }
        /// <summary>
        /// Triangulates a polyline on layer layerDtm through Program.DtmPoly and appends the
        /// resulting 3DFACEs to faces in colour colorPoly. Faces are found by scanning the drawing
        /// for CD-C_INTERNAL_DTMPOLY data with exactly two items whose second item is hdlPoly.
        /// Always returns CD_OK; the caller erases the faces.
        /// </summary>
        public static int PolyToDtm(string hdlPoly, int colorPoly, string layerDtm, CADDatoArrayMgd faces)
        {
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            // Program.DtmPoly is called with the polyline handle and the target layer.
            Program.DtmPoly(hdlPoly, layerDtm);

            CADDatoArrayMgd res = new CADDatoArrayMgd();
            CADDatoArrayMgd datAr = new CADDatoArrayMgd();
            datAr.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, "CD-C_INTERNAL_DTMPOLY");
            datAr.Add((int)CADDATOTYPE.CADDATO_PARENT_NAME, "3DFACE");
            // The whole drawing is scanned, so faces from earlier calls are told apart only by the
            // handle check.
            enUt.SSGetEntity(res, "_X", null, null, datAr);
            int ctr = 0;
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            for (int i = 0; i < res.GetCount(); i++)
            {
                IEntityIDMgd ent = res[i].GetEntityID();
                CADDatoArrayMgd types = new CADDatoArrayMgd((int)CADDATOTYPE.CADDATO_COLOR, colorPoly);
                CADDatoArrayMgd dats = new CADDatoArrayMgd();
                ent.GetXData("CD-C_INTERNAL_DTMPOLY", dats);
                // Only two-item records naming this polyline's handle are taken.
                if (dats.GetCount() == 2 && dats[1].GetStringa() == hdlPoly)
                {
                    ent.SetDato(types);
                    faces.Add(ctr++, ent);
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            // The result does not tell whether any face was found; callers check faces instead.
            return (int)CADRESULT.CD_OK;
        }
        /// <summary>
        /// Returns the name of the block definition behind blk, or "" for a null reference.
        /// </summary>
        public static string GetBlockName(IBlockRefIDMgd blk)
        {
            if (blk == null) return "";
            IBlockIDMgd id = null;
            blk.GetBlockID(out id);
            CADDatoArrayMgd blkName = new CADDatoArrayMgd();
            blkName.Add((int)CADDATOTYPE.CADDATO_BLOCKRECORD_NAME);
            id.GetDato(blkName);
            return blkName[0].GetStringa();
        }
        /// <summary>
        /// Fills ents with the entities of the block definition used by id, not with copies placed
        /// in the drawing. Nothing is added for a null reference or a missing definition.
        /// </summary>
        public static void GetBlockSubEnts(IBlockRefIDMgd id, CADDatoArrayMgd ents)
        {
            if (id == null) return;
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            IBlockIDMgd bI = null;
            id.GetBlockID(out bI);
            if (bI != null)
                enUt.SSGetEntity(ents, "_X", null, null, null, bI);
        }
        /// <summary>
        /// Turns texts into polylines: it exports them through a WMF file and imports it back on
        /// layer CD-TXTEXP, which CreateLocalVerticalTextMesh later reads. The temp file is
        /// deleted, CD-TXTEXP becomes current, the view zooms to the texts' extents, and a command
        /// sequence is queued that groups, exports, imports and erases before restoring FILEDIA and
        /// CLAYER. Returns CD_OK.
        /// </summary>
        public static int TxtExp(CADDatoArrayMgd testi)
        {
            // temp.wmf in the program's CD path is deleted first so the export writes a new file.
            string tempWmf = CDProjectManager.Utils().GetCDPath() + "temp.wmf";
            if (File.Exists(tempWmf))
                File.Delete(tempWmf);
            IEntityUtilsMgd enUt = CADFactory.GetEntityUtils();
            ITableUtilsMgd tabUT = CADFactory.GetTableUtils();
            IGeneralUtilsMgd genUT = CADFactory.GetGeneralUtils();
            string nameLayer = "CD-TXTEXP";
            ILayerIDMgd layId = null;
            tabUT.FindLayerByName(out layId, nameLayer);
            if (layId == null)
                tabUT.AddLayer(out layId, nameLayer);
            CADDatoArrayMgd layData = new CADDatoArrayMgd();
            genUT.GetVar("CLAYER", layData);
            string curLayer = layData[0].GetStringa();
            layData.Clear();
            // The current layer is saved and CD-TXTEXP made current so the imported polylines land
            // there.
            layData.Add(1, nameLayer);
            genUT.SetVar("CLAYER", layData);
            // ur starts low and bl high, so the first text's extents set both plan corners.
            Point3DMgd ur = new Point3DMgd(double.MinValue, double.MinValue, 0);
            Point3DMgd bl = new Point3DMgd(double.MaxValue, double.MaxValue, 0);
            foreach (CADDatoArrayMgd.CADDato eItem in testi)
            {
                Point3DMgd ins = new Point3DMgd(); Point3DMgd end = new Point3DMgd();
                eItem.GetEntityID().GetGeomExtents(out ins, out end);
                if (ins.x < bl.x) bl.x = ins.x; if (ins.y < bl.y) bl.y = ins.y;
                if (end.x > ur.x) ur.x = end.x; if (end.y > ur.y) ur.y = end.y;
            }

            // The window zoom on the texts sets the view that _wmfout exports.
            genUT.Zoom(bl, ur, "_w");
            CADDatoArrayMgd att = new CADDatoArrayMgd();
            CADDatoArrayMgd atto = new CADDatoArrayMgd();
            att.Add((int)CADDATOTYPE.CADDATO_XDATA_REGAPPNAME, "CD-ATT_TXT");
            atto = new CADDatoArrayMgd();
            // Entities carrying CD-ATT_TXT data are selected here; the "_p" option below takes the
            // previous selection set.
            enUt.SSGetEntity(atto, "_X", null, null, att);

            // FILEDIA 0 keeps file commands on the command line so the queued paths are read as
            // text.
            genUT.SendToExecute("FILEDIA\n0\n");
            // The previous selection set is grouped as "cdtxtexp" so it can be handed to later
            // commands by name.
            genUT.SendToExecute("_group\n_p\n_n\ncdtxtexp\n");
            // The path is quoted so it may contain spaces.
            genUT.SendToExecute("_wmfout \"" + tempWmf + "\"\n");
            genUT.SendToExecute("_g\ncdtxtexp\n\n");
            // Backslashes are doubled because the path goes inside a Lisp string for acet-wmfin.
            genUT.SendToExecute("(acet-wmfin \"" + tempWmf.Replace("\\", "\\\\") + "\")\n");
            // The original group entities are erased after the import.
            genUT.SendToExecute("_erase\n_g\ncdtxtexp\n\n");
            genUT.SendToExecute("_ungroup\n_n\ncdtxtexp\n");
            genUT.SendToExecute("FILEDIA\n1\n");
            // CLAYER is restored with a queued command.
            genUT.SendToExecute("CLAYER\n" + curLayer + "\n");
            // The sequence ends with CDTXTEXP followed by the escape character.
            genUT.SendToExecute("CDTXTEXP\n\u001B");

            return (int)CADRESULT.CD_OK;
        }
        /// <summary>
        /// Densifies polBase along alignment tr: between each pair of points, new points are added
        /// every passo of station, with lateral distance and z interpolated linearly from the first
        /// point to the second, and the pair's second point is appended after them. polBase needs
        /// at least one point.
        /// </summary>
        static public List<Point3DMgd> GetPol3Interpolata(List<Point3DMgd> polBase, ITracciato tr, double passo)
        {
            List<Point3DMgd> pres = new List<Point3DMgd>();
            double xTt = 0, angT = 0;
            Point3DMgd tangM = new Point3DMgd();
            Point3DMgd normM = new Point3DMgd();
            // The first base point is copied unchanged.
            pres.Add(polBase[0]);
            for (int i = 0; i < polBase.Count - 1; i++)
            {
                //Punto successivo
                Point3DMgd p1 = polBase[i];
                Point3DMgd p2 = polBase[i + 1];
                double lat1 = 0; double lat2 = 0;
                double prog1 = 0; double prog2 = 0;
                tr.getDatiSuPunto(p1, ref prog1, ref lat1, tangM, ref xTt, normM, ref angT);
                tr.getDatiSuPunto(p2, ref prog2, ref lat2, tangM, ref xTt, normM, ref angT);
                // A lateral offset of 0 at the first point is replaced by the second's, so the
                // interpolation starts on the same side.
                if (lat1 == 0) lat1 = lat2; //Avoid 0
                // dinterp is the change in absolute offset per unit of station. Example: offsets 3
                // and 5 over stations 100 to 110 give 0.2.
                double dinterp = (Math.Abs(lat2) - Math.Abs(lat1)) / (prog2 - prog1);
                //Fino a lunghezza - 0.1 perchè poi inserirò p2/End

                int es = (int)((prog2 - prog1) / passo);
                // es is the number of whole steps; points are added for steps 1 to es - 1.
                // Example: stations 100 to 110 with passo 2 give es 5 and points at 102, 104, 106
                // and 108, then the end point.
                for (int cs = 1; cs < es; cs++)
                {
                    Point3DMgd pntNextTemp = new Point3DMgd();
                    double progcs = prog1 + cs * passo;
                    // getDatiAProg fills tangM with the axis point at progcs and xTt with the
                    // direction, used below as base point and angle.
                    tr.getDatiAProg(progcs, tangM, ref xTt, normM, ref angT);
                    double vall = Math.Abs(lat1) + ((progcs - prog1) * dinterp);
                    // A near-zero offset falls back to the first point's offset.
                    if (Math.Abs(vall) <= 0.001)
                        vall = Math.Abs(lat1);
                    vall = Math.Abs(vall);
                    // A positive first offset puts the point on the right of the axis (xTt - 90
                    // degrees), a negative one on the left. Example: offset 3.8 at 104 lies 3.8
                    // from the axis on that side.
                    double angolo = (lat1 >= 0) ? xTt - Math.PI / 2 : xTt + Math.PI / 2;
                    pntNextTemp.x = tangM.x + vall * Math.Cos(angolo);
                    pntNextTemp.y = tangM.y + vall * Math.Sin(angolo);
                    // z is interpolated by station between the two base points.
                    pntNextTemp.z = p1.z + (p2.z - p1.z) / (prog2 - prog1) * (progcs - prog1);

                    pres.Add(pntNextTemp);
                }

                // The second base point ends the segment and starts the next one.
                pres.Add(p2);
            }
            return pres;
        }
        /// <summary>
        /// Locates an object on alignment trac: the station prog and the lateral offset at pos (the
        /// object's bounding-box centre when pos is null, which is then returned through pos), plus
        /// the height above the profile when the alignment has a tagged profile polyline. When the
        /// point cannot be projected, offsets is null and prog is NaN.
        /// </summary>
        public static void GetObject3DAlignmentPosition(ITracciato trac, Obj3D obj, ref Point3DMgd pos, out Point3DMgd offsets, out double prog)
        {
            offsets = new Point3DMgd();
            prog = 0.0;
            // A null pos is replaced by the centre of the object's 3D extents, which the caller
            // receives through the ref parameter.
            if (pos == null)
            {
                pos = new Point3DMgd();
                //Compute the center point of the 3dobject
                Point3DMgd ini = null; Point3DMgd end = null;
                obj.EntId.GetGeomExtents(out ini, out end);
                pos.x = (ini.x + end.x) / 2;
                pos.y = (ini.y + end.y) / 2;
                pos.z = (ini.z + end.z) / 2;
            }

            double lat = 0.0; //Posizione laterale del baricentro ICS rispetto all'asse del tracciato
            double xT = 0.0; //Asse x locale nel punto del tracciato in coordinate globali
            double yT = 0.0; //Asse y locale nel punto del tracciato in coordinate globali
            Point3DMgd tg = new Point3DMgd();
            Point3DMgd nm = new Point3DMgd();
            // A non-positive result means the point is not on the alignment.
            if (trac.getDatiSuPunto(pos, ref prog, ref lat, tg, ref xT, nm, ref yT) <= 0)
            {
                offsets = null;
                prog = Double.NaN;
                return;
            }

            // offsets.x is the lateral offset; offsets.y stays 0 unless a profile is found.
            offsets.x = lat;
            offsets.y = 0.0;
            offsets.z = 0.0;
            //Check if exist profile
            IEntityIDMgd profileID = null;
            IGestioneOggettoMgd prof = trac.getCartiglioProfilo();
            // The profile is looked for only when the alignment's profile drawing is valid.
            if (prof.isValido())
            {
                foreach (IGroupMember igr in prof.GetGruppoICPolilinee())
                {
                    IPolilinea pol = (IPolilinea)igr.getContenuto();
                    IEntityIDMgd id = null;
                    pol.GetEntityId(ref id);
                    CADDatoArrayMgd info = new CADDatoArrayMgd();
                    id.GetXData("CD-CIVIL_DESIGN-CD-POLRR", info);
                    // The first polyline carrying CD-CIVIL_DESIGN-CD-POLRR data is taken as the
                    // profile line.
                    if (info.GetCount() > 0)
                    {
                        profileID = id; break;
                    }
                }

                if (profileID != null)
                {
                    IProfiloFactoryMgd profAP = IProfiloFactoryMgd.getFactory((int)CDLAYER.CDTYPE_PROFILOLONG);
                    int tt = trac.getTipoTracciato();
                    IProfilo profL = null;
                    // Horizontal-axis alignments use the axis profile; any other type uses the
                    // carriageway profile.
                    if (tt == (int)CDTRACCIATO.ASSEORIZZONTALE)
                        profL = (IProfilo)profAP.getProfilo((int)CDPROFILO.PROFILO_ASSE);
                    else
                        profL = (IProfilo)profAP.getProfilo((int)CDPROFILO.PROFILO_ASSECARREGGIABILE);
                    profL.caricaDaId(profileID);
                    DatoMgd fl = new DatoMgd((int)CDPUNTOPOLI.NUMVERTICI_PL);
                    profL.getDato(prog, fl);
                    // The profile value at prog is read into fl, and offsets.y is pos.z minus it.
                    // Example: pos.z 105.3 and profile 104.8 give 0.5.
                    double prlat = pos.z - fl.reale;

                    offsets.y = prlat;
                }
            }
        }

        /// <summary>
        /// Writes back the six system variables saved by impostaVarStd.
        /// </summary>
        public static void ripristinaVar()
        {
            CADFactory.GetGeneralUtils().SetVar("CMDECHO", new CADDatoArrayMgd(1, echo));
            CADFactory.GetGeneralUtils().SetVar("BLIPMODE", new CADDatoArrayMgd(1, blip));
            CADFactory.GetGeneralUtils().SetVar("OSMODE", new CADDatoArrayMgd(1, snap));
            CADFactory.GetGeneralUtils().SetVar("LIMCHECK", new CADDatoArrayMgd(1, limite));
            CADFactory.GetGeneralUtils().SetVar("FILEDIA", new CADDatoArrayMgd(1, filedia));
            CADFactory.GetGeneralUtils().SetVar("DIMZIN", new CADDatoArrayMgd(1, dimzin));
        }

        /// <summary>
        /// Saves CMDECHO, BLIPMODE, OSMODE, LIMCHECK, FILEDIA and DIMZIN into the static fields,
        /// then sets them to standard values. Calling it twice without ripristinaVar between saves
        /// the standard values over the user's.
        /// </summary>
        public static void impostaVarStd()
        {
            CADDatoArrayMgd valore = new CADDatoArrayMgd();

            CADFactory.GetGeneralUtils().GetVar("CMDECHO", valore);
            echo = valore[0].GetIntero();
            CADFactory.GetGeneralUtils().GetVar("BLIPMODE", valore);
            blip = valore[0].GetIntero();
            CADFactory.GetGeneralUtils().GetVar("OSMODE", valore);
            snap = valore[0].GetIntero();
            CADFactory.GetGeneralUtils().GetVar("LIMCHECK", valore);
            limite = valore[0].GetIntero();
            CADFactory.GetGeneralUtils().GetVar("FILEDIA", valore);
            filedia = valore[0].GetIntero();
            CADFactory.GetGeneralUtils().GetVar("DIMZIN", valore);
            dimzin = valore[0].GetIntero();

            // Standard values: everything 0 except FILEDIA, which is set to 1.
            CADFactory.GetGeneralUtils().SetVar("CMDECHO", new CADDatoArrayMgd(1, 0));
            CADFactory.GetGeneralUtils().SetVar("BLIPMODE", new CADDatoArrayMgd(1, 0));
            CADFactory.GetGeneralUtils().SetVar("OSMODE", new CADDatoArrayMgd(1, 0));
            CADFactory.GetGeneralUtils().SetVar("LIMCHECK", new CADDatoArrayMgd(1, 0));
            CADFactory.GetGeneralUtils().SetVar("FILEDIA", new CADDatoArrayMgd(1, 1));
            CADFactory.GetGeneralUtils().SetVar("DIMZIN", new CADDatoArrayMgd(1, 0));
        }
        /// <summary>
        /// Activates the main window of the current process through the user32 SetActiveWindow
        /// call.
        /// </summary>
        public static void _SetActiveMainWindow()
        {
            CadUtility.SetActiveWindow(Process.GetCurrentProcess().MainWindowHandle);
        }
        /// <summary>
        /// Enables or disables input to the main window of the current process.
        /// </summary>
        public static void _EnableMainWindow(bool enable)
        {
            CadUtility.EnableWindow(Process.GetCurrentProcess().MainWindowHandle, enable);
        }
        /// <summary>
        /// Gives keyboard focus to the main window of the current process.
        /// </summary>
        public static void _SetFocusMainWindow()
        {
            IntPtr pIntPtr = Process.GetCurrentProcess().MainWindowHandle;
            SetFocus(Process.GetCurrentProcess().MainWindowHandle);
        }

        /// <summary>
        /// Kinds of 3D object; DrawObject3D maps its results onto NONE, SOLID3D and MESH.
        /// </summary>
        public enum OBJECT3D_TYPE { NONE, SOLID3D, MESH, SURFACE };
    }
}
#endregion
