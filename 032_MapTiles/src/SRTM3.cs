/*
 * Turns a latitude/longitude point into the pieces needed to fetch an SRTM3 elevation tile:
 * GetZone picks a download zone, GetHGTfilename names the one-degree tile holding the point, and
 * GetZoneUrl gives that zone's base address. HGTFILE joins the zone URL and the file name into the
 * download link. The URL fields are public, static and writable, so GetZoneUrl returns whatever
 * they hold at call time. GetElevationGrid works on its own, building a list of points 3 arc
 * seconds apart that covers a box.
 */
using System;
using System.Collections.Generic;

namespace MapTiles
{
    /// <summary>
    /// Helper class for mornatin the elevation files
    /// 
    /// http://dds.cr.usgs.gov/srtm/ ... version2_1/SRTM3/
    /// </summary>
    public static class SRTM3 
    {
        /// <summary>
        /// zones delivered from Nasa
        /// </summary>
        public enum ZONES { AFRICA, AUSTRALIA, EURASIA, ISLANDS, NORTH_AMERICA, SOUTH_AFRICA };

        /// <summary>
        /// WebUrl to Africa
        /// </summary>
        public static string urlAfrica = "http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/Africa/";
        /// <summary>
        /// WebUrl to Australia
        /// </summary>
        public static string urlAustralia = "http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/Australia/";
        /// <summary>
        /// WebUrl to Eurasia
        /// </summary>
        public static string urlEurasia = "http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/Eurasia/";
        /// <summary>
        /// WebUrl to islands
        /// </summary>
        public static string urlIslands = "http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/Islands/";
        /// <summary>
        /// WebUrl to North_America
        /// </summary>
        public static string urlNorth_America = "http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/North_America/";
        /// <summary>
        /// WebUrl to SouthAmerica
        /// </summary>
        public static string urlSouth_America = "http://dds.cr.usgs.gov/srtm/version2_1/SRTM3/South_America/";

        /// <summary>
        /// gets the continent from the free nasa srtm3 files
        /// </summary>
        public static ZONES GetZone(GMap.NET.PointLatLng C)
        {
            // Every branch below assigns z, and the final else sets ISLANDS, so this starting
            // value is never returned as is.
            ZONES z = ZONES.EURASIA;

            //Aftica Islands
            if (C.Lat < 35 && C.Lat > -35 && C.Lng < 60 && C.Lng > -35)
            {
                z = ZONES.AFRICA;
            }
            else if (C.Lat < 40 && C.Lat > 35 && C.Lng < -20 && C.Lng > -35)
            {
                z = ZONES.AFRICA;
            }
            //Australia Islands
            else if (C.Lat < -10 && C.Lat > -45 && C.Lng < 165 && C.Lng > 110)
            {
                z = ZONES.AUSTRALIA;
            }
            else if (C.Lat < -10 && C.Lat > -35 && C.Lng < 179 && C.Lng > 110)
            {
                z = ZONES.AUSTRALIA;
            }
            else if (C.Lat < -10 && C.Lat > -29 && C.Lng > -179 && C.Lng < -100)
            {
                // This box uses negative longitudes, from -179 to -100, so it catches points west
                // of the 180 meridian.
                z = ZONES.AUSTRALIA;
            }
            //island Eurasia
            else if (C.Lat < 62 && C.Lat > 35 && C.Lng < 179 && C.Lng > -15)
            {
                // This box and the South America box below cannot both match a point, so their
                // order relative to each other does not matter.
                z = ZONES.EURASIA;
            }
            else if (C.Lat < 35 && C.Lat > -10 && C.Lng < 179 && C.Lng > 60)
            {
                z = ZONES.EURASIA;
            }
            else if (C.Lat < -10 && C.Lat > -15 && C.Lng < 110 && C.Lng > 85)
            {
                z = ZONES.EURASIA;
            }
            else if (C.Lat < 62 && C.Lat > 50 && C.Lng < -170 && C.Lng > -179)
            {
                z = ZONES.EURASIA;
            }
            else if (C.Lat < 10 && C.Lat > -10 && C.Lng < -135 && C.Lng > -179)
            {
                z = ZONES.EURASIA;
            }

            //North_America
            else if ((C.Lat < 62 && C.Lat > 15) && (C.Lng < -40 && C.Lng > -170))
            {
                z = ZONES.NORTH_AMERICA;
            }
            else if ((C.Lat < 15 && C.Lat > 10) && (C.Lng < -105 && C.Lng > -115))
            {
                z = ZONES.NORTH_AMERICA;
            }

            //SouthAmerica
            else if ((C.Lat < 15 && C.Lat > -60) && (C.Lng < -30 && C.Lng > -100))
            {
                // The South America box returns the SOUTH_AFRICA value, which GetZoneUrl maps to
                // urlSouth_America.
                z = ZONES.SOUTH_AFRICA;
            }
            else
                z = ZONES.ISLANDS;
            return z;
        }
        /// <summary>
        /// gets the needet hgt filename from nasa usgs
        /// multible files need multible areas
        /// to get all 
        /// </summary>
        public static string GetHGTfilename(GMap.NET.PointLatLng pt)
        {
            // A tile is named by its south-west corner, so 45.7 gives 45 and -3.5 gives -4.
            int LatInt = (int)Math.Floor(pt.Lat);
            int LongInt = (int)Math.Floor(pt.Lng);

            string StrIntLat = "";
            // Latitude is padded to two digits: 5 gives "N05" and 45 gives "N45". Lat 45.7, Lng
            // 8.2 gives "N45E008.hgt.zip".
            if (LatInt >= 0)
            {
                if (LatInt < 10)
                    StrIntLat += "N0" + LatInt.ToString();
                else
                    StrIntLat += "N" + LatInt.ToString();
            }
            else
            {
                // The sign moves into the S/W prefix, so -3.5 becomes "S04".
                LatInt = Math.Abs(LatInt);
                if (LatInt < 10)
                    StrIntLat += "S0" + LatInt.ToString();
                else
                    StrIntLat += "S" + LatInt.ToString();
            }

            if (LongInt >= 0)
            {
                // Longitude is padded to three digits: 8 gives "E008", 12 gives "E012" and 120
                // gives "E120".
                if (LongInt < 10)
                    StrIntLat += "E00" + LongInt.ToString();
                else if (LongInt < 100)
                    StrIntLat += "E0" + LongInt.ToString();
                else
                    StrIntLat += "E" + LongInt.ToString();
            }
            else
            {
                // Floor runs before the sign is removed, so Lng -0.5 becomes -1 and then "W001",
                // not "W000".
                LongInt = Math.Abs(LongInt);
                if (LongInt < 10)
                    StrIntLat += "W00" + LongInt.ToString();
                else if (LongInt < 100)
                    StrIntLat += "W0" + LongInt.ToString();
                else
                    StrIntLat += "W" + LongInt.ToString();
            }
            // HGTFILE cuts these last four characters, ".zip", to get the unzipped name, for
            // example N45E008.hgt.
            StrIntLat += ".hgt.zip";

            return StrIntLat;
        }
        /// <summary>
        /// gets the correct url for the wished continent 
        /// to get zone of with GetZone function
        /// </summary>
        public static string GetZoneUrl(ZONES zone)
        {
            switch (zone)
            {
                case ZONES.AFRICA:
                    return urlAfrica;
                case ZONES.AUSTRALIA:
                    return urlAustralia;
                case ZONES.EURASIA:
                    return urlEurasia;
                case ZONES.ISLANDS:
                    return urlIslands;
                case ZONES.NORTH_AMERICA:
                    return urlNorth_America;
                case ZONES.SOUTH_AFRICA:
                    return urlSouth_America;
            }
            // This line is reached only by a ZONES value outside the six named ones, for example
            // one cast from an integer.
            return "";
        }

