// Stands in for the suite's SWMM engine wrapper (SwmmEngine): the network objects (nodes, links, subcatchments, rain gauges, series, curves) as its callers fill and read them.
using System.Collections.Generic;

namespace SwmmEngine
{
    public enum swmm_Object { NODE, LINK, SUBC, RESET }

    public static class HydGlobal
    {
        public enum CD_TYPE { COND = 802, PUMP = 803, WEIR = 804, SUBC = 805, ORIFICE = 808, OUTLET = 809 }
        public enum NODE_TYPE { JUNCTION = 0, OUTFALL = 1, STORAGE = 2, DIVIDER = 3 }
        public enum LINK_TYPE { CONDUIT = 0, PUMP = 1, WEIR = 2, ORIFICE = 3, OUTLET = 4 }
        public enum InfType { Horton, GreenAmpt, CurveNumber }
    }

    /// <summary>Units shown beside the values (length, flow, volume, area, large area, depth, velocity, rain intensity).</summary>
    public class UdmStrings
    {
        public UdmStrings(string len, string flow, string vol, string area, string area2, string depth, string vel, string rain)
        {
            Len = len; Flow = flow; Vol = vol; Area = area; Area2 = area2; Depth = depth; Vel = vel; Rain = rain;
        }
        public string Len, Flow, Vol, Area, Area2, Depth, Vel, Rain;
    }

    public class TimeSerieValue
    {
        public string Data { get; set; } = "";
        public string Time { get; set; } = "";
        public double Value { get; set; }
    }

    public class TimeSerie
    {
        public string Id { get; set; } = "";
        public List<TimeSerieValue> Values { get; set; } = new List<TimeSerieValue>();
    }

