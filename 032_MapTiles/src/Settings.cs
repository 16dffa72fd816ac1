/*
 * Holds the user's preferences for downloading map tiles as one object that XmlSerializer can
 * write and read back through its public read/write properties. Gsatv and ServerAppVersion are
 * marked XmlIgnore, so after reading they keep their initializer values rather than saved ones.
 * GetProxyHost turns the proxy settings into an IWebProxy for web requests. The maximum output
 * image size is handled by index: getImgSizeList gives the labels, setImgMaxSize writes a size for
 * an index, and getImgSizeIndex maps the stored size back to that index.
 */
using GMap.NET;
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Serialization;

namespace MapTiles {
    [Serializable]
    public class Settings {
        #region MemberVariables
        private string saveFolder = "";
        private bool isProxy = false;
        public bool IsAutoProxy { get; set; } = true;
        public string ManualProxyAddress { get; set; } = "";
        private string currentMapProvider = "GoogleMapProvider";
        private bool isMapCrossiVsible = true;
        private PointLatLng selectedAreaTL;
        private PointLatLng selectedAreaBR;
        private bool useCache = false;
        private int zoom_user = 5;
        /// <summary>
        /// This starting size is not one of the three indexed sizes, so getImgSizeIndex reports 0
        /// for it until setImgMaxSize is called.
        /// </summary>
        private GSize maxImgSize = new GSize(1024, 768);
        private bool showTilesGrid = false;
        private string gsatv = "694";
        private string imagePrefix = "map_";
        private string serverAppVersion = "";
        #endregion
        #region Properties
        public string SaveFolder { get => saveFolder; set => saveFolder = value; }
        public bool IsProxy { get => isProxy; set => isProxy = value; }
        public string CurrentMapProvider { get => currentMapProvider; set => currentMapProvider = value; }
        public bool IsMapCrossiVsible { get => isMapCrossiVsible; set => isMapCrossiVsible = value; }
        public PointLatLng SelectedAreaTL { get => selectedAreaTL; set => selectedAreaTL = value; }
        public PointLatLng SelectedAreaBR { get => selectedAreaBR; set => selectedAreaBR = value; }
        public bool UseCache { get => useCache; set => useCache = value; }
        public int Zoom_user { get => zoom_user; set => zoom_user = value; }
        public GSize MaxImgSize { get => maxImgSize; set => maxImgSize = value; }
        public bool ShowTilesGrid { get => showTilesGrid; set => showTilesGrid = value; }
        [XmlIgnore]
        public string Gsatv { get => gsatv; set => gsatv = value; }
        public string ImagePrefix { get => imagePrefix; set => imagePrefix = value; }
        [XmlIgnore]
        public string ServerAppVersion { get => serverAppVersion; set => serverAppVersion = value; }
        #endregion

        #region other-methods
        /// <summary>
        /// Chooses only on IsAutoProxy: when true it returns the system-configured proxy, otherwise
        /// a WebProxy built from ManualProxyAddress.
        /// </summary>
        public IWebProxy GetProxyHost() {
            if (IsAutoProxy) {
                return WebRequest.GetSystemWebProxy();
            }
            return new WebProxy(ManualProxyAddress);
        }
        /// <summary>
        /// Maps the stored size back to its position in getImgSizeList by exact width and height
        /// match.
        /// </summary>
        internal int getImgSizeIndex() {

            if (maxImgSize.Width == 2048 &&
                maxImgSize.Height == 1536) {

                return 0;
            }
            if (maxImgSize.Width == 3072 &&
                maxImgSize.Height == 2304) {

                return 1;
            }
            if (maxImgSize.Width == 4096 &&
                maxImgSize.Height == 3072) {

                return 2;
            }
            // Any size that matches none of the three, such as the default 1024 x 768 or 2048 x
            // 1000, gives 0, the same index as 2048 x 1536.
            return 0;
        }
        /// <summary>
        /// Index follows the order of getImgSizeList and is written straight into the maxImgSize
        /// field.
        /// </summary>
        public void setImgMaxSize(int index) {
            switch (index) {
                case 0:
                    maxImgSize.Width = 2048;
                    maxImgSize.Height = 1536;
                    break;
                case 1:
                    maxImgSize.Width = 3072;
                    maxImgSize.Height = 2304;
                    break;
                case 2:
                    maxImgSize.Width = 4096;
                    maxImgSize.Height = 3072;
                    break;
                // Out-of-range input such as -1 or 3 falls back to 2048 x 1536.
                default:
                    maxImgSize.Width = 2048;
                    maxImgSize.Height = 1536;
                    break;
            }               
        }
        /// <summary>
        /// Order must stay in step with setImgMaxSize and getImgSizeIndex, since list position is
        /// the index both of them use.
        /// </summary>
        internal List<string> getImgSizeList() {
            return new List<string>() {
                "2048 x 1536",
                "3072 x 2304",
                "4096 x 3072"
            };
        }
        #endregion
    }
}
