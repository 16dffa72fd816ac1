using System.Windows.Forms;

namespace MapTiles
{
    /// <summary>
    /// Describes one SRTM3 tile: its zone, download URL, and local zipped and unzipped paths. All
    /// values are derived once in the constructor.
    /// </summary>
    public class HGTFILE
    {
        private SRTM3.ZONES zone = SRTM3.ZONES.EURASIA;
        /// <summary>
        /// the zone where the file belongs
        /// </summary>
        public SRTM3.ZONES Zone
        {
            get { return zone; }
            set { zone = value; }
        }


        private string zipFileName = "";
        /// <summary>
        /// the full HGTzip filename
        /// </summary>
        public string ZipFileName
        {
            get { return zipFileName; }
            set { zipFileName = value; }
        }

        private string fileName = "";
        /// <summary>
        /// the file name e.g. N45E008.hgt
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private string webFileUrl = "";
        /// <summary>
        /// the full file download link
        /// </summary>
        public string WebFileUrl
        {
            get { return webFileUrl; }
            set { webFileUrl = value; }
        }

        private string localFileNamePath = "";
        /// <summary>
        /// full path to download location
        /// for unzipped file
        /// </summary>
        public string LocalFileNamePath
        {
            get { return localFileNamePath; }
            set { localFileNamePath = value; }
        }

        private string localZipFileNamePath = "";
        /// <summary>
        /// full path to download location
        /// for zipped file
        /// </summary>
        public string LocalZipFileNamePath
        {
            get { return localZipFileNamePath; }
            set { localZipFileNamePath = value; }
        }

        /// <summary>
        /// gets a hgt file
        /// </summary>
        /// <param name="tL">the wished center of the hgt file 1x1 degree file</param>
        /// <param name="saveFolder">the folder where the file will be saved</param>
        public HGTFILE(GMap.NET.PointLatLng tL, string saveFolder)
        {
            // The zone must be set before the URL is built, because the URL base depends on it.
            Zone = SRTM3.GetZone(tL);
            ZipFileName = SRTM3.GetHGTfilename(tL);
            WebFileUrl = SRTM3.GetZoneUrl(Zone) + ZipFileName;
            // The paths are joined with a backslash, so saveFolder should not end with one.
            // Otherwise the path contains a doubled separator.
            LocalZipFileNamePath = saveFolder + @"\" +  ZipFileName;

            // Removes ".zip", so "N45E008.hgt.zip" becomes "N45E008.hgt".
            FileName = ZipFileName.Substring(0, ZipFileName.Length - 4);
            LocalFileNamePath = saveFolder + @"\" + FileName;
        }

        // Two entries for the same tile file are one file to download.
        public override bool Equals(object obj) { return obj is HGTFILE h && h.LocalFileNamePath == LocalFileNamePath; }
        public override int GetHashCode() { return LocalFileNamePath.GetHashCode(); }

    }
}