    public class Coord
    {
        public Coord(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Curve
    {
        public string Id { get; set; } = "";
        public string Type { get; set; } = "";
        public List<Coord> Coords { get; set; } = new List<Coord>();
    }

    public class CurveTransects
    {
        public string Id { get; set; } = "";
        public double nLeft, nChannel, nRight, sLeft, sRight;
        public List<Coord> Coords { get; set; } = new List<Coord>();
    }

    public class SwmmTimeSerie { public SwmmTimeSerie(TimeSerie serie) { Serie = serie; } public TimeSerie Serie { get; } }
    public class SwmmCurve { public SwmmCurve(Curve curve) { Curve = curve; } public Curve Curve { get; } }
    public class SwmmTransect { public SwmmTransect(CurveTransects transect) { Transect = transect; } public CurveTransects Transect { get; } }

    // ---- nodes ----

    public class NodeResult
    {
        public string Id { get; set; } = "";
        public double MaxTotalInflow { get; set; }
        public double MaxLateralInflow { get; set; }
        public double MaxDepth { get; set; }
        public double MaxHead { get; set; }
        public double LateralVolume { get; set; }
        public double TotalVolume { get; set; }
        public double HeightAboveCrown { get; set; }
        public double DepthBelowRim { get; set; }
        public double TotFloodVolume { get; set; }
        public double MaxFloodRate { get; set; }
        public double StorageMaxVolume { get; set; }
        public double StorageMaxPcntFull { get; set; }
        public double StorageMaxOutflow { get; set; }
        public double AverageDepth { get; set; }
        public double HoursSurcharged { get; set; }
        public double HoursFlooded { get; set; }
    }

    public class NODE
    {
        public string Id { get; set; } = "";
        public string Tag { get; set; } = "";
        public string Description { get; set; } = "";
        public double InvElev { get; set; }
        public double MaxDepth { get; set; }
        public NodeResult Result { get; set; } = new NodeResult();
    }

    public class Junction : NODE
    {
        public double InitDepth { get; set; }
        public double PondArea { get; set; }
        public double SurDepth { get; set; }
    }

    public class Outfall : NODE
    {
        public string Type { get; set; } = "FREE";
        public string TimeSerie { get; set; } = "";
        public string TidalCurve { get; set; } = "";
        public string Gate { get; set; } = "NO";
        public string FixedStage { get; set; } = "0";
    }

    public class Storage : NODE
    {
        public double InitDepth { get; set; }
        public double PondArea { get; set; }
        public double Acoef { get; set; }
        public double Bcoef { get; set; }
        public double Ccoef { get; set; }
        public string CurveId { get; set; } = "";
    }

    public class Divider : NODE
    {
        public double InitDepth { get; set; }
        public double PondArea { get; set; }
        public double SurDepth { get; set; }
        public double CutOff { get; set; }
        public double WminFlow { get; set; }
        public double Wheight { get; set; }
        public double Wcoeff { get; set; }
        public string DivLink { get; set; } = "";
        public string Type { get; set; } = "";
    }

    public class CDNodeData
    {
        public double InflowBase { get; set; }
        public double InflowScaleFactor { get; set; }
        public double InflowDryW { get; set; }
        public double NodeDimX { get; set; }
        public double NodeDimY { get; set; }
        public double NodeRotation { get; set; }
        public double NodeLatSp { get; set; }
        public double NodeBaseSp { get; set; }
        public string InflowTS { get; set; } = "";
        public string NodeMaterial { get; set; } = "";
    }

    // ---- links ----

    public class LinkResult
    {
        public string Id { get; set; } = "";
        public double MaxFlow { get; set; }
        public double MaxVel { get; set; }
        public double MaxFullFlow { get; set; }
        public double MaxFullDepth { get; set; }
    }

    public class LINK
    {
        public string Id { get; set; } = "";
        public string NodeIN { get; set; } = "";
        public string NodeOUT { get; set; } = "";
        public string Description { get; set; } = "";
        public double Length { get; set; }
        public double OffsetIN { get; set; }
        public double OffsetOUT { get; set; }
        public LinkResult Result { get; set; } = new LinkResult();
    }

    public class Conduit : LINK
    {
        public double Manning { get; set; }
        public double InitFlow { get; set; }
    }

    public class Pump : LINK
    {
        public string CurveId { get; set; } = "";
        public string InitState { get; set; } = "";
        public double StUp { get; set; }
        public double ShOff { get; set; }
    }

    public class Weir : LINK
    {
        public string Type { get; set; } = "";
        public string Flap { get; set; } = "";
        public string Surcharge { get; set; } = "";
        public string CoefCurve { get; set; } = "";
        public string RoadSurf { get; set; } = "";
        public double Height { get; set; }
        public double SideSlope { get; set; }
        public double DiscCoef { get; set; }
        public double EndCoef { get; set; }
        public double RoadWidth { get; set; }
    }

    public class Orifice : LINK
    {
        public string Type { get; set; } = "";
        public string Shape { get; set; } = "";
        public string Flap { get; set; } = "";
        public double Height { get; set; }
        public double Width { get; set; }
        public double DiscCoef { get; set; }
        public double TimeToClose { get; set; }
    }

    public class Outlet : LINK
    {
        public string RatingCurve { get; set; } = "";
        public string Acoef { get; set; } = "";
        public string Bexponent { get; set; } = "";
        public string Flap { get; set; } = "";
        public string Curve { get; set; } = "";
    }

    public class Xsection
    {
        public string Shape { get; set; } = "";
        public string Geom1 { get; set; } = "0";
        public string Geom2 { get; set; } = "0";
        public string Geom3 { get; set; } = "0";
        public string Geom4 { get; set; } = "0";
        public string Barrels { get; set; } = "1";
        public string CulvertCode { get; set; } = "";
    }

    public class CDLinkData
    {
        public string SezName { get; set; } = "";
        public string SezCategory { get; set; } = "";
        public string Material { get; set; } = "";
        public string LinkHandle { get; set; } = "";
        public string ConduitCurve { get; set; } = "";
        public string NodeIN_Handle { get; set; } = "";
        public string NodeOUT_Handle { get; set; } = "";
        public int SottobacinoType { get; set; }
        public int FlapGate { get; set; }
        public int PumpCurveType { get; set; }
        public double InitFlow { get; set; }
        public double Sp { get; set; }
        public double AC1 { get; set; }
        public double AC2 { get; set; }
        public double AC3 { get; set; }
        public double AC4 { get; set; }
        public double ACdImp { get; set; }
        public double ACdPerm { get; set; }
        public double EntryLoss { get; set; }
        public double ExitLoss { get; set; }
        public double AvgLoss { get; set; }
        public double NodeIN_Elev { get; set; }
        public double NodeIN_Depth { get; set; }
        public double NodeOUT_Elev { get; set; }
        public double NodeOUT_Depth { get; set; }
    }

    // ---- subcatchments and rain gauges ----

    public class SubcResult
    {
        public string Id { get; set; } = "";
        public double TotalRunon { get; set; }
        public double ImpervRunoff { get; set; }
        public double PervRunoff { get; set; }
        public double TotalPrec { get; set; }
        public double TotalEvap { get; set; }
        public double TotalInfil { get; set; }
        public double TotalRunoff { get; set; }
        public double TotalVolRunoff { get; set; }
        public double PeakRunoff { get; set; }
        public double RunoffCoef { get; set; }
    }

    public class SUBC
    {
        public string Id { get; set; } = "";
        public string RGage { get; set; } = "";
        public string Outlet { get; set; } = "";
        public double Area { get; set; }
        public double Width { get; set; }
        public double PctImp { get; set; }
        public double PctSlope { get; set; }
        public SubcResult Result { get; set; } = new SubcResult();
    }

    public class SUBAREA
    {
        public string Subc { get; set; } = "";
        public double Nimp { get; set; }
        public double Nperv { get; set; }
        public double Simp { get; set; }
        public double Sperv { get; set; }
        public double PctZero { get; set; }
        public string RouteTO { get; set; } = "";
        public double PctRoute { get; set; }
    }

    public class Horton { public string Subc { get; set; } = ""; public double MaxRate { get; set; } public double MinRate { get; set; } public double Decay { get; set; } public double DryTime { get; set; } public double MaxInfil { get; set; } }
    public class GreenAmpt { public string Subc { get; set; } = ""; public double Suction { get; set; } public double HydCon { get; set; } public double InitDeficit { get; set; } }
    public class CurveNumber { public string Subc { get; set; } = ""; public double CN { get; set; } public double HydCon { get; set; } public double DryTime { get; set; } }

    public class GAGE
    {
        public string Id { get; set; } = "";
        public string RainType { get; set; } = "";
        public string DataSource { get; set; } = "";
        public string Freq { get; set; } = "";
        public double SnowFact { get; set; }
    }
}
