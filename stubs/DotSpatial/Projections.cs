// Stands in for DotSpatial 1.9 DotSpatial.Projections: the EPSG codes the suite names, their lat/lon flag and .prj text.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        // Geographic (lat/lon) systems among the codes the suite uses or may meet.
        static readonly HashSet<int> geographic = new HashSet<int> { 4326, 4258, 4265, 4230, 4806, 6706, 4269, 4267, 4019, 4979, 4937 };
        static readonly Dictionary<int, string> wkt = new Dictionary<int, string>
        {
            { 4326, "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]" },
            { 6706, "GEOGCS[\"GCS_RDN2008\",DATUM[\"D_Rete_Dinamica_Nazionale_2008\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]" },
            { 3004, "PROJCS[\"Monte_Mario_Italy_2\",GEOGCS[\"GCS_Monte_Mario\",DATUM[\"D_Monte_Mario\",SPHEROID[\"International_1924\",6378388.0,297.0]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",2520000.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",15.0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]" },
            { 6708, "PROJCS[\"RDN2008_UTM_zone_33N_N-E\",GEOGCS[\"GCS_RDN2008\",DATUM[\"D_Rete_Dinamica_Nazionale_2008\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",15.0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]" },
            { 3857, "PROJCS[\"WGS_1984_Web_Mercator_Auxiliary_Sphere\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Mercator_Auxiliary_Sphere\"],PARAMETER[\"False_Easting\",0.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",0.0],PARAMETER[\"Standard_Parallel_1\",0.0],PARAMETER[\"Auxiliary_Sphere_Type\",0.0],UNIT[\"Meter\",1.0]]" },
        };

        public int? EpsgCode { get; set; }
        public bool IsLatLon { get; set; }
        public string Name { get; set; } = "";
        string esri = "";

        /// <summary>
        /// Only the table's codes and WGS 84 UTM zones 32601–32660 and 32701–32760 get .prj text
        /// here, other codes get an empty one; DotSpatial builds any code from its own database.
        /// </summary>
        public static ProjectionInfo FromEpsgCode(int code)
        {
            var p = new ProjectionInfo { EpsgCode = code, IsLatLon = geographic.Contains(code), Name = "EPSG:" + code };
            if (wkt.ContainsKey(code)) p.esri = wkt[code];
            else if (code > 32600 && code < 32661) p.esri = Utm(code - 32600, false);
            else if (code > 32700 && code < 32761) p.esri = Utm(code - 32700, true);
            return p;
        }

        static string Utm(int zone, bool south)
        {
            return "PROJCS[\"WGS_1984_UTM_Zone_" + zone + (south ? "S" : "N") + "\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\"," + (south ? "10000000.0" : "0.0") + "],PARAMETER[\"Central_Meridian\"," + (zone * 6 - 183) + ".0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]";
        }

        /// <summary>Reads a .prj text: GEOGCS at the top means lat/lon; an AUTHORITY EPSG code is kept.</summary>
        public static ProjectionInfo FromEsriString(string text)
        {
            // Only the text, a lat/lon flag, the name and a trailing EPSG code are kept;
            // DotSpatial parses the full parameters.
            var p = new ProjectionInfo { esri = text ?? "" };
            string t = p.esri.Trim();
            p.IsLatLon = t.StartsWith("GEOGCS", StringComparison.OrdinalIgnoreCase);
            var m = Regex.Match(t, "AUTHORITY\\[\"EPSG\",\"?(\\d+)\"?\\]\\]\\s*$");
            if (m.Success) p.EpsgCode = int.Parse(m.Groups[1].Value);
            var n = Regex.Match(t, "^[A-Z]+\\[\"([^\"]*)\"");
            if (n.Success) p.Name = n.Groups[1].Value;
            return p;
        }

        public string ToEsriString() { return esri; }
        public override string ToString() { return Name; }
    }
}
