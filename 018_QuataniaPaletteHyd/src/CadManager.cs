/*
 * Moves sewer and water-network model data between drawing entities and the Swmm and Epa model
 * objects, in both directions. Each element keeps its values in extended-data records keyed by the
 * application names declared below. Readers fetch a record from an entity and pick items by fixed
 * position; writers either patch items in place or rebuild the whole record, so a reader and its
 * matching writer must agree on every index. Network-wide lookups start with a filtered selection
 * of the whole drawing and then test each record's network name or layer. Writers lock the
 * document with LockCurDoc(true) before changing entities and unlock it when done. SetImpostazione
 * also keeps values between calls in two static fields.
 */
using System;
using System.Collections.Generic;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using SwmmEngine;
using System.Windows;
using System.IO;

namespace Quatania.PaletteHyd
{
    public static class CadManager
    {
        /// <summary>
        /// Extended-data application names. Each one keys a separate record on an entity: GetXData
        /// with one of these names returns that record, whose item 0 is the name itself, which is
        /// why readers start at item 1. Writers that rebuild a record add the same name first with
        /// code 1001. After that, strings use 1000, reals 1040, integers 1070 and braces 1002, as
        /// the writers below show.
        /// </summary>
        private static string SETSEW_APP = "CD-C_SEWER_IMPOSTAZIONI";
        private static string PROFSEW_APP = "CD-RR_SEWER_PROFILO";
        private static string NODESEW_APP = "CD-C_SEWER_DATI_NODI";
        private static string NODESEW_OUTF_APP = "CD-C_SEWER_OUTFALL";
        private static string NODESEW_RES_APP = "CD-C_SEWER_RISULTATI_NODI";
        private static string LINKSEW_RES_APP = "CD-C_SEWER_RISULTATI_RAMI";
        private static string SUBCSEW_RES_APP = "CD-C_SEWER_RISULTATI_SUBC";

        /// <summary>
        /// Link records. A conduit keeps its record on the polyline handled by the 10023 branches.
        /// Pumps, weirs, orifices and outlets keep theirs on the block reference reached through
        /// the entity's handle.
        /// </summary>
        private static string CONDSEW_APP = "CD-C_SEWER_DATI_RAMI";
        private static string PUMPSEW_APP = "CD-C_SEWER_DATI_PUMP";
        private static string WEIRSEW_APP = "CD-C_SEWER_DATI_WEIR";
        private static string ORIFSEW_APP = "CD-C_SEWER_DATI_ORIFICE";
        private static string OUTLSEW_APP = "CD-C_SEWER_DATI_OUTLET";


        /// <summary>
        /// Subcatchment, infiltration, rain gage, time-series and curve records. The curve name
        /// serves several owners: curve polylines (item 1 id, item 2 type, item 3 network), storage
        /// nodes (curve id in item 2) and conduits (curve name in item 1).
        /// </summary>
        private static string SUBCSEW_APP = "CD-C_SEWER_DATI_SUBC";
        private static string INFSEW_APP = "CD-C_SEWER_DATI_INF";
        private static string GAGESEW_APP = "CD-C_SEWER_DATI_GAGE";
        private static string TSSEW_APP = "CD-C_SEWER_DATI_TS";
        private static string CURVESEW_APP = "CD-C_SEWER_DATI_CURVE";

        /// <summary>
        /// Values saved by SetImpostazione in DYN_NO_CHECK_GEOM mode so that RESET_DYN_CHECK_GEOM
        /// can write item 24 back. -1 means nothing is saved. The fields are static, so there is
        /// one saved pair for the whole class, whichever network it came from.
        /// </summary>
        private static int tempDyn = -1;
        private static int tempCheckGeom = -1;

        /// <summary>
        /// Builds one ReteSettings for each settings point found in the drawing: a SETSEW_APP
        /// record on layer CD-RISERVATO. predef returns the name of a network whose flag item is a
        /// positive integer. If several records carry the flag, the one enumerated last wins; if
        /// none does, predef stays empty. The list is empty when the selection finds nothing.
        /// </summary>
        public static List<ReteSettings> GetRetiSewer(out string predef)
        {
            predef = "";
            List<ReteSettings> ret = new List<ReteSettings>();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, SETSEW_APP);
            filtro.Add(8, "CD-RISERVATO");
            filtro.Add(5020, "POINT");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            // The selection status goes into pick. Results are used only when pick is nonzero and
            // the selection holds at least one entity.
            int pick = CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10000);

            // All subcatchment entities are selected once here. The same selection is then scanned
            // for every network in the loop below.
            CADDatoArrayMgd selSubc = new CADDatoArrayMgd();
            CADDatoArrayMgd filtroSubc = new CADDatoArrayMgd();
            filtroSubc.Add(1001, SUBCSEW_APP);
            CADFactory.GetEntityUtils().SSGetEntity(selSubc, "_X", null, null, filtroSubc, 10000);

