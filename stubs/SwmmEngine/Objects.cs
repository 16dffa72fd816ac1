// Stands in for the suite's SWMM engine wrapper (SwmmEngine): a network element with its rows for the palette's property grid.
using System;
using System.Collections.Generic;
using System.Linq;
using PropertyGridEx;

namespace SwmmEngine
{
    static class Rows
    {
        /// <summary>Adds a row bound to the object's member, with its tag and choices; returns it.</summary>
        public static CustomProperty Add(CustomPropertyCollection item, object target, string text, string member, string category, object tag = null, IEnumerable<string> choices = null, bool readOnly = false)
        {
            item.Add(text, ref target, member, readOnly, category, "", true);
            CustomProperty p = item[item.Count - 1];
            p.Tag = tag;
            if (choices != null) p.Choices = new CustomChoices(choices.ToArray(), false);
            return p;
        }

        public static void Results(CustomPropertyCollection item, object result, string id, params string[] members)
        {
            if (string.IsNullOrEmpty(id)) return;
            foreach (string m in members) Add(item, result, m, m, "Risultati", null, null, true);
        }
    }

    /// <summary>A node: a junction, outfall, storage or divider (NODE), with the suite's own data.</summary>
    public class SwmmNode
    {
        public enum PROPERTY_TAGS { NONE, NAME, LAYER, QUOTA, CODICE, IMPOSTAZIONI, ADD_SETTING, RATING_CURVE, POLLUTS, BASE_FLOW, INFLOW_FLOW }