        /// <summary>
        /// gets elevationgrid as list for a given top left BottomRight polygon
        /// </summary>
        /// <param name="tL"></param>
        /// <param name="bR"></param>
        /// <returns></returns>
        internal static List<GMap.NET.PointLatLng> GetElevationGrid(GMap.NET.PointLatLng tL, GMap.NET.PointLatLng bR)
        {
            var lat = bR.Lat;
            // The bottom latitude is snapped down to a whole arc minute: 45.51 gives 0.51 * 60 =
            // 30.6, which floors to 30, so 45.5. Floor also snaps negative values south: -3.51
            // gives -31 minutes, so about -3.5167.
            int latMin = (int)Math.Floor((lat - (int)lat) * 60);

            var lng = tL.Lng;
            int lngMin = (int)Math.Floor((lng - (int)lng) * 60);


            double leftBottomLat = (int)lat + (latMin) / 60.0;
            double topRightLon = (int)lng + (lngMin) / 60.0;

            var Lat = tL.Lat;
            // The top edge truncates the minutes and then adds one, moving past the next minute:
            // 45.52 gives 31.2, then 31, plus 1 is 32 minutes, so about 45.5333.
            int trLatMin = (int)((Lat - (int)Lat) * 60);

            var Lng = bR.Lng;
            int trLngMin = (int)((Lng - (int)Lng) * 60);


            double toptRightLat = (int)Lat + (trLatMin + 1) / 60.0;
            double rightBottomLon = (int)Lng + (trLngMin + 1) / 60.0;


            // The step is 1/1200 degree, so 20 steps span one arc minute.
            double step = 0.0008333333333333334; //3 arc seconds 
            List<GMap.NET.PointLatLng> tileGrid = new List<GMap.NET.PointLatLng>();

            // Rows run south to north and, within each row, points run west to east. Both bounds
            // use <=, but repeated floating-point addition of step decides whether a point lands
            // exactly on a bound. If the bottom start is already above the top bound, the list
            // comes back empty.
            while (leftBottomLat <= toptRightLat)
            {
                double startLong = topRightLon;
                while (startLong <= rightBottomLon)
                {
                    GMap.NET.PointLatLng point = new GMap.NET.PointLatLng(leftBottomLat, startLong);

                    tileGrid.Add(point);

                    startLong += step;
                }
                leftBottomLat += step;
            }

            return tileGrid;
        }
    }
}