            if (pick != 0 && sel.GetCount() > 0)
            {
                foreach (CADDatoArrayMgd.CADDato dd in sel)
                {
                    ReteSettings rs = new ReteSettings();
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    dd.GetEntityID().GetXData(SETSEW_APP, xData);
                    // Only the network name sits at a fixed position (item 2). The flag, TracAssoc
                    // and IsClassic are counted back from the record's end. Example: with 40
                    // items, the flag is item 32, TracAssoc is item 29 and IsClassic is item 37.
                    if (xData.GetCount() > 8)
                    {
                        rs.NomeRete = xData[2].GetStringa();
                        // nel caso in cui la rete sia quella definita nell'autocomposizione restituisco la info
                        int JSZERO = xData.GetCount();
                        // The flag counts only when it is an integer item (code 1070) greater than
                        // zero. Any other item type at that position leaves predef unchanged.
                        if (xData[JSZERO - 8].Tipo == 1070 && xData[JSZERO - 8].GetIntero() > 0)
                            predef = xData[2].GetStringa();
                        rs.TracAssoc = xData[JSZERO - 11].GetStringa();
                        rs.IsClassic = xData[JSZERO - 3].GetIntero();
                    }
                    // Item 27 holds the geometry-check setting as an integer, and any nonzero
                    // value counts as true. Records of 27 items or fewer leave IsGeomCheck at its
                    // default.
                    if (xData.GetCount() > 27)
                    {
                        rs.IsGeomCheck = xData[27].GetIntero() != 0;
                    }
                    // A network has subcatchments when any subcatchment entity's layer name
                    // contains the network name. The test is a substring match, and the scan stops
                    // at the first hit.
                    foreach (CADDatoArrayMgd.CADDato d in selSubc)
                    {
                        IEntityIDMgd id = d.GetEntityID();
                        string LAY = "";
                        id.GetLayer(ref LAY);
                        if (LAY.Contains(rs.NomeRete))
                        {
                            rs.IsSubc = true;
                            break;
                        }
                    }
                    ret.Add(rs);
                }
            }
            return ret;
        }
        /// <summary>
        /// Modes for SetImpostazione. PREDEF flags one network as the default and clears the flag
        /// on the others. DYN_NO_CHECK_GEOM saves items 24 and 27 of the chosen network's record
        /// into the static fields and forces item 24 to 1. RESET_DYN_CHECK_GEOM writes the saved
        /// item 24 back and clears both saved values.
        /// </summary>
        public enum IMPOSTAZIONE
        {
            PREDEF = 0, // 1 impost il flag di auto-predef ma solo se non sono in modo "TEMP"
            DYN_NO_CHECK_GEOM = 1,
            RESET_DYN_CHECK_GEOM = 2
        }
        /// <summary>
        /// Applies one IMPOSTAZIONE mode to the settings record of network rete. The two dynamic
        /// modes work as a pair: save first, reset later. Between the two calls, the saved values
        /// live only in the static tempDyn and tempCheckGeom fields.
        /// </summary>
        public static void SetImpostazione(string rete, IMPOSTAZIONE imp)
        {
            // A reset with nothing saved returns at once. Without this check, a reset with no
            // earlier save would write -1 into item 24.
            if (imp == IMPOSTAZIONE.RESET_DYN_CHECK_GEOM && tempCheckGeom == -1 && tempDyn == -1)
                return;
            CADFactory.GetEntityUtils();
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, SETSEW_APP);
            filtro.Add(8, "CD-RISERVATO");
            filtro.Add(5020, "POINT");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            int pick = CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10000);
            // The lock is taken after the selection and released at the end. Every record that
            // passes the length and type check is written back with SetXData, including records of
            // other networks that the current mode leaves unchanged.
            gu.LockCurDoc(true);
            if (pick != 0 && sel.GetCount() > 0)
            {
                foreach (CADDatoArrayMgd.CADDato dd in sel)
                {
                    IEntityIDMgd id = dd.GetEntityID();
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    id.GetXData(SETSEW_APP, xData);
                    int JSZERO = xData.GetCount();
                    // A record must be longer than 8 items, and its flag item must be an integer
                    // (code 1070). Records that fail this check are neither changed nor written.
                    if (JSZERO > 8 && xData[JSZERO - 8].Tipo == 1070)
                    {
                        if (xData[2].GetStringa() == rete)
                        {
                            // PREDEF sets the flag on records named rete here. The else branch
                            // below clears it on every other record. Afterwards only records
                            // carrying that network name remain flagged.
                            if (imp == IMPOSTAZIONE.PREDEF)
                                xData[JSZERO - 8].Set(1);
                            else if (imp == IMPOSTAZIONE.DYN_NO_CHECK_GEOM)
                            {
                                // The current values of items 24 and 27 are saved before item 24
                                // is forced to 1. If several records share the network name, the
                                // values of the last one processed are the ones kept.
                                tempDyn = xData[24].GetIntero();
                                tempCheckGeom = xData[27].GetIntero();
                                xData[24].Set(1);
                            }
                            else if (imp == IMPOSTAZIONE.RESET_DYN_CHECK_GEOM)
                            {
                                // Item 24 gets back the value saved by DYN_NO_CHECK_GEOM. Both
                                // static fields then return to -1, so a second reset does nothing.
                                xData[24].Set(tempDyn);
                                tempDyn = tempCheckGeom = -1;
                            }
                        }
                        else if (imp == IMPOSTAZIONE.PREDEF)
                            xData[JSZERO - 8].Set(0);
                        id.SetXData(xData);
                    }
                }
            }
            gu.LockCurDoc(false);
        }

        /// <summary>
        /// Asks the user to pick a profile block. profName gets the block's OBJ2 attribute, and the
        /// names stored at the head of its PROFSEW_APP record are appended to links. The list is
        /// not cleared, so the caller's existing entries remain. Returns 0 when the block has no
        /// profile record. After a successful pick, the return value is the status of the attribute
        /// read, because pick is reassigned.
        /// </summary>
        public static int GetCdSewerProfile(out string profName, ref List<string> links, TranslationManager diz)
        {
            profName = "";
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(5020, "INSERT");
            filtro.Add(1001, PROFSEW_APP);

            IBlockRefIDMgd id = null;
            Point3DMgd p = null;
            int pick = eu.SelBlockRef(diz.TrMsg("\nSelezionare un cartiglio profilo..."), out id, out p);
            if (pick != 0 && id != null)
            {
                CADDatoArrayMgd xdata = new CADDatoArrayMgd();
                id.GetXData(PROFSEW_APP, xdata);
                // A block without a PROFSEW_APP record is rejected with a prompt. profName and
                // links are left untouched in that case.
                if (xdata.GetCount() == 0)
                {
                    gu.Prompt(diz.TrMsg("\nProfilo non valido!"));
                    return 0;
                }
                CADDatoArrayMgd atts = new CADDatoArrayMgd(1);
                pick = id.GetAttribute("OBJ2", atts);
                if (atts.GetCount() > 0)
                {
                    profName = atts[0].GetStringa();
                }
                // Link names are the string items (code 1000) before the first brace item (code
                // 1002). The leading application-name item has code 1001 and is skipped. Example:
                // items app, C1, C2, then a brace, add C1 and C2 only.
                foreach (CADDatoArrayMgd.CADDato dd in xdata)
                {
                    if (dd.Tipo == 1000)
                    {
                        links.Add(dd.GetStringa());
                    }
                    else if (dd.Tipo == 1002)
                        break;
                }
            }
            return pick;
        }
        /// <summary>
        /// Returns the element's name. For conduits and subcatchments it is item 1 of their record;
        /// for any other entity of graphical type 10032 it is the NOME attribute of the block. It
        /// is an empty string otherwise, including when a record has fewer than two items. The
        /// lookup is wrapped in a document lock.
        /// </summary>
        public static string GetSewerElementName(int elType, IEntityIDMgd id)
        {
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            string ret = "";
            if (elType == (int)HydGlobal.CD_TYPE.COND)
            {
                CADDatoArrayMgd xd = new CADDatoArrayMgd();
                id.GetXData(CONDSEW_APP, xd);
                if (xd.GetCount() > 1)
                {
                    ret = xd[1].GetStringa();
                }
            }
            else if (elType == (int)HydGlobal.CD_TYPE.SUBC)
            {
                CADDatoArrayMgd xd = new CADDatoArrayMgd();
                id.GetXData(SUBCSEW_APP, xd);
                if (xd.GetCount() > 1)
                {
                    ret = xd[1].GetStringa();
                }
            }
            else if (id.GetGraphicalType() == 10032)
            {
                string hand = "";
                id.GetAsciiHandle(ref hand);
                IDatabaseMgd db = null;
                CADFactory.GetGeneralUtils().GetCurDb(out db);
                IBlockRefIDMgd brid = null;
                db.GetEntityID(ref brid, hand);
                if (brid != null)
                {
                    CADDatoArrayMgd atts = new CADDatoArrayMgd(1);
                    brid.GetAttribute("NOME", atts);
                    ret = atts[0].GetStringa();
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            return ret;
        }

        /// <summary>
        /// Returns how many time steps fit between the simulation start and end of network rete, or
        /// 0 when no record matches. Start is items 5 and 6 (date text and time text), end is items
        /// 9 and 10, and the step is item 12. All are parsed with the current culture. The loop
        /// stops at the first matching record.
        /// </summary>
        public static double GetSimulationPeriods(string rete)
        {
            double periods = 0;
            CADFactory.GetEntityUtils();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, SETSEW_APP);
            filtro.Add(8, "CD-RISERVATO");
            filtro.Add(5020, "POINT");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            int pick = CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10000);
            if (pick != 0)
            {
                foreach (CADDatoArrayMgd.CADDato dd in sel)
                {
                    IEntityIDMgd id = dd.GetEntityID();
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    id.GetXData(SETSEW_APP, xData);
                    if (xData.GetCount() > 11 && xData[2].GetStringa() == rete)
                    {
                        DateTime d1 = DateTime.Parse(xData[5].GetStringa() + " " + xData[6].GetStringa(),
                            System.Globalization.CultureInfo.CurrentCulture);
                        DateTime d2 = DateTime.Parse(xData[9].GetStringa() + " " + xData[10].GetStringa(),
                            System.Globalization.CultureInfo.CurrentCulture);
                        DateTime Rstep = DateTime.Parse(xData[12].GetStringa(),
                            System.Globalization.CultureInfo.CurrentCulture);
                        // The step becomes a fraction of a day built from its hours, minutes and
                        // seconds; any date part of the parsed text is ignored. Example: a step of
                        // 00:15:00 gives 0.25 / 24, about 0.0104167 days, so a one-day span gives
                        // 96 periods. A zero step makes the double division non-finite instead of
                        // throwing.
                        double step = (Rstep.Hour + Rstep.Minute / 60.0d + Rstep.Second / 3600.0d) / 24.0d;
                        periods = (d2 - d1).TotalDays / step;
                        break;
                    }
                }
            }
            return periods;
        }

        /// <summary>
        /// Loads a table mapping material name to coefficient from MaterialiSewer.set, in the
        /// folder returned by GetCDPath. Returns an empty table when the file does not exist.
        /// </summary>
        public static Dictionary<string, double> ReadSewerMaterials()
        {
            Dictionary<string, double> mats = new Dictionary<string, double>();
            string fileMat = CDProjectManager.Utils().GetCDPath() + "\\MaterialiSewer.set";
            if (File.Exists(fileMat))
            {
                StreamReader file = new StreamReader(fileMat);
                while (!file.EndOfStream)
                {
                    // The file is read in records of three lines: name, coefficient, comment.
                    // Empty lines between records are skipped. An empty line inside a record,
                    // however, is consumed as its coefficient or comment. A record cut short at
                    // the end of the file keeps an empty coefficient string.
                    string line1 = file.ReadLine();
                    if (line1 != "")
                    {
                        string mat = line1;
                        string val = "";
                        if (!file.EndOfStream)
                        {
                            // linea 2, coeff
                            val = file.ReadLine();
                        }
                        if (!file.EndOfStream)
                        {
                            // linea 3, commento
                            file.ReadLine();
                        }
                        double ks = 0.01;
                        double.TryParse(val, out ks);
                        // The coefficient text is parsed with the current culture. Dictionary.Add
                        // throws on a repeated name, so each material name may appear only once in
                        // the file.
                        mats.Add(mat, ks);
                    }
                }
            }
            return mats;
        }
        /// <summary>
        /// Collects the time series of network nomeRete from polylines with a TSSEW_APP record on
        /// layer CD-RISERVATO. In that record, item 1 is the series id and item 2 the network name.
        /// Each polyline vertex becomes one value of its series. The document stays locked for the
        /// whole scan.
        /// </summary>
        public static List<TimeSerie> ReadTimeSeries(string nomeRete)
        {
            List<TimeSerie> series = new List<TimeSerie>();
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            filtro.Add(1001, TSSEW_APP);
            filtro.Add(8, "CD-RISERVATO");
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            eu.SSGetEntity(sel, "_X", null, null, filtro, 10001);
            foreach (CADDatoArrayMgd.CADDato dd in sel)
            {
                IPolylineIDMgd pl = dd.GetEntityID() as IPolylineIDMgd;
                CADDatoArrayMgd xData = new CADDatoArrayMgd();
                pl.GetXData(TSSEW_APP, xData);
                if (xData.GetCount() > 2 && xData[2].GetStringa() == nomeRete)
                {
                    TimeSerie ts = new TimeSerie();
                    ts.Id = xData[1].GetStringa();
                    CADDatoArrayMgd vertex = new CADDatoArrayMgd();
                    // After -3 is added, item 0 of the GetVertexes result is read as an array of
                    // per-vertex arrays. Items 1 to 6 of each vertex array are taken as month,
                    // day, year, hour, minute and value.
                    vertex.Add(-3);
                    pl.GetVertexes(vertex);
                    CADDatoArrayMgd data = vertex[0].GetArray();
                    for (int i = 0; i < data.GetCount(); i++)
                    {
                        CADDatoArrayMgd vv = data[i].GetArray();
                        int month = vv[1].GetIntero();
                        int day = vv[2].GetIntero();
                        int year = vv[3].GetIntero();
                        int hh = vv[4].GetIntero();
                        int mm = vv[5].GetIntero();
                        double v = vv[6].GetDouble();
                        TimeSerieValue tsv = new TimeSerieValue();
                        bool isZero = false;
                        // A date of all zeros marks a value that has a time but no date. Fixed
                        // date values are substituted only so that a DateTime can be built to
                        // format the time, and Data is left empty. Example: zeros with hour 6 and
                        // minute 30 give Data "" and Time "06:30".
                        if(day == 0 && month == 0 && year == 0)
                        {
                            month = day = 1;
                            year = 2000;
                            isZero = true;
                        }
                        DateTime dt = new DateTime(year, month, day, hh, mm, 0);
                        if(!isZero)
                            tsv.Data = dt.ToString("dd/MM/yyyy");
                        else
                            tsv.Data = "";
                        tsv.Time = dt.ToString("HH:mm");
                        tsv.Value = v;
                        ts.Values.Add(tsv);
                    }
                    series.Add(ts);
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            return series;
        }
        /// <summary>
        /// Returns the curves of network nomeRete and replaces tr with a new list of the network's
        /// irregular transects. Both come from polylines with a CURVESEW_APP record on layer
        /// CD-RISERVATO: item 1 is the id, item 2 the type and item 3 the network name. Each vertex
        /// supplies one (x, y) coordinate from its items 1 and 2.
        /// </summary>
        public static List<Curve> ReadCurves(string nomeRete, ref List<CurveTransects> tr)
        {
            List<Curve> series = new List<Curve>();
            tr = new List<CurveTransects>();
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            filtro.Add(1001, CURVESEW_APP);
            filtro.Add(8, "CD-RISERVATO");
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            eu.SSGetEntity(sel, "_X", null, null, filtro, 10001);
            foreach (CADDatoArrayMgd.CADDato dd in sel)
            {
                IPolylineIDMgd pl = dd.GetEntityID() as IPolylineIDMgd;
                CADDatoArrayMgd xData = new CADDatoArrayMgd();
                pl.GetXData(CURVESEW_APP, xData);
                if (xData.GetCount() >= 4 && xData[3].GetStringa() == nomeRete)
                {
                    // Only records whose type is exactly Shape-Irregular become transects. Every
                    // other type becomes an ordinary Curve.
                    if (xData[2].GetStringa() != "Shape-Irregular") // curve
                    {
                        Curve ts = new Curve();
                        ts.Id = xData[1].GetStringa();
                        ts.Type = xData[2].GetStringa();
                        CADDatoArrayMgd vertex = new CADDatoArrayMgd();
                        vertex.Add(-3);
                        pl.GetVertexes(vertex);
                        CADDatoArrayMgd data = vertex[0].GetArray();
                        for (int i = 0; i < data.GetCount(); i++)
                        {
                            CADDatoArrayMgd vv = data[i].GetArray();
                            double x = vv[1].GetDouble();
                            double y = vv[2].GetDouble();
                            ts.Coords.Add(new Coord(x, y));
                        }
                        series.Add(ts);
                    }
                    else
                    {
                        CurveTransects ts = new CurveTransects();
                        ts.Id = xData[1].GetStringa();
                        // Longer transect records hold nLeft, nChannel and nRight in items 4 to 6,
                        // and sLeft and sRight in items 7 and 8, as text converted with the
                        // current culture. A shorter record has a single value in item 4, which is
                        // used for all three n values, and both s values are set to zero.
                        if (xData.GetCount() > 5)
                        {
                            ts.nLeft = Convert.ToDouble(xData[4].GetStringa());
                            ts.nChannel = Convert.ToDouble(xData[5].GetStringa());
                            ts.nRight = Convert.ToDouble(xData[6].GetStringa());
                            ts.sLeft = Convert.ToDouble(xData[7].GetStringa());
                            ts.sRight = Convert.ToDouble(xData[8].GetStringa());
                        }
                        else
                        {
                            ts.nChannel = ts.nRight = ts.nLeft = Convert.ToDouble(xData[4].GetStringa());
                            ts.sLeft = ts.sRight = 0;
                        }
                        CADDatoArrayMgd vertex = new CADDatoArrayMgd();
                        vertex.Add(-3);
                        pl.GetVertexes(vertex);
                        CADDatoArrayMgd data = vertex[0].GetArray();
                        for (int i = 0; i < data.GetCount(); i++)
                        {
                            CADDatoArrayMgd vv = data[i].GetArray();
                            double x = vv[1].GetDouble();
                            double y = vv[2].GetDouble();
                            ts.Coords.Add(new Coord(x, y));
                        }
                        tr.Add(ts);
                    }

                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            return series;
        }
        /// <summary>
        /// Builds the catalogue of sewer sections, grouped by source folder. Files directly in the
        /// cdsewer folder under GetCDPath are filed under the key UTENTE. Each subfolder of
        /// cdsewer\DefaultSez is filed under its own name. Directory.GetDirectories throws when
        /// DefaultSez is absent, so that folder must exist.
        /// </summary>
        public static Dictionary<string, List<SewerSection>> ReadSections()
        {
            Dictionary<string, List<SewerSection>> diz = new Dictionary<string, List<SewerSection>>();
            string path = CDProjectManager.Utils().GetCDPath() + "cdsewer\\";
            string path2 = path + "DefaultSez\\";
            List<string> folders = new List<string>() { path };
            folders.AddRange(System.IO.Directory.GetDirectories(path2));
            foreach (string folder in folders)
            {
                string tab = "";
                if (folder == path)
                    tab = "UTENTE";
                else
                {
                    // The key is the text after the last backslash. Example: a folder path ending
                    // in DefaultSez\Steel is keyed Steel.
                    tab = folder.Substring(folder.LastIndexOf("\\") + 1);
                }
                // Only .sez files directly inside each folder are read. Each section is named
                // after its file without extension. A folder with no files still gets an entry
                // holding an empty list.
                string[] files = System.IO.Directory.GetFiles(folder, "*.sez", System.IO.SearchOption.TopDirectoryOnly);
                List<SewerSection> listSez = new List<SewerSection>();
                foreach (string file in files)
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(file);
                    SewerSection s = new SewerSection();
                    s.Name = System.IO.Path.GetFileNameWithoutExtension(file);
                    int row = 0;
                    while (!sr.EndOfStream)
                    {
                        string buff = sr.ReadLine();
                        if (row == 0)
                            s.Forma = buff;
                        else if (row == 1)
                            s.Geom1 = buff;
                        else if (row == 2)
                            s.Geom2 = buff;
                        else if (row == 3)
                            s.Geom3 = buff;
                        else if (row == 4)
                            s.Geom4 = buff;
                        else if (row == 5)
                            s.Barrels = buff;
                        else if (row == 6)
                            s.Manning = buff;
                        else if (row == 7)
                            s.Curva = buff;
                        else if (row == 8)
                        {
                            s.Spessore = buff;
                        }
                        else if (row == 9)
                            s.Materiale = buff;
                        else if (row == 10) // codice culvert geometry
                            s.Tipo = buff;
                        row++;
                    }
                    sr.Close();
                    listSez.Add(s);
                }
                diz.Add(tab, listSez);
            }

            return diz;

        }
        /// <summary>
        /// Returns the NOME attribute of every block with a GAGESEW_APP record whose layer name
        /// contains nomeRete. The layer is fetched by adding 8 to the array and calling GetDato,
        /// and the test is a substring match.
        /// </summary>
        public static List<string> GetRaingages(string nomeRete)
        {
            List<string> raingages = new List<string>();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            filtro.Add(5020, "INSERT");
            filtro.Add(1001, GAGESEW_APP);
            CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10002);
            foreach (CADDatoArrayMgd.CADDato dd in sel)
            {
                IBlockRefIDMgd id = dd.GetEntityID() as IBlockRefIDMgd;
                CADDatoArrayMgd cd = new CADDatoArrayMgd();
                cd.Add(8);
                id.GetDato(cd);
                if (cd[0].GetStringa().Contains(nomeRete))
                {
                    CADDatoArrayMgd atts = new CADDatoArrayMgd();
                    atts.Add(1);
                    id.GetAttribute("NOME", atts);
                    raingages.Add(atts[0].GetStringa());
                }
            }
            return raingages;
        }
        /// <summary>
        /// Reads a sewer node block into a new SwmmNode. node stays null when id is null, when it
        /// is not of graphical type 10032, or when it cannot be reopened as a block reference. Item
        /// 1 of the NODESEW_APP record selects the class: 1 gives a Junction, or an Outfall when an
        /// outfall record exists; 2 gives a Storage; 3 gives a Divider. Results come from
        /// NODESEW_RES_APP when that record is present.
        /// </summary>
        public static void GetSewerNodeData(IEntityIDMgd id, out SwmmNode node)
        {
            node = null;
            if (id == null) return;
            if (id.GetGraphicalType() != 10032) return;
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);

            if (db == null) return;

            IBlockRefIDMgd brid = null;
            db.GetEntityID(ref brid, hand);

            if (brid == null) return;

            // Adding 2 and then 1 makes GetAttributes return two parallel arrays: item 0 holds the
            // attribute names and item 1 their values, so name i belongs to value i.
            CADDatoArrayMgd atts = new CADDatoArrayMgd();
            atts.Add(2);
            atts.Add(1);
            brid.GetAttributes(atts);
            CADDatoArrayMgd nomiAtts = atts[0].GetArray();
            CADDatoArrayMgd attribs = atts[1].GetArray();

            string nome = "";
            string cod = "";
            string desc = "";
            // Only NOME, CODICE and DESCRIZIONE are picked up. Other attributes are ignored, and
            // any of these three that is missing stays an empty string.
            for (int i = 0; i < nomiAtts.GetCount(); i++)
            {
                if (nomiAtts[i].GetStringa() == "NOME")
                    nome = attribs[i].GetStringa();
                else if (nomiAtts[i].GetStringa() == "CODICE")
                    cod = attribs[i].GetStringa();
                else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                    desc = attribs[i].GetStringa();
            }

            node = new SwmmNode();
            node.CDdata = new CDNodeData();
            CADDatoArrayMgd data = new CADDatoArrayMgd();
            id.GetXData(NODESEW_APP, data);
            CADDatoArrayMgd result = new CADDatoArrayMgd();
            id.GetXData(NODESEW_RES_APP, result);
            CADDatoArrayMgd outf = new CADDatoArrayMgd();
            id.GetXData(NODESEW_OUTF_APP, outf);
            if (data.GetCount() > 0)
            {
                int isNode = data[1].GetIntero();
                if (isNode == 1)//nodoPozzetto
                {
                    // Among kind-1 nodes, the mere presence of a NODESEW_OUTF_APP record makes the
                    // node an Outfall. Otherwise it is a Junction.
                    if (outf.GetCount() == 0)
                    {
                        node.NODE = new Junction();
                        // The invert elevation is the insertion point's z minus the depth in item
                        // 4. Example: z 102.50 and depth 2.00 give Elev 100.50 and MaxDepth 2.00.
                        // SetSewerNodeData reverses this by writing Elev + MaxDepth back into z.
                        node.Elev = data[2].GetPunto().z - data[4].GetDouble();
                        node.MaxDepth = data[4].GetDouble();
                        node.SetNodeType((int)HydGlobal.NODE_TYPE.JUNCTION);
                        ((Junction)node.NODE).Id = nome;
                        ((Junction)node.NODE).Tag = cod;
                        ((Junction)node.NODE).Description = desc;
                        ((Junction)node.NODE).InvElev = node.Elev;
                        ((Junction)node.NODE).MaxDepth = node.MaxDepth;
                        ((Junction)node.NODE).InitDepth = data[5].GetDouble();
                        ((Junction)node.NODE).PondArea = data[6].GetDouble();

                        node.CDdata.InflowBase = data[7].GetDouble();
                        node.CDdata.InflowTS = data[8].GetStringa();
                        node.CDdata.InflowScaleFactor = data[9].GetDouble();
                        node.CDdata.InflowDryW = data[10].GetDouble();

                        ((Junction)node.NODE).SurDepth = data[11].GetDouble();

                        node.CDdata.NodeDimX = data[12].GetDouble();
                        node.CDdata.NodeDimY = data[13].GetDouble();
                        // Item 14 holds the rotation in radians; it is exposed in degrees.
                        // Example: 1.5708 becomes about 90. SetSewerNodeData converts it back when
                        // writing.
                        node.CDdata.NodeRotation = data[14].GetDouble() * 180.0d / Math.PI;
                        node.CDdata.NodeLatSp = data[15].GetDouble();
                        node.CDdata.NodeMaterial = data[16].GetStringa();
                        node.CDdata.NodeBaseSp = data[18].GetDouble();
                    }
                    else
                    {
                        // outfall
                        node.NODE = new Outfall();
                        // For an outfall, Elev still subtracts item 4, but MaxDepth is set to 0 on
                        // both the node and its NODE.
                        node.Elev = data[2].GetPunto().z - data[4].GetDouble();
                        node.SetNodeType((int)HydGlobal.NODE_TYPE.OUTFALL);
                        ((Outfall)node.NODE).Id = nome;
                        ((Outfall)node.NODE).Tag = cod;
                        ((Outfall)node.NODE).Description = desc;
                        ((Outfall)node.NODE).InvElev = node.Elev;
                        ((Outfall)node.NODE).MaxDepth = 0;
                        node.MaxDepth = 0;

                        node.CDdata.InflowBase = data[7].GetDouble();
                        node.CDdata.InflowTS = data[8].GetStringa();
                        node.CDdata.InflowScaleFactor = data[9].GetDouble();
                        node.CDdata.InflowDryW = data[10].GetDouble();

                        Outfall tmpOutf = (Outfall)node.NODE;
                        // Item 2 of the outfall record is read as a time series for TIMESERIES and
                        // as a tidal curve for TIDAL; for other types it is not read. The fixed
                        // stage is kept as text, formatted from the stored real with the current
                        // culture.
                        tmpOutf.Type = outf[1].GetStringa();
                        if (tmpOutf.Type == "TIMESERIES")
                            tmpOutf.TimeSerie = outf[2].GetStringa();
                        else if (tmpOutf.Type == "TIDAL")
                            tmpOutf.TidalCurve = outf[2].GetStringa();
                        tmpOutf.Gate = outf[3].GetStringa();
                        tmpOutf.FixedStage = outf[4].GetDouble().ToString();
                    }
                }
                else if (isNode == 2)//nodoPozzo
                {
                    node.NODE = new Storage();
                    node.Elev = data[2].GetPunto().z - data[4].GetDouble();
                    node.MaxDepth = data[4].GetDouble();
                    node.SetNodeType((int)HydGlobal.NODE_TYPE.STORAGE);
                    ((Storage)node.NODE).Id = nome;
                    ((Storage)node.NODE).Tag = cod;
                    ((Storage)node.NODE).Description = desc;
                    ((Storage)node.NODE).InvElev = node.Elev;
                    ((Storage)node.NODE).MaxDepth = node.MaxDepth;
                    ((Storage)node.NODE).InitDepth = data[5].GetDouble();
                    ((Storage)node.NODE).PondArea = data[6].GetDouble();

                    node.CDdata.InflowBase = data[7].GetDouble();
                    node.CDdata.InflowTS = data[8].GetStringa();
                    node.CDdata.InflowScaleFactor = data[9].GetDouble();
                    node.CDdata.InflowDryW = data[10].GetDouble();

                    ((Storage)node.NODE).Acoef = data[12].GetDouble();
                    ((Storage)node.NODE).Bcoef = data[13].GetDouble();
                    ((Storage)node.NODE).Ccoef = data[14].GetDouble();
                    // lettura della curva di allagamento
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    // The storage curve id is item 2 of the node's own CURVESEW_APP record.
                    // SetSewerNodeData writes a 1 or 0 marker in item 1 and the id in item 2.
                    id.GetXData(CURVESEW_APP, xData);
                    if (xData.GetCount() > 2)
                    {
                        ((Storage)node.NODE).CurveId = xData[2].GetStringa();
                    }
                }
                else if (isNode == 3)
                {
                    node.NODE = new Divider();
                    node.Elev = data[2].GetPunto().z - data[4].GetDouble();
                    node.MaxDepth = data[4].GetDouble();
                    node.SetNodeType((int)HydGlobal.NODE_TYPE.DIVIDER);
                    ((Divider)node.NODE).Id = nome;
                    ((Divider)node.NODE).Tag = cod;
                    ((Divider)node.NODE).Description = desc;
                    ((Divider)node.NODE).InvElev = node.Elev;
                    ((Divider)node.NODE).MaxDepth = node.MaxDepth;
                    ((Divider)node.NODE).InitDepth = data[5].GetDouble();
                    ((Divider)node.NODE).PondArea = data[6].GetDouble();

                    node.CDdata.InflowBase = data[7].GetDouble();
                    node.CDdata.InflowTS = data[8].GetStringa();
                    node.CDdata.InflowScaleFactor = data[9].GetDouble();
                    node.CDdata.InflowDryW = data[10].GetDouble();

                    ((Divider)node.NODE).SurDepth = data[15].GetDouble();
                    ((Divider)node.NODE).DivLink = data[16].GetStringa();
                    ((Divider)node.NODE).Type = data[17].GetStringa();
                    ((Divider)node.NODE).CutOff = data[18].GetDouble();
                    ((Divider)node.NODE).WminFlow = data[19].GetDouble();
                    ((Divider)node.NODE).Wheight = data[20].GetDouble();
                    ((Divider)node.NODE).Wcoeff = data[21].GetDouble();
                }
            }
            // Items 1 to 13 of the result record are read whenever it exists. Records longer than
            // 14 items also carry AverageDepth, HoursSurcharged and HoursFlooded in items 14 to
            // 16.
            if (result.GetCount() > 0)
            {
                node.NODE.Result.Id = node.Name;
                node.NODE.Result.MaxTotalInflow = result[1].GetDouble();
                node.NODE.Result.MaxLateralInflow = result[2].GetDouble();
                node.NODE.Result.MaxDepth = result[3].GetDouble();
                node.NODE.Result.MaxHead = result[4].GetDouble();
                node.NODE.Result.LateralVolume = result[5].GetDouble();
                node.NODE.Result.TotalVolume = result[6].GetDouble();
                node.NODE.Result.HeightAboveCrown = result[7].GetDouble();
                node.NODE.Result.DepthBelowRim = result[8].GetDouble();
                node.NODE.Result.TotFloodVolume = result[9].GetDouble();
                node.NODE.Result.MaxFloodRate = result[10].GetDouble();
                node.NODE.Result.StorageMaxVolume = result[11].GetDouble();
                node.NODE.Result.StorageMaxPcntFull = result[12].GetDouble();
                node.NODE.Result.StorageMaxOutflow = result[13].GetDouble();
                if (result.GetCount() > 14)
                {
                    node.NODE.Result.AverageDepth = result[14].GetDouble();
                    node.NODE.Result.HoursSurcharged = result[15].GetDouble();
                    node.NODE.Result.HoursFlooded = result[16].GetDouble();
                }
            }
        }
        /// <summary>
        /// Reads a sewer link into a new SwmmLink. An entity of graphical type 10023 is read as a
        /// conduit from CONDSEW_APP. An entity of type 10032 is reopened as a block reference and
        /// read as a pump, weir, orifice or outlet, according to elType. link stays null when id is
        /// null, when no database is available, when a 10023 entity has no conduit record, or for
        /// any other graphical type.
        /// </summary>
        public static void GetSewerLinkData(IEntityIDMgd id, int elType, out SwmmLink link)
        {
            link = null;
            if (id == null) return;
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);
            if (db == null) return;

            if (id.GetGraphicalType() == 10023)
            {
                link = new SwmmLink();
                link.LINK = new Conduit();
                link.XSECTION = new Xsection();
                link.CDdata = new CDLinkData();
                IPolylineIDMgd pl = null;
                db.GetEntityID(out pl, hand);
                CADDatoArrayMgd xData = new CADDatoArrayMgd();
                pl.GetXData(CONDSEW_APP, xData);
                if (xData.GetCount() > 0)
                {
                    // Name and end-node names are copied to both the SwmmLink and its LINK. Items
                    // 4 and 5 hold the handles of the two node blocks; GetLinkNodesData reads
                    // those nodes to copy their elevations and depths into CDdata.
                    link.SetLinkType((int)HydGlobal.LINK_TYPE.CONDUIT);
                    link.Name = link.LINK.Id = xData[1].GetStringa();
                    link.NodeIN = link.LINK.NodeIN = xData[2].GetStringa();
                    link.NodeOUT = link.LINK.NodeOUT = xData[3].GetStringa();
                    IEntityIDMgd nodeIN = null;
                    IEntityIDMgd nodeOUT = null;
                    db.GetEntityID(out nodeIN, xData[4].GetStringa());
                    db.GetEntityID(out nodeOUT, xData[5].GetStringa());
                    GetLinkNodesData(link, nodeIN, nodeOUT);
                    link.LINK.Length = xData[6].GetDouble();
                    // The slope is rounded to 6 decimals. Example: 0.0123456789 becomes 0.012346.
                    link.Slope = Math.Round(xData[7].GetDouble(), 6);
                    ((Conduit)link.LINK).Manning = xData[8].GetDouble();
                    link.CDdata.Material = xData[9].GetStringa();
                    link.LINK.OffsetIN = xData[10].GetDouble();
                    link.LINK.OffsetOUT = xData[11].GetDouble();
                    link.CDdata.InitFlow = xData[12].GetDouble();
                    link.XSECTION.Shape = xData[13].GetStringa();
                    // Geometry and barrel values are stored as numbers but kept in XSECTION as
                    // text in the current culture. SetSewerLinkData parses them back with Convert,
                    // so reading and writing must run under the same culture.
                    link.XSECTION.Geom1 = xData[14].GetDouble().ToString();
                    link.XSECTION.Geom2 = xData[15].GetDouble().ToString();
                    link.XSECTION.Geom3 = xData[16].GetDouble().ToString();
                    link.XSECTION.Geom4 = xData[17].GetDouble().ToString();
                    link.XSECTION.Barrels = xData[18].GetIntero().ToString();
                    if (xData.GetCount() > 34)
                        link.XSECTION.CulvertCode = xData[34].GetStringa();
                    // Item 19 is taken as the section name only when it is a string item (code
                    // 1000).
                    if (xData[19].Tipo == 1000)
                    {
                        link.CDdata.SezName = xData[19].GetStringa();
                    }
                    // Item 20 holds the real Sp only in records that include it. When item 20 is
                    // not a real, every later item sits one position lower, and jz = 1 shifts the
                    // indexes to match. Example: in such a record, LinkHandle comes from item 21
                    // instead of 22 and AC1 from 23 instead of 24.
                    int jz = 0;
                    if (xData[20].Tipo == 1040)
                        link.CDdata.Sp = xData[20].GetDouble();
                    else
                    {
                        jz = 1;
                    }
                    // These positions match the record SetSewerLinkData writes: LinkHandle between
                    // braces at 21 to 23, AC1 to AC4 at 24 to 27, ACdImp and ACdPerm at 28 and 29,
                    // then a brace group with the three losses at 31 to 33, the culvert code at 34
                    // and FlapGate at 35. The count checks let shorter records load, with the
                    // later fields left at their defaults.
                    if (xData.GetCount() > 22)
                    {
                        link.CDdata.LinkHandle = xData[(22 - jz)].GetStringa();
                        link.CDdata.AC1 = xData[(24 - jz)].GetDouble();
                        link.CDdata.AC2 = xData[(25 - jz)].GetDouble();
                        link.CDdata.AC3 = xData[(26 - jz)].GetDouble();
                        link.CDdata.AC4 = xData[(27 - jz)].GetDouble();
                        if (xData.GetCount() >= (30 - jz))
                        {
                            link.CDdata.ACdImp = xData[(28 - jz)].GetDouble();
                            link.CDdata.ACdPerm = xData[(29 - jz)].GetDouble();
                        }
                        if (xData.GetCount() > (31 - jz))
                        {
                            link.CDdata.EntryLoss = xData[(31 - jz)].GetDouble();
                            link.CDdata.ExitLoss = xData[(32 - jz)].GetDouble();
                            link.CDdata.AvgLoss = xData[(33 - jz)].GetDouble();

                            link.CDdata.FlapGate = xData[(35 - jz)].GetIntero();
                        }
                    }
                    else
                        link.CDdata.LinkHandle = "";


                }
                else
                {
                    link = null;
                    return;
                }
                // curve
                CADDatoArrayMgd xData2 = new CADDatoArrayMgd();
                // A conduit curve, when present, is item 1 of the same polyline's CURVESEW_APP
                // record.
                pl.GetXData(CURVESEW_APP, xData2);
                if (xData2.GetCount() > 1)
                {
                    link.CDdata.ConduitCurve = xData2[1].GetStringa();
                }
                CADDatoArrayMgd result = new CADDatoArrayMgd();
                // Conduit results come from items 1 to 4 of LINKSEW_RES_APP. Result.Id is copied
                // from link.Name, which was set from item 1 of the conduit record.
                pl.GetXData(LINKSEW_RES_APP, result);
                if (result.GetCount() > 0)
                {
                    link.LINK.Result.Id = link.Name;
                    link.LINK.Result.MaxFlow = result[1].GetDouble();
                    link.LINK.Result.MaxVel = result[2].GetDouble();
                    link.LINK.Result.MaxFullFlow = result[3].GetDouble();
                    link.LINK.Result.MaxFullDepth = result[4].GetDouble();
                }
            }
            else if (id.GetGraphicalType() == 10032)
            {
                link = new SwmmLink();
                link.CDdata = new CDLinkData();

                IBlockRefIDMgd brid = null;
                db.GetEntityID(ref brid, hand);
                if (brid == null) return;

                CADDatoArrayMgd atts = new CADDatoArrayMgd();
                atts.Add(2);
                atts.Add(1);
                brid.GetAttributes(atts);
                CADDatoArrayMgd nomiAtts = atts[0].GetArray();
                CADDatoArrayMgd attribs = atts[1].GetArray();

                // Pump, orifice and outlet records share their first items, and the weir branch
                // reads the same positions: items 1 and 2 are the node names, and items 3 and 4
                // the node block handles passed to GetLinkNodesData. Type-specific values start at
                // item 5.
                if (elType == (int)HydGlobal.CD_TYPE.PUMP)
                {
                    link.LINK = new Pump();
                    link.SetLinkType((int)HydGlobal.LINK_TYPE.PUMP);
                    for (int i = 0; i < nomiAtts.GetCount(); i++)
                    {
                        if (nomiAtts[i].GetStringa() == "NOME")
                            ((Pump)link.LINK).Id = attribs[i].GetStringa();
                        else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                            ((Pump)link.LINK).Description = attribs[i].GetStringa();
                        else if (nomiAtts[i].GetStringa() == "STATO")
                            ((Pump)link.LINK).InitState = attribs[i].GetStringa();
                    }
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    brid.GetXData(PUMPSEW_APP, xData);
                    if (xData.GetCount() > 0)
                    {
                        link.LINK.NodeIN = xData[1].GetStringa();
                        link.LINK.NodeOUT = xData[2].GetStringa();
                        IEntityIDMgd nodeIN = null;
                        IEntityIDMgd nodeOUT = null;
                        db.GetEntityID(out nodeIN, xData[3].GetStringa());
                        db.GetEntityID(out nodeOUT, xData[4].GetStringa());
                        GetLinkNodesData(link, nodeIN, nodeOUT);
                        ((Pump)link.LINK).CurveId = xData[5].GetStringa();
                        // Pump data sit in items 5 (CurveId), 9 (PumpCurveType), 14 (StUp) and 15
                        // (ShOff). SetSewerLinkData patches exactly these items.
                        link.CDdata.PumpCurveType = xData[9].GetIntero();
                        ((Pump)link.LINK).StUp = xData[14].GetDouble();
                        ((Pump)link.LINK).ShOff = xData[15].GetDouble();

                    }
                }
                else if (elType == (int)HydGlobal.CD_TYPE.WEIR)
                {
                    link.LINK = new Weir();
                    link.SetLinkType((int)HydGlobal.LINK_TYPE.WEIR);
                    for (int i = 0; i < nomiAtts.GetCount(); i++)
                    {
                        if (nomiAtts[i].GetStringa() == "NOME")
                            ((Weir)link.LINK).Id = attribs[i].GetStringa();
                        else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                            ((Weir)link.LINK).Description = attribs[i].GetStringa();
                    }
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    brid.GetXData(WEIRSEW_APP, xData);
                    ((Weir)link.LINK).NodeIN = xData[1].GetStringa();
                    ((Weir)link.LINK).NodeOUT = xData[2].GetStringa();
                    IEntityIDMgd nodeIN = null;
                    IEntityIDMgd nodeOUT = null;
                    db.GetEntityID(out nodeIN, xData[3].GetStringa());
                    db.GetEntityID(out nodeOUT, xData[4].GetStringa());
                    GetLinkNodesData(link, nodeIN, nodeOUT);

                    ((Weir)link.LINK).Type = xData[5].GetStringa();
                    ((Weir)link.LINK).Height = xData[6].GetDouble();
                    ((Weir)link.LINK).SideSlope = xData[7].GetDouble();
                    ((Weir)link.LINK).OffsetIN = xData[8].GetDouble();
                    ((Weir)link.LINK).DiscCoef = xData[9].GetDouble();
                    ((Weir)link.LINK).Flap = xData[10].GetStringa();
                    ((Weir)link.LINK).EndCoef = xData[11].GetDouble();
                    ((Weir)link.LINK).Length = xData[12].GetDouble();
                    // Records longer than 17 items also carry Surcharge, CoefCurve, RoadWidth and
                    // RoadSurf at items 17 to 20. SetSewerLinkData appends them when they are
                    // missing.
                    if (xData.GetCount() > 17)
                    {
                        ((Weir)link.LINK).Surcharge = xData[17].GetStringa();
                        ((Weir)link.LINK).CoefCurve = xData[18].GetStringa();
                        ((Weir)link.LINK).RoadWidth = xData[19].GetDouble();
                        ((Weir)link.LINK).RoadSurf = xData[20].GetStringa();
                    }

                }
                else if (elType == (int)HydGlobal.CD_TYPE.ORIFICE)
                {
                    link.LINK = new Orifice();
                    link.SetLinkType((int)HydGlobal.LINK_TYPE.ORIFICE);
                    for (int i = 0; i < nomiAtts.GetCount(); i++)
                    {
                        if (nomiAtts[i].GetStringa() == "NOME")
                            ((Orifice)link.LINK).Id = attribs[i].GetStringa();
                        else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                            ((Orifice)link.LINK).Description = attribs[i].GetStringa();
                    }
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    brid.GetXData(ORIFSEW_APP, xData);

                    if (xData.GetCount() > 0)
                    {
                        link.LINK.NodeIN = xData[1].GetStringa();
                        link.LINK.NodeOUT = xData[2].GetStringa();
                        IEntityIDMgd nodeIN = null;
                        IEntityIDMgd nodeOUT = null;
                        db.GetEntityID(out nodeIN, xData[3].GetStringa());
                        db.GetEntityID(out nodeOUT, xData[4].GetStringa());
                        GetLinkNodesData(link, nodeIN, nodeOUT);

                        ((Orifice)link.LINK).Type = xData[5].GetStringa();
                        ((Orifice)link.LINK).Shape = xData[6].GetStringa();
                        // The stored shape is normalised: any text starting with CIRC becomes
                        // CIRCULAR, and anything else becomes RECT_CLOSED.
                        if (((Orifice)link.LINK).Shape.StartsWith("CIRC"))
                            ((Orifice)link.LINK).Shape = "CIRCULAR";
                        else
                            ((Orifice)link.LINK).Shape = "RECT_CLOSED";
                        ((Orifice)link.LINK).Height = xData[7].GetDouble();
                        ((Orifice)link.LINK).Width = xData[8].GetDouble();
                        ((Orifice)link.LINK).OffsetIN = xData[9].GetDouble();
                        ((Orifice)link.LINK).DiscCoef = xData[10].GetDouble();
                        ((Orifice)link.LINK).Flap = xData[11].GetStringa();
                        // TimeToClose is read from item 16 only when the record is longer than 16
                        // items; otherwise it keeps its default.
                        if (xData.GetCount() > 16)
                        {
                            ((Orifice)link.LINK).TimeToClose = xData[16].GetDouble();
                        }
                    }
                }
                else if (elType == (int)HydGlobal.CD_TYPE.OUTLET)
                {
                    link.LINK = new Outlet();
                    link.SetLinkType((int)HydGlobal.LINK_TYPE.OUTLET);
                    for (int i = 0; i < nomiAtts.GetCount(); i++)
                    {
                        if (nomiAtts[i].GetStringa() == "NOME")
                            ((Outlet)link.LINK).Id = attribs[i].GetStringa();
                        else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                            ((Outlet)link.LINK).Description = attribs[i].GetStringa();
                    }
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    brid.GetXData(OUTLSEW_APP, xData);

                    if (xData.GetCount() > 0)
                    {
                        link.LINK.NodeIN = xData[1].GetStringa();
                        link.LINK.NodeOUT = xData[2].GetStringa();
                        IEntityIDMgd nodeIN = null;
                        IEntityIDMgd nodeOUT = null;
                        db.GetEntityID(out nodeIN, xData[3].GetStringa());
                        db.GetEntityID(out nodeOUT, xData[4].GetStringa());
                        GetLinkNodesData(link, nodeIN, nodeOUT);

                        ((Outlet)link.LINK).RatingCurve = xData[9].GetStringa();
                        // For FUNCTIONAL rating curves, Acoef and Bexponent come from items 5 and
                        // 6, stored as reals and kept as text. For any other curve type, Acoef
                        // takes the string in item 14 (empty when the record is shorter) and
                        // Bexponent is empty.
                        if (((Outlet)link.LINK).RatingCurve.StartsWith("FUNCTIONAL"))
                        {
                            ((Outlet)link.LINK).Acoef = xData[5].GetDouble().ToString();
                            ((Outlet)link.LINK).Bexponent = xData[6].GetDouble().ToString();
                        }
                        else
                        {
                            if (xData.GetCount() > 14)
                                ((Outlet)link.LINK).Acoef = xData[14].GetStringa();
                            else
                                ((Outlet)link.LINK).Acoef = "";
                            ((Outlet)link.LINK).Bexponent = "";
                        }

                        ((Outlet)link.LINK).OffsetIN = xData[7].GetDouble();
                        ((Outlet)link.LINK).Flap = xData[8].GetStringa();
                    }
                }

                CADDatoArrayMgd result = new CADDatoArrayMgd();
                brid.GetXData(LINKSEW_RES_APP, result);
                if (result.GetCount() > 0)
                {
                    link.LINK.Result.Id = link.Name;
                    link.LINK.Result.MaxFlow = result[1].GetDouble();
                    link.LINK.Result.MaxVel = result[2].GetDouble();
                    link.LINK.Result.MaxFullFlow = result[3].GetDouble();
                    link.LINK.Result.MaxFullDepth = result[4].GetDouble();
                }
            }
        }

        /// <summary>
        /// Copies the invert elevation and depth of both end nodes into link.CDdata and records
        /// their handles. Each node is read with GetSewerNodeData, so it must be a sewer node
        /// block. If either id is null, both handle fields are cleared. If either node cannot be
        /// read, CDdata is left unchanged.
        /// </summary>
        private static void GetLinkNodesData(SwmmLink link, IEntityIDMgd idIN, IEntityIDMgd idOUT)
        {
            if (idIN == null || idOUT == null)
            {
                link.CDdata.NodeIN_Handle = "";
                link.CDdata.NodeOUT_Handle = "";
                return;
            }
            // la quota fondo del nodo idIN, idOUT sarà sempre
            // inferiore rispetto alla quota del nodo, e dipende
            // sempre dalle impostazioni aggiuntive
            SwmmNode nIn = null;
            SwmmNode nOut = null;
            GetSewerNodeData(idIN, out nIn);
            GetSewerNodeData(idOUT, out nOut);
            if (nIn != null && nOut != null)
            {

                link.CDdata.NodeIN_Elev = nIn.Elev;
                link.CDdata.NodeIN_Depth = nIn.MaxDepth;
                link.CDdata.NodeOUT_Elev = nOut.Elev;
                link.CDdata.NodeOUT_Depth = nOut.MaxDepth;
                string hIn = "";
                string hOut = "";
                idIN.GetAsciiHandle(ref hIn);
                idOUT.GetAsciiHandle(ref hOut);
                link.CDdata.NodeIN_Handle = hIn;
                link.CDdata.NodeOUT_Handle = hOut;
            }
        }
        /// <summary>
        /// Reads a subcatchment from the SUBCSEW_APP record of an entity of graphical type 10023.
        /// subc stays null for other types or when the record is missing. The infiltration record
        /// and the result record are added when present.
        /// </summary>
        public static void GetSewerSubcData(IEntityIDMgd id, out SwmmSubc subc)
        {
            subc = null;
            if (id == null) return;

            if (id.GetGraphicalType() != 10023) return;

            CADDatoArrayMgd xData = new CADDatoArrayMgd();
            id.GetXData(SUBCSEW_APP, xData);
            if (xData.GetCount() > 0)
            {
                subc = new SwmmSubc();
                // The subcatchment id is also copied into SUBAREA.Subc, so both parts refer to the
                // same subcatchment.
                subc.SUBC.Id = subc.SUBAREA.Subc  = xData[1].GetStringa();
                subc.SUBC.RGage = xData[2].GetStringa();
                subc.SUBC.Outlet = xData[3].GetStringa();
                subc.SUBC.Area = xData[4].GetDouble();
                subc.SUBC.Width = xData[5].GetDouble();
                subc.SUBC.PctImp = xData[6].GetDouble();
                subc.SUBC.PctSlope = xData[7].GetDouble();
                subc.SUBAREA.Nimp = xData[8].GetDouble();
                subc.SUBAREA.Nperv = xData[9].GetDouble();
                subc.SUBAREA.Simp = xData[10].GetDouble();
                subc.SUBAREA.Sperv = xData[11].GetDouble();
                subc.SUBAREA.PctZero = xData[12].GetDouble();
                // Item 13 codes the routing target: 1 means OUTLET, 2 means IMPERVIOUS, and any
                // other value means PERVIOUS. SetSewerSubcData writes 3 for PERVIOUS and for any
                // text it does not recognise.
                if (xData[13].GetIntero() == 1)
                    subc.SUBAREA.RouteTO = "OUTLET";
                else if (xData[13].GetIntero() == 2)
                    subc.SUBAREA.RouteTO = "IMPERVIOUS";
                else
                    subc.SUBAREA.RouteTO = "PERVIOUS";
                subc.SUBAREA.PctRoute = xData[14].GetDouble();
                // infiltrazione
                CADDatoArrayMgd xDataInf = new CADDatoArrayMgd();
                id.GetXData(INFSEW_APP, xDataInf);
                if (xDataInf.GetCount() > 0)
                {
                    // Item 1 selects the infiltration model through its HydGlobal.InfType value,
                    // and the parameters start at item 2. The chosen model object is created here
                    // and its Subc set to the subcatchment id. An unrecognised type sets neither
                    // InfilMethod nor any model object.
                    int type = xDataInf[1].GetIntero();
                    if (type == (int)HydGlobal.InfType.Horton)
                    {
                        subc.InfilMethod = "HORTON";
                        subc.HORTON = new Horton();
                        subc.HORTON.Subc = subc.SUBC.Id;
                        subc.HORTON.MaxRate = xDataInf[2].GetDouble();
                        subc.HORTON.MinRate = xDataInf[3].GetDouble();
                        subc.HORTON.Decay = xDataInf[4].GetDouble();
                        subc.HORTON.DryTime = xDataInf[5].GetDouble();
                        subc.HORTON.MaxInfil = xDataInf[6].GetDouble();
                    }
                    else if (type == (int)HydGlobal.InfType.GreenAmpt)
                    {
                        subc.InfilMethod = "GREEN_AMPT";
                        subc.GAMPT = new GreenAmpt();
                        subc.GAMPT.Subc = subc.SUBC.Id;
                        subc.GAMPT.Suction = xDataInf[2].GetDouble();
                        subc.GAMPT.HydCon = xDataInf[3].GetDouble();
                        subc.GAMPT.InitDeficit = xDataInf[4].GetDouble();
                    }
                    else if (type == (int)HydGlobal.InfType.CurveNumber)
                    {
                        subc.InfilMethod = "CURVE_NUMBER";
                        subc.CN = new CurveNumber();
                        subc.CN.Subc = subc.SUBC.Id;
                        subc.CN.CN = xDataInf[2].GetDouble();
                        subc.CN.HydCon = xDataInf[3].GetDouble();
                        subc.CN.DryTime = xDataInf[4].GetDouble();
                    }
                }
                // risultati
                CADDatoArrayMgd result = new CADDatoArrayMgd();
                id.GetXData(SUBCSEW_RES_APP, result);
                if (result.GetCount() > 0)
                {
                    // A result record may start with a brace group holding TotalRunon,
                    // ImpervRunoff and PervRunoff. When item 1 is a brace item (code 1002), those
                    // three are items 2 to 4, item 5 is skipped, and o = 5 shifts the remaining
                    // reads. Example: TotalPrec then comes from item 6 instead of 1, and
                    // RunoffCoef from 12 instead of 7.
                    int o = 0;
                    if (result[1].Tipo == 1002)
                    {
                        subc.SUBC.Result.TotalRunon = result[2].GetDouble();
                        subc.SUBC.Result.ImpervRunoff = result[3].GetDouble();
                        subc.SUBC.Result.PervRunoff = result[4].GetDouble();
                        o = 5;
                    }
                    subc.SUBC.Result.Id = subc.SUBC.Id;
                    subc.SUBC.Result.TotalPrec = result[1 + o].GetDouble();
                    subc.SUBC.Result.TotalEvap = result[2 + o].GetDouble();
                    subc.SUBC.Result.TotalInfil = result[3 + o].GetDouble();
                    subc.SUBC.Result.TotalRunoff = result[4 + o].GetDouble();
                    subc.SUBC.Result.TotalVolRunoff = result[5 + o].GetDouble();
                    subc.SUBC.Result.PeakRunoff = result[6 + o].GetDouble();
                    subc.SUBC.Result.RunoffCoef = result[7 + o].GetDouble();
                }

            }
        }

        /// <summary>
        /// Reads a rain gage block. The name comes from the NOME attribute; items 3 to 6 of
        /// GAGESEW_APP give DataSource, RainType, Freq and SnowFact. gage stays null when the
        /// entity is not a resolvable block reference or has no gage record.
        /// </summary>
        public static void GetSewerGageData(IEntityIDMgd id, out SwmmRaingage gage)
        {
            gage = null;
            if (id == null) return;
            if (id.GetGraphicalType() != 10032) return;
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);

            if (db == null) return;

            IBlockRefIDMgd brid = null;
            db.GetEntityID(ref brid, hand);

            if (brid == null) return;

            CADDatoArrayMgd iatts = new CADDatoArrayMgd();
            iatts.Add(1);
            brid.GetAttribute("NOME", iatts);
            CADDatoArrayMgd data = new CADDatoArrayMgd();
            brid.GetXData(GAGESEW_APP, data);
            if(data.GetCount() > 0)
            {
                string name = iatts[0].GetStringa();
                // leggo le xdata del raingage
                gage = new SwmmRaingage();
                gage.GAGE.Id = name;
                gage.GAGE.RainType = data[4].GetStringa();
                gage.GAGE.DataSource = data[3].GetStringa();
                gage.GAGE.Freq = data[5].GetStringa();
                gage.GAGE.SnowFact = data[6].GetDouble();
            }
        }

        /// <summary>
        /// Writes a SwmmNode back to its block: the CODICE and DESCRIZIONE attributes, the
        /// NODESEW_APP record, and the separate records of outfalls and storages. Elevation-related
        /// tags first move the block and run the dynamic update. Returns 0 for unusable input or a
        /// failed update; otherwise it returns the update status, which stays 0 for tags that skip
        /// the update.
        /// </summary>
        public static int SetSewerNodeData(IEntityIDMgd id, SwmmNode node, SwmmNode.PROPERTY_TAGS propTag)
        {
            if (node == null) return 0;
            if (id == null) return 0;

            if (id.GetGraphicalType() != 10032) return 0;
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);
            IBlockRefIDMgd brid = null;
            db.GetEntityID(ref brid, hand);

            if (brid == null) return 0;

            int ret = 0;
            CADFactory.GetGeneralUtils().LockCurDoc(true);

            CADDatoArrayMgd atts = new CADDatoArrayMgd();
            atts.Add(2);
            atts.Add(1);
            brid.GetAttributes(atts);
            CADDatoArrayMgd nomiAtts = atts[0].GetArray();
            CADDatoArrayMgd attribs = atts[1].GetArray();
            CADDatoArrayMgd dd = new CADDatoArrayMgd();

            // For these tags, the insertion z is set to the rim, Elev + MaxDepth, the reverse of
            // what GetSewerNodeData derives. Example: Elev 100.50 and depth 2.00 put z at 102.50.
            // Item 10 is requested through GetDato to get the point whose z is changed.
            if (propTag == SwmmNode.PROPERTY_TAGS.QUOTA ||
                propTag == SwmmNode.PROPERTY_TAGS.CODICE ||
                propTag == SwmmNode.PROPERTY_TAGS.IMPOSTAZIONI ||
                propTag == SwmmNode.PROPERTY_TAGS.ADD_SETTING)
            {
                // non devo/posso fare UNDO
                // solo se sono nell'editor di rete
                dd.Add(10);
                id.GetDato(dd);
                dd[0].GetPunto().z = node.Elev + node.MaxDepth;
                id.SetDato(dd);
                // The dynamic update receives the block handle. If it returns 0, the lock is
                // released and the method stops before any attribute or record is written, leaving
                // the new z as the only change.
                ret = CDPaletteSewer.unmanagedUpdateDynamic(hand, 2, "MOVE");
                if (ret == 0)
                {
                    CADFactory.GetGeneralUtils().LockCurDoc(false);
                    return ret;
                }
                // A code starting with "Es = " or "zs = " is regenerated as "zs = " followed by
                // the rim in N3 format, for example zs = 102.500. The N format also inserts the
                // culture's group separator at 1000 and above. If the code instead starts with "Ef
                // = " or "zf = ", the description receives "zf = " followed by the invert.
                if (node.NODE.Tag.StartsWith("Es = ") || node.NODE.Tag.StartsWith("zs = "))
                    node.NODE.Tag = string.Format("zs = {0:N3}", node.Elev + node.MaxDepth);
                else
                    if(node.NODE.Tag.StartsWith("Ef = ") || node.NODE.Tag.StartsWith("zf = "))
                        node.NODE.Description = string.Format("zf = {0:N3}", node.Elev );
            }

            for (int i = 0; i < nomiAtts.GetCount(); i++)
            {
                if (nomiAtts[i].GetStringa() == "CODICE")
                    attribs[i].Set(node.NODE.Tag);
                else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                    attribs[i].Set(node.NODE.Description);
            }

            // Attributes are written back as the same parallel arrays read above; only CODICE and
            // DESCRIZIONE have changed.
            brid.SetAttributes(atts);

            CADDatoArrayMgd data = new CADDatoArrayMgd();
            // The node record is patched in place, so it must already exist with enough items for
            // the branch below. Item 4 takes NODE.MaxDepth, which GetSewerNodeData sets to 0 for
            // outfalls.
            brid.GetXData(NODESEW_APP, data);

            data[4].Set(node.NODE.MaxDepth);
            // inflows
            data[7].Set(node.CDdata.InflowBase); // base inflow
            data[8].Set(node.CDdata.InflowTS); // time series
            data[9].Set(node.CDdata.InflowScaleFactor);
            data[10].Set(node.CDdata.InflowDryW); // inflow dry weather
            // dati specifici del nodo
            // la prima cosa da controllare è il tipo di nodo
            // cambiando il nodo vanno aggiornati i dati relativi al nodo stesso
            if (node.NodeTypeInt == 0)
            {
                // Node = nodo pozzetto
                Junction jun = (Junction)node.NODE;
                data[5].Set(jun.InitDepth);
                data[6].Set(jun.PondArea);
                data[11].Set(jun.SurDepth);
                data[12].Set(node.CDdata.NodeDimX);
                data[13].Set(node.CDdata.NodeDimY);
                // The rotation is converted from degrees back to the radians stored in item 14.
                // Example: 90 becomes about 1.5708.
                data[14].Set(node.CDdata.NodeRotation * Math.PI / 180.0d);
                data[15].Set(node.CDdata.NodeLatSp);
                data[16].Set(node.CDdata.NodeMaterial);
                data[18].Set(node.CDdata.NodeBaseSp);
            }
            else if (node.NodeTypeInt == 1)
            {
                CADDatoArrayMgd outf = new CADDatoArrayMgd();
                // The outfall record is rebuilt whole. Item 2 holds the tidal curve name for TIDAL
                // outfalls and the time series name otherwise.
                outf.Add(1001, NODESEW_OUTF_APP);
                Outfall tmpOutf = (Outfall)node.NODE;
                outf.Add(1000, tmpOutf.Type);
                outf.Add(1000, tmpOutf.Type == "TIDAL" ? tmpOutf.TidalCurve : tmpOutf.TimeSerie);
                outf.Add(1000, tmpOutf.Gate);
                double dose = 0;
                // FixedStage is text; it is parsed with the current culture. Text that does not
                // parse makes TryParse return false with dose at 0, so 0 is stored.
                double.TryParse(tmpOutf.FixedStage, out dose);
                outf.Add(1040, dose);
                brid.SetXData(outf);
            }
            else if (node.NodeTypeInt == 2)
            {
                //Node = nodoPozzo
                Storage sto = (Storage)node.NODE;
                data[5].Set(sto.InitDepth);
                data[6].Set(sto.PondArea);
                data[12].Set(sto.Acoef);
                data[13].Set(sto.Bcoef);
                data[14].Set(sto.Ccoef);
                CADDatoArrayMgd curve = new CADDatoArrayMgd();
                curve.Add(1001, CURVESEW_APP);
                // The curve record is rebuilt whole: item 1 is 1 with the curve id in item 2, or 0
                // with an empty id when there is no curve. GetSewerNodeData reads only item 2.
                if (sto.CurveId != "")
                {
                    curve.Add(1070, 1);
                    curve.Add(1000, sto.CurveId);
                }
                else
                {
                    curve.Add(1070, 0);
                    curve.Add(1000, "");
                }
                brid.SetXData(curve);
            }
            else if (node.NodeTypeInt == 3)
            {
                Divider div = (Divider)node.NODE;
                data[15].Set(div.SurDepth);
                data[16].Set(div.DivLink);
                data[17].Set(div.Type);
                data[18].Set(div.CutOff);
                data[19].Set(div.WminFlow);
                data[20].Set(div.Wheight);
                data[21].Set(div.Wcoeff);
            }

            brid.SetXData(data);
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
            return ret;
        }

        /// <summary>
        /// Writes a SwmmLink back to the drawing. For an entity of graphical type 10023 holding a
        /// conduit, the conduit record is rebuilt whole. For an entity of type 10032, the block's
        /// pump, weir, orifice or outlet record is patched in place. Any other combination changes
        /// nothing but still locks, unlocks and refreshes the display.
        /// </summary>
        public static void SetSewerLinkData(IEntityIDMgd id, SwmmLink link, SwmmLink.PROPERTY_TAGS propTag)
        {
            if (link == null) return;
            if (id == null) return;

            CADFactory.GetGeneralUtils().LockCurDoc(true);

            if (id.GetGraphicalType() == 10023)// line 
            {
                if (link.LinkTypeInt == (int)HydGlobal.LINK_TYPE.CONDUIT)
                {
                    // This layout must stay in step with GetSewerLinkData. Item 20 is always
                    // written as a real, so a record rebuilt here is read back with jz = 0. Brace
                    // items (code 1002) frame LinkHandle and the loss group.
                    CADDatoArrayMgd cdData = new CADDatoArrayMgd();
                    Conduit cond = (Conduit)link.LINK;
                    cdData.Add(1001, CONDSEW_APP);
                    cdData.Add(1000, cond.Id);
                    cdData.Add(1000, cond.NodeIN);
                    cdData.Add(1000, cond.NodeOUT);
                    cdData.Add(1000, link.CDdata.NodeIN_Handle);
                    cdData.Add(1000, link.CDdata.NodeOUT_Handle);
                    cdData.Add(1040, cond.Length);
                    cdData.Add(1040, link.Slope);
                    cdData.Add(1040, cond.Manning);
                    cdData.Add(1000, link.CDdata.Material);
                    cdData.Add(1040, cond.OffsetIN);
                    cdData.Add(1040, cond.OffsetOUT);
                    cdData.Add(1040, cond.InitFlow);
                    cdData.Add(1000, link.XSECTION.Shape);
                    cdData.Add(1040, Convert.ToDouble(link.XSECTION.Geom1));
                    cdData.Add(1040, Convert.ToDouble(link.XSECTION.Geom2));
                    cdData.Add(1040, Convert.ToDouble(link.XSECTION.Geom3));
                    cdData.Add(1040, Convert.ToDouble(link.XSECTION.Geom4));
                    cdData.Add(1070, Convert.ToInt32(link.XSECTION.Barrels));
                    cdData.Add(1000, link.CDdata.SezName);
                    cdData.Add(1040, link.CDdata.Sp);
                    cdData.Add(1002, "{");
                    cdData.Add(1000, link.CDdata.LinkHandle);
                    cdData.Add(1002, "}");
                    cdData.Add(1040, link.CDdata.AC1);
                    cdData.Add(1040, link.CDdata.AC2);
                    cdData.Add(1040, link.CDdata.AC3);
                    cdData.Add(1040, link.CDdata.AC4);
                    cdData.Add(1040, link.CDdata.ACdImp);
                    cdData.Add(1040, link.CDdata.ACdPerm);
                    cdData.Add(1002, "{");
                    cdData.Add(1040, link.CDdata.EntryLoss);
                    cdData.Add(1040, link.CDdata.ExitLoss);
                    cdData.Add(1040, link.CDdata.AvgLoss);
                    cdData.Add(1000, link.XSECTION.CulvertCode);
                    cdData.Add(1070, link.CDdata.FlapGate);
                    cdData.Add(1002, "}");

                    id.SetXData(cdData);

                    // A curve record is written only when ConduitCurve is not empty. An empty name
                    // leaves any curve record already on the entity in place.
                    if (link.CDdata.ConduitCurve != "")
                    {
                        CADDatoArrayMgd cdCurve = new CADDatoArrayMgd();
                        cdCurve.Add(1001, CURVESEW_APP);
                        cdCurve.Add(1000, link.CDdata.ConduitCurve);
                        id.SetXData(cdCurve);
                    }
                }
            }
            else if (id.GetGraphicalType() == 10032)// block 
            {
                IDatabaseMgd db = null;
                CADFactory.GetGeneralUtils().GetCurDb(out db);
                IBlockRefIDMgd brid = null;
                string hand = "";
                id.GetAsciiHandle(ref hand);
                db.GetEntityID(ref brid, hand);
                if (brid != null)
                {
                    CADDatoArrayMgd atts = new CADDatoArrayMgd();
                    atts.Add(2);
                    atts.Add(1);
                    brid.GetAttributes(atts);
                    CADDatoArrayMgd nomiAtts = atts[0].GetArray();
                    CADDatoArrayMgd attribs = atts[1].GetArray();

                    if (link.LinkTypeInt == (int)HydGlobal.LINK_TYPE.PUMP)
                    {
                        Pump pum = (Pump)link.LINK;
                        for (int i = 0; i < nomiAtts.GetCount(); i++)
                        {
                            if (nomiAtts[i].GetStringa() == "NOME")
                                attribs[i].Set(pum.Id);
                            else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                                attribs[i].Set(pum.Description);
                            else if (nomiAtts[i].GetStringa() == "STATO")// STATO
                                attribs[i].Set(pum.InitState);
                        }

                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        brid.GetXData(PUMPSEW_APP, xData);
                        // The pump record is patched at the same items GetSewerLinkData reads, so
                        // it must already exist with at least 16 items.
                        xData[5].Set(pum.CurveId);
                        xData[9].Set(link.CDdata.PumpCurveType);
                        xData[14].Set(pum.StUp);
                        xData[15].Set(pum.ShOff);

                        brid.SetXData(xData);
                    }
                    else if (link.LinkTypeInt == (int)HydGlobal.LINK_TYPE.WEIR)
                    {
                        Weir wei = (Weir)link.LINK;
                        for (int i = 0; i < nomiAtts.GetCount(); i++)
                        {
                            if (nomiAtts[i].GetStringa() == "NOME")
                                attribs[i].Set(wei.Id);
                            else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                                attribs[i].Set(wei.Description);
                        }

                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        brid.GetXData(WEIRSEW_APP, xData);
                        xData[5].Set(wei.Type);
                        xData[6].Set(wei.Height);
                        xData[7].Set(wei.SideSlope);
                        xData[8].Set(wei.OffsetIN);
                        xData[9].Set(wei.DiscCoef);
                        xData[10].Set(wei.Flap);
                        xData[11].Set(wei.EndCoef);
                        xData[12].Set(wei.Length);
                        // Records of 17 items or fewer get the four extra values appended at the
                        // end. They land on items 17 to 20, where GetSewerLinkData reads them,
                        // only when the record has exactly 17 items.
                        if (xData.GetCount() > 17)
                        {
                            xData[17].Set(wei.Surcharge);
                            xData[18].Set(wei.CoefCurve);
                            xData[19].Set(wei.RoadWidth); 
                            xData[20].Set(wei.RoadSurf);
                        }
                        else
                        {
                            xData.Add(1000, wei.Surcharge);
                            xData.Add(1000, wei.CoefCurve);
                            xData.Add(1040, wei.RoadWidth);
                            xData.Add(1000, wei.RoadSurf);
                        }
                        brid.SetXData(xData);
                    }
                    else if (link.LinkTypeInt == (int)HydGlobal.LINK_TYPE.ORIFICE)
                    {
                        Orifice ori = (Orifice)link.LINK;
                        for (int i = 0; i < nomiAtts.GetCount(); i++)
                        {
                            if (nomiAtts[i].GetStringa() == "NOME")
                                attribs[i].Set(ori.Id);
                            else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                                attribs[i].Set(ori.Description);
                        }

                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        brid.GetXData(ORIFSEW_APP, xData);
                        xData[5].Set(ori.Type);
                        xData[6].Set(ori.Shape);
                        xData[7].Set(ori.Height);
                        xData[8].Set(ori.Width);
                        xData[9].Set(ori.OffsetIN);
                        xData[10].Set(ori.DiscCoef);
                        xData[11].Set(ori.Flap);
                        // TimeToClose goes to item 16, or is appended at the end when the record
                        // has 16 items or fewer.
                        if (xData.GetCount() > 16)
                        {
                            xData[16].Set(ori.TimeToClose);
                        }
                        else
                        {
                            xData.Add(1040, ori.TimeToClose);
                        }
                        brid.SetXData(xData);
                    }
                    else if (link.LinkTypeInt == (int)HydGlobal.LINK_TYPE.OUTLET)
                    {
                        Outlet outl = (Outlet)link.LINK;
                        for (int i = 0; i < nomiAtts.GetCount(); i++)
                        {
                            if (nomiAtts[i].GetStringa() == "NOME")
                                attribs[i].Set(outl.Id);
                            else if (nomiAtts[i].GetStringa() == "DESCRIZIONE")
                                attribs[i].Set(outl.Description);
                        }

                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        brid.GetXData(OUTLSEW_APP, xData);
                        if (outl.RatingCurve.StartsWith("FUNCTIONAL"))
                        {
                            xData[5].Set(Convert.ToDouble(outl.Acoef));
                            xData[6].Set(Convert.ToDouble(outl.Bexponent));
                        }
                        xData[7].Set(outl.OffsetIN);
                        xData[8].Set(outl.Flap);
                        xData[9].Set(outl.RatingCurve);
                        if (xData.GetCount() > 14)
                        {
                            xData[14].Set(outl.Curve);
                        }
                        else
                        {
                            xData.Add(1000, outl.Curve);
                        }
                        brid.SetXData(xData);
                    }
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Rebuilds the subcatchment record of an entity of graphical type 10023 in the layout
        /// GetSewerSubcData reads, then writes one infiltration record. Horton takes precedence
        /// over GreenAmpt, which takes precedence over CurveNumber. When all three are null, any
        /// existing infiltration record is left as it was. Results are not written here.
        /// </summary>
        public static void SetSewerSubcData(IEntityIDMgd id, SwmmSubc subc)
        {
            if (subc == null) return;

            if (id == null) return;

            if (id.GetGraphicalType() != 10023) return;

            CADFactory.GetGeneralUtils().LockCurDoc(true);

            CADDatoArrayMgd xData = new CADDatoArrayMgd();
            xData.Add(1001, SUBCSEW_APP);
            xData.Add(1000, subc.SUBC.Id);
            xData.Add(1000, subc.SUBC.RGage);
            xData.Add(1000, subc.SUBC.Outlet);
            xData.Add(1040, subc.SUBC.Area);
            xData.Add(1040, subc.SUBC.Width);
            xData.Add(1040, subc.SUBC.PctImp);
            xData.Add(1040, subc.SUBC.PctSlope);
            xData.Add(1040, subc.SUBAREA.Nimp);
            xData.Add(1040, subc.SUBAREA.Nperv);
            xData.Add(1040, subc.SUBAREA.Simp);
            xData.Add(1040, subc.SUBAREA.Sperv);
            xData.Add(1040, subc.SUBAREA.PctZero);
            if (subc.SUBAREA.RouteTO == "OUTLET")
                xData.Add(1070, 1);
            else if (subc.SUBAREA.RouteTO == "IMPERVIOUS")
                xData.Add(1070, 2);
            else
                xData.Add(1070, 3);
            xData.Add(1040, subc.SUBAREA.PctRoute);

            // The main record is written before the infiltration record. The two use separate
            // application names, so each SetXData replaces only its own record.
            id.SetXData(xData);
            // INFILTRAZIONE
            if (subc.HORTON != null)
            {
                CADDatoArrayMgd infData = new CADDatoArrayMgd();
                infData.Add(1001, INFSEW_APP);
                infData.Add(1070, (int)HydGlobal.InfType.Horton);
                infData.Add(1040, subc.HORTON.MaxRate);
                infData.Add(1040, subc.HORTON.MinRate);
                infData.Add(1040, subc.HORTON.Decay);
                infData.Add(1040, subc.HORTON.DryTime);
                infData.Add(1040, subc.HORTON.MaxInfil);
                id.SetXData(infData);
            }
            else if (subc.GAMPT != null)
            {
                CADDatoArrayMgd infData = new CADDatoArrayMgd();
                infData.Add(1001, INFSEW_APP);
                infData.Add(1070, (int)HydGlobal.InfType.GreenAmpt);
                infData.Add(1040, subc.GAMPT.Suction);
                infData.Add(1040, subc.GAMPT.HydCon);
                infData.Add(1040, subc.GAMPT.InitDeficit);
                id.SetXData(infData);
            }
            else if (subc.CN != null)
            {
                CADDatoArrayMgd infData = new CADDatoArrayMgd();
                infData.Add(1001, INFSEW_APP);
                infData.Add(1070, (int)HydGlobal.InfType.CurveNumber);
                infData.Add(1040, subc.CN.CN);
                infData.Add(1040, subc.CN.HydCon);
                infData.Add(1040, subc.CN.DryTime);
                id.SetXData(infData);
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Writes the gage name to the NOME attribute and patches items 3 to 6 of GAGESEW_APP, in
        /// the reverse of GetSewerGageData's mapping. The patch is skipped when the block has no
        /// gage record.
        /// </summary>
        public static void SetSewerGageData(IEntityIDMgd id, SwmmRaingage gage)
        {
            if (gage == null) return;

            if (id == null) return;

            if (id.GetGraphicalType() != 10032) return;

            CADFactory.GetGeneralUtils().LockCurDoc(true);
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);
            if (db == null) return;
            IBlockRefIDMgd brid = null;
            db.GetEntityID(ref brid, hand);

            if (brid == null) return;

            CADDatoArrayMgd val = new CADDatoArrayMgd();
            val.Add(1, gage.GAGE.Id);
            brid.SetAttribute("NOME", val);

            CADDatoArrayMgd data = new CADDatoArrayMgd();
            brid.GetXData(GAGESEW_APP, data);
            if(data.GetCount() > 0)
            {
                data[3].Set(gage.GAGE.DataSource);
                data[4].Set(gage.GAGE.RainType);
                data[5].Set(gage.GAGE.Freq);
                data[6].Set(gage.GAGE.SnowFact);
            }
            brid.SetXData(data);
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Application name of the water-network settings points read by GetReteAcq.
        /// </summary>
        private static string SETEPA_APP = "CD-C_EPA_IMPOSTAZIONI";
        /// <summary>
        /// Returns the water network name (item 1) from a settings point and copies item 3 into
        /// settings.FormulaLoss. A record of exactly 38 items counts only when item 37 is 1, and
        /// the first such record ends the search. Records of any other length are taken as they
        /// come and can be replaced by later ones. So a flagged 38-item record wins; without one,
        /// the last other-length record enumerated is used. The name stays empty when nothing
        /// qualifies.
        /// </summary>
        public static string GetReteAcq(EpaSettings settings)
        {
            string ret = "";
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, SETEPA_APP);
            filtro.Add(8, "CD-RISERVATO");
            filtro.Add(5020, "POINT");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            int pick = CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10000);
            if (pick > 0)
            {
                foreach (CADDatoArrayMgd.CADDato dd in sel)
                {
                    IEntityIDMgd id = dd.GetEntityID();
                    CADDatoArrayMgd xData = new CADDatoArrayMgd();
                    id.GetXData(SETEPA_APP, xData);
                    if (xData.GetCount() == 38)
                    {
                        if (xData[37].GetIntero() != 1) continue;
                        ret = xData[1].GetStringa();
                        settings.FormulaLoss = xData[3].GetStringa();
                        break;

                    }
                    else
                    {
                        ret = xData[1].GetStringa();
                        settings.FormulaLoss = xData[3].GetStringa();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Application names of the water-network records: element data, pipe material, patterns,
        /// curves, node results, link results, and the record whose item 1 becomes the results'
        /// TimeStep.
        /// </summary>
        private static string EPACDIMPORT_APP = "CD-C_EPACDIMPORT";
        private static string MATEPA_APP = "CD-C_MATEPA";
        private static string EPAPAT_APP = "CD-C_EPA_PATTERN";
        private static string EPACURVE_APP = "CD-C_EPA_CURVE";

        private static string EPANODERES_APP = "CD-C_NODE_RESULT";
        private static string EPALINKRES_APP = "CD-C_LINK_RESULT";
        private static string EPAPERIOD_APP = "CD-C_PERIOD_RPT";
        /// <summary>
        /// Element kinds returned by GetEpanetElementType. NONE covers every entity that matches
        /// none of its tests.
        /// </summary>
        public enum EPANET_TYPE
        {
            NONE = 0,
            JUNC = 1,
            RESV = 2,
            TANK = 3,
            PIPE = 4,
            VALV = 5,
            PUMP = 6
        }

        /// <summary>
        /// Reads every pattern polyline (an EPAPAT_APP record on layer CD-RISERVATO) into an
        /// EpaPattern. Item 1 of the record is the name, and item 1 of each vertex array gives one
        /// multiplier. Only the first 24 vertices are used; later ones are skipped, and slots
        /// without a vertex are not touched.
        /// </summary>
        public static List<EpaPattern> GetEpaPatterns()
        {
            List<EpaPattern> patterns = new List<EpaPattern>();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, EPAPAT_APP);
            filtro.Add(8, "CD-RISERVATO");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            int pick = CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10001);
            if (pick > 0)
            {
                foreach (CADDatoArrayMgd.CADDato dd in sel)
                {
                    IPolylineIDMgd pl = dd.GetEntityID() as IPolylineIDMgd;
                    if (pl != null)
                    {
                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        pl.GetXData(EPAPAT_APP, xData);
                        EpaPattern pat = new EpaPattern();
                        pat.Nome = xData[1].GetStringa();
                        CADDatoArrayMgd vertex = new CADDatoArrayMgd();
                        vertex.Add(-3);
                        pl.GetVertexes(vertex);
                        CADDatoArrayMgd data = vertex[0].GetArray();
                        for(int i = 0; i < data.GetCount(); i++)
                        {
                            CADDatoArrayMgd vv = data[i].GetArray();
                            if(i < 24)
                                pat.Moltiplicatori[i] = vv[1].GetDouble();
                        }
                        patterns.Add(pat);
                    }
                }
            }
            return patterns;
        }
        /// <summary>
        /// Reads every curve polyline (an EPACURVE_APP record on layer CD-RISERVATO) into an
        /// EpaCurve. Item 1 is the name and item 2 the type. Each vertex adds one EpaCoord built
        /// from its items 1 and 2.
        /// </summary>
        public static List<EpaCurve> GetEpaCurves()
        {
            List<EpaCurve> curves = new List<EpaCurve>();
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(1001, EPACURVE_APP);
            filtro.Add(8, "CD-RISERVATO");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            int pick = CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10001);
            if (pick > 0)
            {
                foreach (CADDatoArrayMgd.CADDato dd in sel)
                {
                    IPolylineIDMgd pl = dd.GetEntityID() as IPolylineIDMgd;
                    if (pl != null)
                    {
                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        pl.GetXData(EPACURVE_APP, xData);
                        EpaCurve pat = new EpaCurve();
                        pat.Nome = xData[1].GetStringa();
                        pat.Tipo = xData[2].GetStringa();
                        CADDatoArrayMgd vertex = new CADDatoArrayMgd();
                        vertex.Add(-3);
                        pl.GetVertexes(vertex);
                        if (vertex.GetCount() > 0)
                        {
                            CADDatoArrayMgd data = vertex[0].GetArray();
                            for (int i = 0; i < data.GetCount(); i++)
                            {
                                CADDatoArrayMgd vv = data[i].GetArray();
                                pat.Curva.Add(new EpaCoord(vv[1].GetDouble(), vv[2].GetDouble()));
                            }
                        }
                        curves.Add(pat);
                    }
                }
            }
            return curves;
        }

        /// <summary>
        /// Classifies an entity. A block reference is classified by the exact, case-sensitive name
        /// of its block definition: Junc, Resv, Tank, Valv or Pump. An entity of graphical type
        /// 10023 is PIPE when its layer starts with PIPE in any letter case. Everything else is
        /// NONE, including a null id.
        /// </summary>
        public static EPANET_TYPE GetEpanetElementType(IEntityIDMgd id)
        {
            EPANET_TYPE ret = EPANET_TYPE.NONE;
            if (id == null) return ret;
            if (id.GetGraphicalType() == 10032) //blockRef
            {
                string hand = "";
                id.GetAsciiHandle(ref hand);
                IDatabaseMgd db = null;
                CADFactory.GetGeneralUtils().GetCurDb(out db);
                IBlockRefIDMgd brid = null;
                db.GetEntityID(ref brid, hand);
                if (brid != null)
                {
                    IBlockIDMgd bid = null;
                    brid.GetBlockID(out bid);
                    // Requesting item 2 through the block definition's GetDato returns the block
                    // name compared below.
                    CADDatoArrayMgd atts = new CADDatoArrayMgd();
                    atts.Add(2);
                    bid.GetDato(atts);
                    string nomeBlocco = atts[0].GetStringa();
                    if (nomeBlocco == "Junc")
                        ret = EPANET_TYPE.JUNC;
                    else if (nomeBlocco == "Resv")
                        ret = EPANET_TYPE.RESV;
                    else if (nomeBlocco == "Tank")
                        ret = EPANET_TYPE.TANK;
                    else if (nomeBlocco == "Valv")
                        ret = EPANET_TYPE.VALV;
                    else if (nomeBlocco == "Pump")
                        ret = EPANET_TYPE.PUMP;
                }
            }
            else if (id.GetGraphicalType() == 10023) //pl
            {
                string lay = "";
                id.GetLayer(ref lay);
                if (lay.ToUpper().StartsWith("PIPE"))
                    ret = EPANET_TYPE.PIPE;
            }
            return ret;
        }

        /// <summary>
        /// Tells whether any entity with an EPACDIMPORT_APP record on one of three layers has nome
        /// as item 1. The -4 items wrap the three layer conditions in an OR group, so an entity on
        /// any of them is selected. The name test is exact and case-sensitive.
        /// </summary>
        public static bool ExistEpanetElement(string nome, string lay1, string lay2, string lay3)
        {
            bool ret = false;
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd selFilter = new CADDatoArrayMgd();
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            selFilter.Add(1001, EPACDIMPORT_APP);
            selFilter.Add(-4, "<or");
            selFilter.Add(8, lay1);
            selFilter.Add(8, lay2);
            selFilter.Add(8, lay3);
            selFilter.Add(-4, "or>");
            eu.SSGetEntity(sel, "_X", null, null, selFilter, 10000);
            foreach (CADDatoArrayMgd.CADDato dd in sel)
            {
                IEntityIDMgd id = dd.GetEntityID();
                CADDatoArrayMgd xData = new CADDatoArrayMgd();
                id.GetXData(EPACDIMPORT_APP, xData);
                if(xData.GetCount() > 0)
                {
                    if (nome == xData[1].GetStringa())
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills an existing EpanetNode from its block. It reads the attributes for the node's
        /// runtime type (EpaJunc, EpaResv or EpaTank), values from EPACDIMPORT_APP, and results
        /// when a node result record exists. Nothing is read when the entity cannot be reopened as
        /// a block reference.
        /// </summary>
        public static void GetEpanetNode(IEntityIDMgd id, ref EpanetNode node)
        {
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);
            IBlockRefIDMgd brid = null;
            db.GetEntityID(ref brid, hand);
            if (brid != null)
            {
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                CADDatoArrayMgd epaData = new CADDatoArrayMgd();
                CADDatoArrayMgd resData = new CADDatoArrayMgd();
                CADDatoArrayMgd periodData = new CADDatoArrayMgd();

                brid.GetXData(EPACDIMPORT_APP, epaData);
                brid.GetXData(EPANODERES_APP, resData);
                brid.GetXData(EPAPERIOD_APP, periodData);
                

                CADDatoArrayMgd att = new CADDatoArrayMgd();
                // One single-item array is reused for every attribute. Each GetAttribute call
                // fills item 0, which is read before the next call replaces it.
                att.Add(1);
                if (node is EpaJunc)
                {
                    EpaJunc jun = (EpaJunc)node;
                    brid.GetAttribute("ID", att);
                    jun.Nome = att[0].GetStringa();
                    brid.GetAttribute("EL", att);
                    jun.Quota = MyConv.ToDbl(att[0].GetStringa());
                    brid.GetAttribute("BD", att);
                    jun.Demand = MyConv.ToDbl(att[0].GetStringa());
                    // Emitter is item 2 and Pattern item 3 of the import record, the layout
                    // SetEpanetNode writes for junctions. Reservoirs also read their pattern from
                    // item 3.
                    jun.Emitter = epaData[2].GetDouble();
                    jun.Pattern = epaData[3].GetStringa();
                }
                else if (node is EpaResv)
                {
                    EpaResv jun = (EpaResv)node;
                    brid.GetAttribute("ID", att);
                    jun.Nome = att[0].GetStringa();
                    brid.GetAttribute("TH", att);
                    jun.Quota = MyConv.ToDbl(att[0].GetStringa());
                    jun.Pattern = epaData[3].GetStringa();
                }
                else if (node is EpaTank)
                {
                    EpaTank jun = (EpaTank)node;
                    brid.GetAttribute("ID", att);
                    jun.Nome = att[0].GetStringa();
                    brid.GetAttribute("EL", att);
                    jun.Quota = MyConv.ToDbl(att[0].GetStringa());

                    brid.GetAttribute("D", att);
                    jun.Diameter = MyConv.ToDbl(att[0].GetStringa());

                    brid.GetAttribute("INITL", att);
                    jun.InitLevel = MyConv.ToDbl(att[0].GetStringa());
                    brid.GetAttribute("MINL", att);
                    jun.MinLevel = MyConv.ToDbl(att[0].GetStringa());
                    brid.GetAttribute("MAXL", att);
                    jun.MaxLevel = MyConv.ToDbl(att[0].GetStringa());
                    brid.GetAttribute("MINVOL", att);
                    jun.MinVol = MyConv.ToDbl(att[0].GetStringa());

                }
                // risultati
                if (resData.GetCount() > 0)
                {
                    // HasResults tells callers whether Results were filled. TimeStep is added only
                    // when the period record is present.
                    node.HasResults = true; 
                    node.Results.Demand = resData[1].GetDouble();
                    node.Results.Head = resData[2].GetDouble();
                    node.Results.Pressure = resData[3].GetDouble();
                    node.Results.Quality = resData[4].GetStringa();
                    if (periodData.GetCount() > 0)
                        node.Results.TimeStep = periodData[1].GetStringa();
                }
                else node.HasResults = false;
            }
        }
        /// <summary>
        /// Writes an EpanetNode back to its block: attributes as current-culture text, plus a
        /// rebuilt EPACDIMPORT_APP record. Junctions store name, emitter and pattern. Reservoirs
        /// store name, a 0.0 real and pattern, so the pattern stays at item 3 where GetEpanetNode
        /// reads it. Tanks store only the name. With the QUOTA tag, the block's insertion z is also
        /// set to Quota.
        /// </summary>
        public static void SetEpanetNode(IEntityIDMgd id, EpanetNode node, EpanetNode.PROPERTY_TAG propTag)
        {
            if (node == null) return;
            if (id == null) return;

            if (id.GetGraphicalType() != 10032) return;
            string hand = "";
            id.GetAsciiHandle(ref hand);
            IDatabaseMgd db = null;
            CADFactory.GetGeneralUtils().GetCurDb(out db);
            IBlockRefIDMgd brid = null;
            db.GetEntityID(ref brid, hand);

            if (brid == null) return;
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            int c = 1;
            // Attributi EPANET
            if (node is EpaJunc)
            {
                EpaJunc jun = (EpaJunc)node;
                brid.SetAttribute("ID", new CADDatoArrayMgd(c, jun.Nome));
                brid.SetAttribute("EL", new CADDatoArrayMgd(c, jun.Quota.ToString()));
                brid.SetAttribute("BD", new CADDatoArrayMgd(c, jun.Demand.ToString()));

               
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, EPACDIMPORT_APP);
                data.Add(1000, jun.Nome);
                data.Add(1040, jun.Emitter);
                data.Add(1000, jun.Pattern);
                brid.SetXData(data);
                if (propTag == EpanetNode.PROPERTY_TAG.QUOTA)
                {
                    CADDatoArrayMgd dData = new CADDatoArrayMgd();
                    dData.Add(10);
                    // Item 10 is requested through GetDato to get the point whose z is set to
                    // Quota before it is written back.
                    brid.GetDato(dData);

                    dData[0].GetPunto().z = jun.Quota;
                    brid.SetDato(dData);
                }
            }
            else if (node is EpaResv)
            {
                EpaResv jun = (EpaResv)node;
                brid.SetAttribute("ID", new CADDatoArrayMgd(c, jun.Nome));                
                brid.SetAttribute("TH", new CADDatoArrayMgd(c, jun.Quota.ToString()));
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, EPACDIMPORT_APP);
                data.Add(1000, jun.Nome);
                data.Add(1040, 0.0);
                // The pattern is written with group code 1000, as in the junction record.
                data.Add(1000, jun.Pattern);
                brid.SetXData(data);
                if (propTag == EpanetNode.PROPERTY_TAG.QUOTA)
                {
                    CADDatoArrayMgd dData = new CADDatoArrayMgd();
                    dData.Add(10);
                    brid.GetDato(dData);
                    dData[0].GetPunto().z = jun.Quota;
                    brid.SetDato(dData);
                }
            }
            else if (node is EpaTank)
            {
                EpaTank jun = (EpaTank)node;
                brid.SetAttribute("ID", new CADDatoArrayMgd(c, jun.Nome));
                brid.SetAttribute("EL", new CADDatoArrayMgd(c, jun.Quota.ToString()));
                brid.SetAttribute("D", new CADDatoArrayMgd(c, jun.Diameter.ToString()));
                
                brid.SetAttribute("INITL", new CADDatoArrayMgd(c, jun.InitLevel.ToString()));
                brid.SetAttribute("MINL", new CADDatoArrayMgd(c, jun.MinLevel.ToString()));
                brid.SetAttribute("MAXL", new CADDatoArrayMgd(c, jun.MaxLevel.ToString()));
                brid.SetAttribute("MINVOL", new CADDatoArrayMgd(c, jun.MinVol.ToString()));

                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, EPACDIMPORT_APP);
                data.Add(1000, jun.Nome);
                brid.SetXData(data);
                if (propTag == EpanetNode.PROPERTY_TAG.QUOTA)
                {
                    CADDatoArrayMgd dData = new CADDatoArrayMgd();
                    dData.Add(10);
                    brid.GetDato(dData);
                    dData[0].GetPunto().z = jun.Quota;
                    brid.SetDato(dData);
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Fills an existing EpanetLink from the entity's EPACDIMPORT_APP record according to its
        /// runtime type, then adds results. Pipes also take Materiale from MATEPA_APP when that
        /// record exists. Pumps take their status from the ST attribute of the block reference.
        /// </summary>
        public static void GetEpanetLink(IEntityIDMgd id, ref EpanetLink link)
        {
            CADDatoArrayMgd data = new CADDatoArrayMgd();
            CADDatoArrayMgd result = new CADDatoArrayMgd();
            CADDatoArrayMgd periodData = new CADDatoArrayMgd();
            id.GetXData(EPACDIMPORT_APP, data);
            id.GetXData(EPALINKRES_APP, result);
            id.GetXData(EPAPERIOD_APP, periodData);
            if (link is EpaPipe)
            {
                EpaPipe pipe = (EpaPipe)link;
                pipe.Nome = data[1].GetStringa();
                pipe.Lung = data[2].GetDouble();
                pipe.Diam = data[3].GetDouble();
                pipe.Scab = data[4].GetDouble();
                pipe.PerdConc = data[5].GetDouble();
                pipe.Stato = data[6].GetStringa();
                pipe.NodoIN = data[7].GetStringa();
                pipe.NodoOUT = data[8].GetStringa();
                CADDatoArrayMgd attMat = new CADDatoArrayMgd();
                id.GetXData(MATEPA_APP, attMat);
                if (attMat.GetCount() > 0)
                    pipe.Materiale = attMat[1].GetStringa();

            }
            else if (link is EpaValv)
            {
                EpaValv val = (EpaValv)link;
                val.Nome = data[1].GetStringa();
                val.Diam = data[2].GetDouble();
                val.Tipo = data[3].GetStringa();
                val.Stato = data[4].GetStringa();
                // Setting may be stored as a real or as text. SetEpanetLink writes it as text
                // (code 1000), so records rewritten there take the string branch.
                if (data[5].Tipo == 1040)
                    val.Setting = data[5].GetDouble().ToString();
                else
                    val.Setting = data[5].GetStringa();
                val.PerdConc = data[6].GetDouble();
                val.NodoIN = data[7].GetStringa();
                val.NodoOUT = data[8].GetStringa();
            }
            else if (link is EpaPump)
            {
                EpaPump pump = (EpaPump)link;
                string hand = "";
                id.GetAsciiHandle(ref hand);
                IDatabaseMgd db = null;
                CADFactory.GetGeneralUtils().GetCurDb(out db);
                IBlockRefIDMgd brid = null;
                db.GetEntityID(ref brid, hand);
                if (brid != null)
                {
                    CADDatoArrayMgd xData = new CADDatoArrayMgd(1);
                    brid.GetAttribute("ST", xData);
                    pump.Stato = xData[0].GetStringa();
                }
                pump.Nome = data[1].GetStringa();
                pump.NodoIN = data[2].GetStringa();
                pump.NodoOUT = data[3].GetStringa();
                pump.Curva = data[4].GetStringa();
                pump.Power = data[5].GetDouble();
                pump.Speed = data[6].GetDouble();

                // Items 7 to 10 are read only when item 7 exists and is not of code 1010.
                // SetEpanetLink always writes string, real and string items there for pumps, so
                // rewritten pumps take this branch.
                if (data.GetCount() > 7 && data[7].Tipo != 1010)
                {
                    pump.PatternVel = data[7].GetStringa();
                    pump.Eff_Curva = data[8].GetStringa();
                    pump.Price = data[9].GetDouble();
                    pump.PatternPrice = data[10].GetStringa();
                }
            }
            if (result.GetCount() > 0)
            {
                link.HasResults = true;
                link.Results.Flow = result[1].GetDouble();
                link.Results.Velocity = result[2].GetDouble();
                link.Results.Headloss = result[3].GetDouble();
                link.Results.Status = result[4].GetStringa();
                if(periodData.GetCount() > 0)
                    link.Results.TimeStep = periodData[1].GetStringa();
            }
            else link.HasResults = false;
        }

        /// <summary>
        /// Rebuilds the EPACDIMPORT_APP record of a pipe, valve or pump. Pipes write their material
        /// record and data record on the entity itself. Valves and pumps are reopened as block
        /// references and get their record and attributes. Then the first polyline with an import
        /// record on layer VALV- or PUMP- plus nomeRete whose item 1 equals oldName is renamed.
        /// </summary>
        public static void SetEpanetLink(IEntityIDMgd id, EpanetLink link, EpanetLink.PROPERTY_TAG propTag, string oldName, string nomeRete)
        {
            if (link == null) return;
            if (id == null) return;
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            if (link is EpaPipe)
            {
                EpaPipe pipe = (EpaPipe)link;
                // The field order must match GetEpanetLink: Nome, Lung and Diam in items 1 to 3,
                // Scab, PerdConc and Stato in items 4 to 6, and the end-node names in items 7 and
                // 8.
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, EPACDIMPORT_APP);
                data.Add(1000, pipe.Nome);
                data.Add(1040, pipe.Lung);
                data.Add(1040, pipe.Diam);
                data.Add(1040, pipe.Scab);
                data.Add(1040, pipe.PerdConc);
                data.Add(1000, pipe.Stato);
                data.Add(1000, pipe.NodoIN);
                data.Add(1000, pipe.NodoOUT);

                // materiale epanet
                CADDatoArrayMgd matData = new CADDatoArrayMgd();
                matData.Add(1001, MATEPA_APP);
                matData.Add(1000, pipe.Materiale);
                id.SetXData(matData);

                id.SetXData(data);
            }
            else if (link is EpaValv)
            {
                EpaValv val = (EpaValv)link;
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, EPACDIMPORT_APP);
                data.Add(1000, val.Nome);
                data.Add(1040, val.Diam);
                data.Add(1000, val.Tipo);
                data.Add(1000, val.Stato);
                data.Add(1000, val.Setting);
                data.Add(1040, val.PerdConc);
                data.Add(1000, val.NodoIN);
                data.Add(1000, val.NodoOUT);

                string hand = "";
                id.GetAsciiHandle(ref hand);
                IDatabaseMgd db = null;
                CADFactory.GetGeneralUtils().GetCurDb(out db);
                IBlockRefIDMgd brid = null;
                db.GetEntityID(ref brid, hand);

                if (brid != null)
                {
                    brid.SetXData(data);
                    brid.SetAttribute("ID", new CADDatoArrayMgd(1, val.Nome));
                    brid.SetAttribute("D", new CADDatoArrayMgd(1, val.Diam.ToString()));
                    brid.SetAttribute("TYPE", new CADDatoArrayMgd(1, val.Tipo));
                    brid.SetAttribute("SET", new CADDatoArrayMgd(1, val.Setting));
                    brid.SetAttribute("MLOSS", new CADDatoArrayMgd(1, val.PerdConc));
                    // codice
                    string layName = "VALV-" + nomeRete;

                    CADDatoArrayMgd filtro = new CADDatoArrayMgd();
                    filtro.Add(1001, EPACDIMPORT_APP);
                    filtro.Add(5020, "POLYLINE");
                    filtro.Add(8, layName);

                    CADDatoArrayMgd sel = new CADDatoArrayMgd();
                    CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10000);
                    foreach (CADDatoArrayMgd.CADDato dd in sel)
                    {
                        IEntityIDMgd id2 = dd.GetEntityID();
                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        id2.GetXData(EPACDIMPORT_APP, xData);
                        if (xData[1].GetStringa() == oldName)
                        {
                            xData[1].Set(val.Nome);
                            id2.SetXData(xData);
                            break;
                        }
                    }
                }
            }
            else if (link is EpaPump)
            {
                EpaPump pump = (EpaPump)link;
                CADDatoArrayMgd data = new CADDatoArrayMgd();
                data.Add(1001, EPACDIMPORT_APP);
                data.Add(1000, pump.Nome);
                data.Add(1000, pump.NodoIN);
                data.Add(1000, pump.NodoOUT);
                data.Add(1000, pump.Curva);
                data.Add(1040, pump.Power);
                data.Add(1040, pump.Speed);

                data.Add(1000, pump.PatternVel);
                data.Add(1000, pump.Eff_Curva);
                data.Add(1040, pump.Price);
                data.Add(1000, pump.PatternPrice);

                string hand = "";
                id.GetAsciiHandle(ref hand);
                IDatabaseMgd db = null;
                CADFactory.GetGeneralUtils().GetCurDb(out db);
                IBlockRefIDMgd brid = null;
                db.GetEntityID(ref brid, hand);

                if (brid != null)
                {
                    brid.SetXData(data);
                    brid.SetAttribute("ID", new CADDatoArrayMgd(1, pump.Nome));
                    brid.SetAttribute("ST", new CADDatoArrayMgd(1, pump.Stato));
                    // codice
                    string layName = "PUMP-" + nomeRete;
                    CADDatoArrayMgd filtro = new CADDatoArrayMgd();
                    filtro.Add(1001, EPACDIMPORT_APP);
                    filtro.Add(5020, "POLYLINE");
                    filtro.Add(8, layName);

                    CADDatoArrayMgd sel = new CADDatoArrayMgd();
                    CADFactory.GetEntityUtils().SSGetEntity(sel, "_X", null, null, filtro, 10000);
                    foreach (CADDatoArrayMgd.CADDato dd in sel)
                    {
                        IEntityIDMgd id2 = dd.GetEntityID();
                        CADDatoArrayMgd xData = new CADDatoArrayMgd();
                        id2.GetXData(EPACDIMPORT_APP, xData);
                        if (xData[1].GetStringa() == oldName)
                        {
                            xData[1].Set(pump.Nome);
                            id2.SetXData(xData);
                            break;
                        }
                    }
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }
    }
}