        public NODE NODE { get; set; } = new Junction();
        public CDNodeData CDdata { get; set; } = new CDNodeData();
        public string Name { get => NODE.Id; set => NODE.Id = value; }
        public double Elev { get => NODE.InvElev; set => NODE.InvElev = value; }
        public double MaxDepth { get => NODE.MaxDepth; set => NODE.MaxDepth = value; }
        public int NodeTypeInt { get; private set; }
        public void SetNodeType(int type) { NodeTypeInt = type; }

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<string> materials, List<TimeSerie> ts, List<Curve> curves)
        {
            const string cat = "Nodo";
            Rows.Add(item, NODE, "Nome", "Id", cat, PROPERTY_TAGS.NAME);
            Rows.Add(item, NODE, "Codice", "Tag", cat, PROPERTY_TAGS.CODICE);
            Rows.Add(item, NODE, "Descrizione", "Description", cat, PROPERTY_TAGS.CODICE);
            Rows.Add(item, NODE, "Quota fondo " + udm.Len, "InvElev", cat, PROPERTY_TAGS.QUOTA);
            if (!(NODE is Outfall)) Rows.Add(item, NODE, "Profondità " + udm.Len, "MaxDepth", cat, PROPERTY_TAGS.QUOTA);
            List<string> series = new[] { "" }.Concat(ts.Select(t => t.Id)).ToList();
            switch (NODE)
            {
                case Junction j:
                    Rows.Add(item, j, "Tirante iniziale " + udm.Len, "InitDepth", cat, PROPERTY_TAGS.IMPOSTAZIONI);
                    Rows.Add(item, j, "Area di allagamento " + udm.Area, "PondArea", cat, PROPERTY_TAGS.IMPOSTAZIONI);
                    Rows.Add(item, j, "Sovraccarico " + udm.Len, "SurDepth", cat, PROPERTY_TAGS.IMPOSTAZIONI);
                    Rows.Add(item, CDdata, "Materiale", "NodeMaterial", cat, PROPERTY_TAGS.ADD_SETTING, new[] { "" }.Concat(materials));
                    break;
                case Outfall o:
                    Rows.Add(item, o, "Tipo", "Type", cat, PROPERTY_TAGS.IMPOSTAZIONI, new[] { "FREE", "NORMAL", "FIXED", "TIDAL", "TIMESERIES" });
                    Rows.Add(item, o, "Serie temporale", "TimeSerie", cat, PROPERTY_TAGS.POLLUTS, series);
                    Rows.Add(item, o, "Curva di marea", "TidalCurve", cat, PROPERTY_TAGS.RATING_CURVE, new[] { "" }.Concat(curves.Where(c => c.Type == "Tidal").Select(c => c.Id)));
                    break;
                case Storage s:
                    Rows.Add(item, s, "Tirante iniziale " + udm.Len, "InitDepth", cat, PROPERTY_TAGS.IMPOSTAZIONI);
                    Rows.Add(item, s, "Curva di invaso", "CurveId", cat, PROPERTY_TAGS.RATING_CURVE, new[] { "" }.Concat(curves.Where(c => c.Type == "Storage").Select(c => c.Id)));
                    break;
                case Divider d:
                    Rows.Add(item, d, "Ramo deviato", "DivLink", cat, PROPERTY_TAGS.IMPOSTAZIONI);
                    Rows.Add(item, d, "Portata di soglia " + udm.Flow, "CutOff", cat, PROPERTY_TAGS.IMPOSTAZIONI);
                    break;
            }
            Rows.Add(item, CDdata, "Portata di base " + udm.Flow, "InflowBase", "Afflussi", PROPERTY_TAGS.IMPOSTAZIONI);
            Rows.Add(item, CDdata, "Idrogramma", "InflowTS", "Afflussi", PROPERTY_TAGS.INFLOW_FLOW, series);
            Rows.Results(item, NODE.Result, NODE.Result.Id, "MaxDepth", "MaxHead", "MaxTotalInflow", "TotFloodVolume");
        }
    }

    /// <summary>A link: a conduit, pump, weir, orifice or outlet (LINK), with its cross-section and the suite's own data.</summary>
    public class SwmmLink
    {
        public enum PROPERTY_TAGS
        {
            NONE, SEZTYPE, PUMPTCURVE, EFFICURVE, SUBTRIB_FLOW, OFF_IN, OFF_OUT, LUN, SLOPE, ROUGHNESS, SHAPE,
            GEOM1, GEOM2, GEOM3, GEOM4, CURVEGEOM, SEZ_CATEGORY, SEZ_NAME, OUTLET_DIR, FLAP_GATE, BARRELS
        }

        public LINK LINK { get; set; } = new Conduit();
        public Xsection XSECTION { get; set; } = new Xsection();
        public CDLinkData CDdata { get; set; } = new CDLinkData();
        public string Name { get => LINK.Id; set => LINK.Id = value; }
        public string NodeIN { get => LINK.NodeIN; set => LINK.NodeIN = value; }
        public string NodeOUT { get => LINK.NodeOUT; set => LINK.NodeOUT = value; }
        public double OffsetIN { get => LINK.OffsetIN; set => LINK.OffsetIN = value; }
        public double OffsetOUT { get => LINK.OffsetOUT; set => LINK.OffsetOUT = value; }
        public double Slope { get; set; }
        public int LinkTypeInt { get; private set; }
        public void SetLinkType(int type) { LinkTypeInt = type; }

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<string> materials, List<TimeSerie> ts, List<Curve> curves,
            Dictionary<string, List<string>> sections, Func<int, int> buttonCallback)
        {
            const string cat = "Ramo";
            Rows.Add(item, LINK, "Nome", "Id", cat);
            Rows.Add(item, LINK, "Nodo iniziale", "NodeIN", cat, null, null, true);
            Rows.Add(item, LINK, "Nodo finale", "NodeOUT", cat, null, null, true);
            switch (LINK)
            {
                case Conduit c:
                    Rows.Add(item, c, "Lunghezza " + udm.Len, "Length", cat, PROPERTY_TAGS.LUN);
                    Rows.Add(item, c, "Offset iniziale " + udm.Len, "OffsetIN", cat, PROPERTY_TAGS.OFF_IN);
                    Rows.Add(item, c, "Offset finale " + udm.Len, "OffsetOUT", cat, PROPERTY_TAGS.OFF_OUT);
                    Rows.Add(item, this, "Pendenza", "Slope", cat, PROPERTY_TAGS.SLOPE);
                    Rows.Add(item, CDdata, "Materiale", "Material", cat, PROPERTY_TAGS.ROUGHNESS, new[] { "" }.Concat(materials));
                    Rows.Add(item, c, "Manning", "Manning", cat);
                    const string sez = "Sezione";
                    Rows.Add(item, CDdata, "Categoria", "SezCategory", sez, PROPERTY_TAGS.SEZ_CATEGORY, sections.Keys);
                    CustomProperty name = Rows.Add(item, CDdata, "Sezione", "SezName", sez, PROPERTY_TAGS.SEZ_NAME,
                        sections.TryGetValue(CDdata.SezCategory, out List<string> names) ? names : new List<string>());
                    name.Visible = CDdata.SezCategory != "" && sections.ContainsKey(CDdata.SezCategory);
                    Rows.Add(item, XSECTION, "Forma", "Shape", sez, PROPERTY_TAGS.SHAPE, new[] { "CIRCOLARE", "RETTANGOLARE", "TRAPEZIA", "CUSTOM", "IRREGULAR" });
                    CustomProperty[] geom =
                    {
                        Rows.Add(item, XSECTION, "Altezza " + udm.Len, "Geom1", sez, PROPERTY_TAGS.GEOM1),
                        Rows.Add(item, XSECTION, "Larghezza " + udm.Len, "Geom2", sez, PROPERTY_TAGS.GEOM2),
                        Rows.Add(item, XSECTION, "Pendenza sponda sx", "Geom3", sez, PROPERTY_TAGS.GEOM3),
                        Rows.Add(item, XSECTION, "Pendenza sponda dx", "Geom4", sez, PROPERTY_TAGS.GEOM4),
                        Rows.Add(item, CDdata, "Curva sezione", "ConduitCurve", sez, PROPERTY_TAGS.CURVEGEOM),
                    };
                    // Rows shown for the shape, as the palette sets them when the shape changes.
                    geom[1].Visible = XSECTION.Shape != "CIRCOLARE" && XSECTION.Shape != "IRREGULAR";
                    geom[2].Visible = geom[3].Visible = XSECTION.Shape == "TRAPEZIA";
                    geom[4].Visible = XSECTION.Shape == "CUSTOM" || XSECTION.Shape == "IRREGULAR";
                    Rows.Add(item, XSECTION, "Canne", "Barrels", sez, PROPERTY_TAGS.BARRELS);
                    break;
                case Pump p:
                    Rows.Add(item, p, "Curva della pompa", "CurveId", cat, PROPERTY_TAGS.PUMPTCURVE, new[] { "" }.Concat(curves.Where(x => x.Type.StartsWith("Pump")).Select(x => x.Id)));
                    Rows.Add(item, p, "Stato iniziale", "InitState", cat, null, new[] { "ON", "OFF" });
                    Rows.Add(item, p, "Livello di avvio " + udm.Len, "StUp", cat);
                    Rows.Add(item, p, "Livello di arresto " + udm.Len, "ShOff", cat);
                    break;
                case Weir w:
                    Rows.Add(item, w, "Tipo", "Type", cat, null, new[] { "TRANSVERSE", "SIDEFLOW", "V-NOTCH", "TRAPEZOIDAL", "ROADWAY" });
                    Rows.Add(item, w, "Altezza " + udm.Len, "Height", cat);
                    Rows.Add(item, w, "Offset " + udm.Len, "OffsetIN", cat);
                    Rows.Add(item, w, "Coefficiente di efflusso", "DiscCoef", cat);
                    Rows.Add(item, w, "Clapet", "Flap", cat, PROPERTY_TAGS.FLAP_GATE, new[] { "YES", "NO" });
                    break;
                case Orifice o:
                    Rows.Add(item, o, "Tipo", "Type", cat, null, new[] { "SIDE", "BOTTOM" });
                    Rows.Add(item, o, "Forma", "Shape", cat, null, new[] { "CIRCULAR", "RECT_CLOSED" });
                    Rows.Add(item, o, "Altezza " + udm.Len, "Height", cat);
                    Rows.Add(item, o, "Larghezza " + udm.Len, "Width", cat);
                    Rows.Add(item, o, "Coefficiente di efflusso", "DiscCoef", cat);
                    Rows.Add(item, o, "Clapet", "Flap", cat, PROPERTY_TAGS.FLAP_GATE, new[] { "YES", "NO" });
                    break;
                case Outlet u:
                    Rows.Add(item, u, "Curva di efflusso", "RatingCurve", cat, PROPERTY_TAGS.OUTLET_DIR);
                    Rows.Add(item, u, "Coefficiente", "Acoef", cat);
                    Rows.Add(item, u, "Esponente", "Bexponent", cat);
                    Rows.Add(item, u, "Clapet", "Flap", cat, PROPERTY_TAGS.FLAP_GATE, new[] { "YES", "NO" });
                    break;
            }
            Rows.Results(item, LINK.Result, LINK.Result.Id, "MaxFlow", "MaxVel", "MaxFullFlow", "MaxFullDepth");
        }
    }

    /// <summary>A subcatchment with its sub-areas and infiltration (Horton, Green-Ampt or curve number by InfilMethod).</summary>
    public class SwmmSubc
    {
        public SUBC SUBC { get; set; } = new SUBC();
        public SUBAREA SUBAREA { get; set; } = new SUBAREA();
        public Horton HORTON { get; set; } = new Horton();
        public GreenAmpt GAMPT { get; set; } = new GreenAmpt();
        public CurveNumber CN { get; set; } = new CurveNumber();
        public string InfilMethod { get; set; } = "HORTON";
        public string Name { get => SUBC.Id; set => SUBC.Id = value; }

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<string> raingages)
        {
            const string cat = "Sottobacino";
            Rows.Add(item, SUBC, "Nome", "Id", cat);
            Rows.Add(item, SUBC, "Pluviometro", "RGage", cat, null, raingages);
            Rows.Add(item, SUBC, "Recapito", "Outlet", cat);
            Rows.Add(item, SUBC, "Area " + udm.Area2, "Area", cat);
            Rows.Add(item, SUBC, "Larghezza " + udm.Len, "Width", cat);
            Rows.Add(item, SUBC, "% impermeabile", "PctImp", cat);
            Rows.Add(item, SUBC, "% pendenza", "PctSlope", cat);
            Rows.Add(item, SUBAREA, "N imp", "Nimp", cat);
            Rows.Add(item, SUBAREA, "N perv", "Nperv", cat);
            Rows.Add(item, this, "Infiltrazione", "InfilMethod", "Infiltrazione", null, new[] { "HORTON", "GREEN_AMPT", "CURVE_NUMBER" });
            if (InfilMethod == "GREEN_AMPT")
            {
                Rows.Add(item, GAMPT, "Suzione", "Suction", "Infiltrazione");
                Rows.Add(item, GAMPT, "Conducibilità", "HydCon", "Infiltrazione");
                Rows.Add(item, GAMPT, "Deficit iniziale", "InitDeficit", "Infiltrazione");
            }
            else if (InfilMethod == "CURVE_NUMBER")
            {
                Rows.Add(item, CN, "CN", "CN", "Infiltrazione");
                Rows.Add(item, CN, "Tempo di asciugatura", "DryTime", "Infiltrazione");
            }
            else
            {
                Rows.Add(item, HORTON, "Capacità massima " + udm.Rain, "MaxRate", "Infiltrazione");
                Rows.Add(item, HORTON, "Capacità minima " + udm.Rain, "MinRate", "Infiltrazione");
                Rows.Add(item, HORTON, "Decadimento", "Decay", "Infiltrazione");
            }
            Rows.Results(item, SUBC.Result, SUBC.Result.Id, "TotalPrec", "TotalInfil", "TotalRunoff", "PeakRunoff", "RunoffCoef");
        }
    }

    /// <summary>A rain gauge.</summary>
    public class SwmmRaingage
    {
        public enum PROPERTY_TAGS { NONE, DATASOURCE, INTERVAL }

        public GAGE GAGE { get; set; } = new GAGE();

        public void GetCDPropertyCollection(CustomPropertyCollection item, UdmStrings udm, List<TimeSerie> ts)
        {
            const string cat = "Pluviometro";
            Rows.Add(item, GAGE, "Nome", "Id", cat);
            Rows.Add(item, GAGE, "Tipo di pioggia", "RainType", cat, null, new[] { "INTENSITY", "VOLUME", "CUMULATIVE" });
            Rows.Add(item, GAGE, "Intervallo", "Freq", cat, PROPERTY_TAGS.INTERVAL);
            Rows.Add(item, GAGE, "Serie temporale", "DataSource", cat, PROPERTY_TAGS.DATASOURCE, ts.Select(t => t.Id));
            Rows.Add(item, GAGE, "Fattore neve", "SnowFact", cat);
        }
    }
}
