/*
 * Downloads regional technical map files (DXF, DTM, raster and FCN) for the sheets listed in a
 * DataTable into a local folder. Download picks a progress caption and reads a sheet or element
 * code from each row. It hands 1:25000 types to DownloadTavoletta and 1:5000 types to
 * DownloadElemento. Those two build candidate file names that differ in letter case and
 * reference-system suffix, join them to fixed server base paths, and try them one after another
 * with WebClient until one succeeds. EPSG chooses which pair of candidates is tried first and
 * SaveFolder chooses where files land, so both should be set before Download runs; every method
 * reports success as 1 and failure as 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

using DotSpatial.Data;
using DotSpatial.Controls;
using DotSpatial.Symbology;


namespace galriDor
{
    /// <summary>
    /// Holds only three settings: the WFS flag, EPSG and the save folder. Each Download call is
    /// independent and blocks the calling thread until all of its files are fetched or one fails.
    /// </summary>
    public class CTRN_FVG_Manager
    {


        #region dichiarazioni e costanti

        // http://irdat.regione.fvg.it/arcgis/services/GRIGLIEGEO/MapServer
        // WFS cartografia tecnica QU25000
        // http://irdat.regione.fvg.it/geoserver/wfs?SERVICE=WFS&VERSION=1.1.0&REQUEST=GetFeature&typeName=GRIGLIEGEO:QU_25000&maxFeatures=50&SRSNAME=EPSG:3879
        // http://irdat.regione.fvg.it/arcgis/rest/services/GRIGLIEGEO/MapServer/0
        // http://irdat.regione.fvg.it/geoserver/wms?SERVICE=WMS&VERSION=1.1.0&REQUEST=GetMap&typeName=GRIGLIEGEO:QU_25000&maxFeatures=50&SRSNAME=EPSG:6708&OUTPUTFORMAT=application/x-shapefile&BBOX=1.09535020339e+06,5.77138131504e+06,1.57008219848e+06,6.0811194956e+06
        // http://irdat.regione.fvg.it/geoserver/wms?SERVICE=WMS&amp;VERSION=1.3.0&amp;REQUEST=GetFeature&amp;typeName=GRIGLIEGEO:QU_25000&amp;maxFeatures=50&amp;SRSNAME=EPSG:6708
        // http://irdat.regione.fvg.it/geoserver/wms?SERVICE=WMS&VERSION=1.3.0&REQUEST=GetMap&LAYERS=GRIGLIEGEO:QU_25000,GRIGLIEGEO:QU_5000&SRS=EPSG:25832&FORMAT=image/png&TRANSPARENT=TRUE&WIDTH=400&HEIGHT=300&BBOX=1089049.71844,5788596.13392,1570022.49925,6083322.00739
        // http://irdat.regione.fvg.it/geoserver/wms?SERVICE=WMS&VERSION=1.3.0&REQUEST=GetMap&LAYERS=GRIGLIEGEO:QU_25000&SRS=EPSG:25832&FORMAT=image/png&TRANSPARENT=TRUE&WIDTH=400&HEIGHT=300&BBOX=1089049.71844,5788596.13392,1570022.49925,6083322.00739

        private const string wfs_QU25000 = "GRIGLIEGEO:QU_25000";
        /// <summary>
        /// The QU_25000 and QU_5000 grid layer names. They are exposed read-only through the static
        /// properties below, and nothing else in this class reads them.
        /// </summary>
        private const string wfs_QU5000 = "GRIGLIEGEO:QU_5000";

        public static string Wfs_QU25000 { get { return wfs_QU25000; } }
        public static string Wfs_QU5000 { get { return wfs_QU5000; } }



        // server di download cartografie tecniche regionali
        // http://irdat.regione.fvg.it/cartogdownload/
        // CRN25000
        // GB DXF  http://irdat.regione.fvg.it/cartogdownload/DXF/GB/CRN25000/DXF_55060Q_3004.ZIP
        // GB DXF  http://irdat.regione.fvg.it/cartogdownload/DXF/GB/CRN25000/DXF_55060Q_3004.zip
        // GB DXF  http://irdat.regione.fvg.it/cartogdownload/DXF/GB/CRN25000/DXF_33120Q_3004.zip
        // 6708    http://irdat.regione.fvg.it/cartogdownload/DXF/6708/CRN25000/DXF_55060Q_RDN2008_TM33.ZIP
        private const string FVG_Server_DXF_GB_25000 = "http://irdat.regione.fvg.it/cartogdownload/DXF/GB/CRN25000/";
        /// <summary>
        /// Base folders on the download server. Each file name built below is appended directly, so
        /// every base must end with a slash. DXF and DTM have separate GB and 6708 folders, while
        /// FCN and the two raster sets each have a single folder used whatever the EPSG.
        /// </summary>
        private const string FVG_Server_DXF_GB_5000 = "http://irdat.regione.fvg.it/cartogdownload/DXF/GB/CTRN5000/";
        private const string FVG_Server_DXF_6708_25000 = "http://irdat.regione.fvg.it/cartogdownload/DXF/6708/CRN25000/";
        private const string FVG_Server_DXF_6708_5000 = "http://irdat.regione.fvg.it/cartogdownload/DXF/6708/CTRN5000/";
        private const string FVG_Server_FCN_GB_25000 = "http://irdat.regione.fvg.it/cartogdownload/CRN/FCN/";
        private const string FVG_Server_FCN_GB_5000 = "http://irdat.regione.fvg.it/cartogdownload/CTRN/FCN/";
        private const string FVG_Server_DTM_GB_25000 = "http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/10M/GB/";
        private const string FVG_Server_DTM_GB_5000 = "http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/1M/GB/";
        private const string FVG_Server_DTM_6708_25000 = "http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/10M/6708/";
        private const string FVG_Server_DTM_6708_5000 = "http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/1M/6708/";
        private const string FVG_Server_CRN_RASTER_25000 = "http://irdat.regione.fvg.it/cartogdownload/CRN_RASTER/";
        private const string FVG_Server_CTRN_RASTER_5000 = "http://irdat.regione.fvg.it/cartogdownload/CTRN_RASTER/";

        // seguono esempi di url di download
        // tavolette e file DXF e FCN
        // http://irdat.regione.fvg.it/cartogdownload/DXF/6708/CRN25000/DXF_055_060_Q_RDN2008_TM33.ZIP
        // GB : http://irdat.regione.fvg.it/cartogdownload/DXF/GB/CRN25000/DXF_055_060_Q_3004.ZIP
        // http://irdat.regione.fvg.it/cartogdownload/CRN/FCN/f00068g.dat.zip
        // http://irdat.regione.fvg.it/cartogdownload/CRN/FCN/056/f00056g.dat.zip
        // http://irdat.regione.fvg.it/cartogdownload/CRN/FCN/067/F00067G.dat.zip
        // http://irdat.regione.fvg.it/cartogdownload/CRN/FCN/043/A1650043G.zip

        // DTM
        // http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/10M/GB/DTM10_PCR_033_120_RDN2008_TM33.ZIP
        // 6708 :	http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/10M/6708/DTM10_PCR_033_120_RDN2008_TM33.ZIP
        // GB :		http://irdat.regione.fvg.it/cartogdownload/DTM_PCR/10M/GB/DTM10_PCR_055_060_3004.zip

        // ORTO
        // esempio di download:
        // CRN25000
        // 6708 : http://irdat.regione.fvg.it/cartogdownload/CRN_RASTER/crn25_068.zip
        // GB :	http://irdat.regione.fvg.it/cartogdownload/CRN_RASTER/CRN25_068.zip

        // CRN5000
        // 6708 : http://irdat.regione.fvg.it/cartogdownload/CTRN_RASTER/ctrn068.zip
        // GB : http://irdat.regione.fvg.it/cartogdownload/CTRN_RASTER/CTRN068.zip


        // QUATANIA
        // http://www.quatania.it/prodotti-software-per-gis/quatania-wms-service-client/#richiesta
        // http://www.quatania.it/prodotti-software-per-gis/quatania-wcs-service-client/#esempi
        // http://www.quatania.it/prodotti-software-per-gis/quatania-wfs-service-client/#esempi

        #endregion

        #region funzioni pubbliche

        #region proprietà

        // SE TRUE CONSIDERO LE TAVOLETTE CALCOLATE DAI SERVIZI WFS IN CASO 
        // CONTRARIO MANTENGO LA PROFONDITA' INTERNA
        //------------------------------------
        private bool isFrom_WFS_Service = true;
        /// <summary>
        /// When true, Download reads codes from the COD_TAVOLETTA and COD_ELEMENTO columns; when
        /// false, from COD_TAVOLET and COD_ELEMENT. It has no effect on the TAVOLETTA column, which
        /// the DXF, DTM and raster 1:25000 types always read.
        /// </summary>
        public bool IsFrom_WFS_Service
        {
            get { return isFrom_WFS_Service; }
            set { isFrom_WFS_Service = value; }
        }
        //------------------------------------

        // COORD.FILE CARTOGRAFICI	3004: GAUSS BOAGA
        //							6708: RDN2008 TM33
        //------------------------------------
        public int EPSG { get; set; } = 3004;
        //----

        // directory di salvataggio Ctrn/orto
        //------------------------------------
        string saveFolder = "";

        /// <summary>
        /// Both download methods build target paths by plain concatenation with this folder, so the
        /// setter guarantees a trailing backslash. For example, "C:\maps" is stored as "C:\maps\".
        /// </summary>
        public string SaveFolder
        {
            get { return saveFolder; }
            set
            {
                saveFolder = value;
                // Reading index Length - 1 needs at least one character, so setting null or an
                // empty string throws instead of storing the value.
                if (saveFolder[saveFolder.Length - 1] != '\\')
                {
                    saveFolder += "\\";
                }
            }
        }
        //------------------------------------

        //------------------------------------
        public enum DOWNLOAD_TYPE
        {
            /// <summary>
            /// The _25000 members are fetched per sheet code by DownloadTavoletta, and the _5000
            /// members per six-character element code by DownloadElemento.
            /// </summary>
            DXF_25000,
            DXF_5000,
            DTM_25000,
            DTM_5000,
            ORTO_25000,
            ORTO_5000,
            FCN_25000,
            FCN_5000
        }
        //------------------------------------

        #endregion

        #region metodi

        internal int Download(DOWNLOAD_TYPE dw_type, System.Data.DataTable dt)
        {
            // Returns 1 when every row holding a code was downloaded. Returns 0 for a null table
            // or at the first empty code, malformed element code or failed download; files already
            // fetched before a failure stay on disk.
            string wait_title = "";

            // This switch sets only the wait-form caption; the real dispatch to the two download
            // methods happens in the second switch below.
            switch (dw_type)
            {
                case DOWNLOAD_TYPE.DTM_25000:
                    wait_title = "Downloading CTRN 25000 DTM files...";
                    break;
                case DOWNLOAD_TYPE.DTM_5000:
                    wait_title = "Downloading CTRN 5000 DTM files...";
                    break;
                case DOWNLOAD_TYPE.DXF_25000:
                    wait_title = "Downloading CTRN 25000 DXF files...";
                    break;
                case DOWNLOAD_TYPE.DXF_5000:
                    wait_title = "Downloading CTRN 5000 DXF files...";
                    break;
                case DOWNLOAD_TYPE.ORTO_25000:
                    wait_title = "Downloading ORTOFOTO 25000 files...";
                    break;
                case DOWNLOAD_TYPE.ORTO_5000:
                    wait_title = "Downloading ORTOFOTO 5000 files...";
                    break;
                case DOWNLOAD_TYPE.FCN_25000:
                    wait_title = "Downloading CTRN 25000 FCN files...";
                    break;
                case DOWNLOAD_TYPE.FCN_5000:
                    wait_title = "Downloading CTRN 5000 FCN files...";
                    break;
            }

            if (dt != null)
            {
                FormWait sfm=null;

                // With a single row the wait form gets a count of 2 and one step up front. With
                // more rows the count equals the row count, and steps are taken only after
                // successful downloads.
                if (dt.Rows.Count == 1)
                {
                    sfm = new FormWait(2, "Wait...", wait_title);
                    sfm.PerformStep();
                }
                else
                {
                    sfm = new FormWait(dt.Rows.Count, "Wait...", wait_title);
                }

                sfm.Show();
                // Refresh forces an immediate repaint, because the loop below runs synchronously
                // on this thread and leaves the message loop no chance to paint the form.
                sfm.Refresh(); // forzatura necessaria

                switch (dw_type)
                {
                    case DOWNLOAD_TYPE.DXF_25000:
                    case DOWNLOAD_TYPE.DTM_25000:
                    case DOWNLOAD_TYPE.ORTO_25000:
                    case DOWNLOAD_TYPE.FCN_25000:
                        {
                            foreach (System.Data.DataRow r in dt.Rows)
                            {
                                string tavoletta = "";

                                // For FCN the sheet code comes from a column chosen by
                                // IsFrom_WFS_Service, while DXF, DTM and raster always read
                                // TAVOLETTA.
                                if(dw_type == DOWNLOAD_TYPE.FCN_25000)    // if fcn
                                {
                                    if (IsFrom_WFS_Service)  // if wfs service
                                    {
                                        tavoletta = r["COD_TAVOLETTA"] as string;
                                    }
                                    else tavoletta = r["COD_TAVOLET"] as string;     // if local shps
                                }
                                else
                                { 
                                    tavoletta = r["TAVOLETTA"] as string;
                                }

                                // A null code skips the row without a progress step; this includes
                                // a DBNull cell, which the as cast turns into null. An empty
                                // string instead closes the form and aborts the whole batch with
                                // 0.
                                if (tavoletta != null)
                                {
                                    if (tavoletta != "")
                                    {
                                        if (DownloadTavoletta(tavoletta, dw_type) == 0)
                                        {
                                            sfm.Close();
                                            return 0;
                                        }
                                        else
                                            sfm.PerformStep();
                                    }
                                    else
                                    {
                                        sfm.Close();
                                        return 0;
                                    }
                                }
                            }

                            break;
                        }
                    case DOWNLOAD_TYPE.DXF_5000:
                    case DOWNLOAD_TYPE.DTM_5000:
                    case DOWNLOAD_TYPE.ORTO_5000:
                    case DOWNLOAD_TYPE.FCN_5000:
                        {
                            foreach (System.Data.DataRow r in dt.Rows)
                            {
                                string elemento = "";
                                // Element codes use the same WFS-dependent choice of column for
                                // all four 1:5000 types.
                                if (IsFrom_WFS_Service)
                                {
                                    elemento = r["COD_ELEMENTO"] as string;
                                }
                                else
                                {
                                    elemento = r["COD_ELEMENT"] as string;
                                }

                                // A null or DBNull element is skipped silently. An empty code, or
                                // one whose length is not exactly 6, ends the batch with 0, since
                                // DownloadElemento slices the code on that assumption.
                                if (elemento != null)
                                {
                                    if (elemento != "" && elemento.Length == 6)
                                    {
                                        if (DownloadElemento(elemento, dw_type) == 0)
                                        {
                                            sfm.Close();
                                            return 0;
                                        }
                                        else
                                            sfm.PerformStep();
                                    }
                                    else
                                    {
                                        sfm.Close();
                                        return 0;
                                    }
                                }
                            }
                            break;
                        }
                }
                // Reached once every row has been handled. A table with no rows also ends here and
                // returns 1 without fetching anything.
                sfm.Close();

                return 1;
            }

                // A null table returns 0 before any wait form is created.
                return 0;
        }
        #endregion

        #endregion

        #region funzioni private

        #region metodi

        /// <summary>
        /// Builds candidate URLs for one six-character element code and tries them in order,
        /// returning 1 at the first success and 0 once all have thrown. request and request1 are
        /// tried first when EPSG is 3004, request2 and request3 for any other EPSG, then request4
        /// to request8 whatever the EPSG. Only FCN_5000 fills those later ones; the other types
        /// leave them as empty strings. Unlike DownloadTavoletta, it does not check for an existing
        /// local file first.
        /// </summary>
        private int DownloadElemento(string el, DOWNLOAD_TYPE dw_type)
        {
            string FileNameZIP = "";
            string FileNameZIP1 = "";
            string FileNameZIP2 = "";
            string FileNameZIP3 = "";
            string FileNameZIP4 = "";
            string FileNameZIP5 = "";
            string FileNameDAT = "";

            string request = "";
            string request1 = "";
            string request2 = "";
            string request3 = "";
            string request4 = "";
            string request5 = "";
            string request6 = "";
            string request7 = "";
            string request8 = "";
            string fullNomeFileZIP = "";
            string fullNomeFileZIP_6708 = "";

            // For example, el "550600" gives DXF_550600_Q_3004.ZIP in the GB 1:5000 folder, or
            // DXF_550600_Q_RDN2008_TM33.ZIP in the 6708 folder. The .zip spellings are the
            // fallback, but the local file keeps the upper-case .ZIP name either way.
            if (dw_type == DOWNLOAD_TYPE.DXF_5000)
            {
                FileNameZIP = "DXF_" + el + "_Q_3004.ZIP";

                FileNameZIP1 = "DXF_" + el + "_Q_3004.zip";

                FileNameZIP2 = "DXF_" + el + "_Q_RDN2008_TM33.ZIP";

                FileNameZIP3 = "DXF_" + el + "_Q_RDN2008_TM33.zip";

                request = FVG_Server_DXF_GB_5000 + FileNameZIP;
                request1 = FVG_Server_DXF_GB_5000 + FileNameZIP1;
                request2 = FVG_Server_DXF_6708_5000 + FileNameZIP2;
                request3 = FVG_Server_DXF_6708_5000 + FileNameZIP3;

                fullNomeFileZIP = saveFolder + FileNameZIP;
                fullNomeFileZIP_6708 = saveFolder + FileNameZIP2;
            }
            else
            {
                // The first three characters of the code name a server subfolder. For example,
                // "056120" gives 056/a056120g.dat.zip first, then six other case and suffix
                // spellings as request1 and request4 to request8. Whichever one succeeds, the file
                // is saved as a056120g.dat.zip directly in saveFolder, without the subfolder.
                if (dw_type == DOWNLOAD_TYPE.FCN_5000)
                {
                    // f02056a.dat.zip
                    FileNameZIP = el.Substring(0, 3) + "/a" + el + "g.dat.zip";

                    // F01120A.DAT.zip
                    FileNameZIP1 = el.Substring(0, 3) + "/A" + el + "G.dat.zip";

                    // F01120A.DAT.zip
                    FileNameZIP3 = el.Substring(0, 3) + "/A" + el + "G.DAT.zip";

                    // F01120A.DAT.zip OR F01120A.DAT.ZIP
                    FileNameZIP4 = el.Substring(0, 3) + "/A" + el + "G.DAT.ZIP";

                    // f02056a.zip
                    FileNameZIP2 = el.Substring(0, 3) + "/a" + el + "g.zip";

                    // f02056a.DAT.zip
                    FileNameZIP5 = el.Substring(0, 3) + "/a" + el + "g.DAT.zip";

                    // F06056A.zip
                    FileNameDAT = el.Substring(0, 3) + "/A" + el + "g.zip";

                    request = FVG_Server_FCN_GB_5000 + FileNameZIP;
                    request1 = FVG_Server_FCN_GB_5000 + FileNameZIP1;
                    request4 = FVG_Server_FCN_GB_5000 + FileNameZIP3;
                    request5 = FVG_Server_FCN_GB_5000 + FileNameZIP4;
                    request6 = FVG_Server_FCN_GB_5000 + FileNameZIP2;
                    request7 = FVG_Server_FCN_GB_5000 + FileNameZIP5;
                    request8 = FVG_Server_FCN_GB_5000 + FileNameDAT;

                    fullNomeFileZIP = saveFolder + "a" + el + "g.dat.zip";
                }
                else
                {
                    // For example, "550600" gives DTM01_PCR_550600_3004.zip under the DTM GB
                    // 1:5000 base, or DTM01_PCR_550600_RDN2008_TM33.zip under the 6708 base. The
                    // upper-case .ZIP is the fallback, and the local name always keeps the
                    // lower-case first spelling.
                    if (dw_type == DOWNLOAD_TYPE.DTM_5000)
                    {
                        // DTM01_PCR_550600_3004.zip
                        FileNameZIP = "DTM01_PCR_" + el + "_3004.zip";

                        // DTM01_PCR_550600_3004.ZIP
                        FileNameZIP1 = "DTM01_PCR_" + el + "_3004.ZIP";

                        // DTM01_PCR_550600_RDN2008_TM33.zip
                        FileNameZIP2 = "DTM01_PCR_" + el + "_RDN2008_TM33.zip";

                        // DTM01_PCR_550600_RDN2008_TM33.ZIP
                        FileNameZIP3 = "DTM01_PCR_" + el + "_RDN2008_TM33.ZIP";

                        request = FVG_Server_DTM_GB_5000 + FileNameZIP;
                        request1 = FVG_Server_DTM_GB_5000 + FileNameZIP1;
                        request2 = FVG_Server_DTM_6708_5000 + FileNameZIP2;
                        request3 = FVG_Server_DTM_6708_5000 + FileNameZIP3;

                        fullNomeFileZIP = saveFolder + FileNameZIP;
                        fullNomeFileZIP_6708 = saveFolder + FileNameZIP2;
                    }
                    else
                    {
                        // Raster case: the last character is replaced by 0, so "550603" and
                        // "550600" both map to ctrn550600.zip, with CTRN550600.zip as the
                        // fallback. The length test always holds for codes coming from Download.
                        if (el.Length == 6) el = el.Substring(0, 5) + "0";

                        // GB
                        FileNameZIP = "ctrn" + el + ".zip"; // minuscolo!

                        // GB
                        FileNameZIP1 = "CTRN" + el + ".zip"; // maiuscolo

                        request = FVG_Server_CTRN_RASTER_5000 + FileNameZIP;
                        request1 = FVG_Server_CTRN_RASTER_5000 + FileNameZIP1;
                        // The raster set has one folder, so the EPSG-specific pair just repeats
                        // the GB pair and both EPSG values fetch the same URLs into the same path.
                        request2 = request;
                        request3 = request1;
                        fullNomeFileZIP_6708 = saveFolder + FileNameZIP;

                        fullNomeFileZIP = saveFolder + FileNameZIP;
                    }
                }
            }

            try
            {
                // WebClient.DownloadFile blocks until it finishes and throws on HTTP errors such
                // as 404, which is what moves control on to the next candidate.
                using (WebClient client = new WebClient())
                {
                    // Only the value 3004 selects the GB pair; any other EPSG value, not just
                    // 6708, selects the second pair and its target path.
                    if (EPSG == 3004)
                        client.DownloadFile(request, fullNomeFileZIP);
                    else
                        client.DownloadFile(request2, fullNomeFileZIP_6708);
                }
            }
            catch
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        if (EPSG == 3004)
                            client.DownloadFile(request1, fullNomeFileZIP);
                        else
                            client.DownloadFile(request3, fullNomeFileZIP_6708); 
                    }
                }
                catch
                {
                    // From here on EPSG no longer matters, and every remaining candidate is
                    // written to fullNomeFileZIP.
                    try
                    {
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(request4, fullNomeFileZIP);
                        }
                    }
                    catch
                    {
                        try
                        {
                            using (WebClient client = new WebClient())
                            {
                                client.DownloadFile(request5, fullNomeFileZIP);
                            }
                        }
                        catch
                        {
                            try
                            {
                                using (WebClient client = new WebClient())
                                {
                                    client.DownloadFile(request6, fullNomeFileZIP);
                                }
                            }
                            catch
                            {
                                try
                                {
                                    using (WebClient client = new WebClient())
                                    {
                                        client.DownloadFile(request7, fullNomeFileZIP);
                                    }
                                }
                                catch
                                {
                                    try
                                    {
                                        using (WebClient client = new WebClient())
                                        {
                                            client.DownloadFile(request8, fullNomeFileZIP);
                                        }
                                    }
                                    catch
                                    {
                                        // Each catch is untyped, so a bad folder, a write error
                                        // and a missing remote file all end the same way, in 0.
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
            } // brace del catch principale

            return 1;
        }

        /// <summary>
        /// Fetches the file for one 1:25000 sheet code. Dashes become underscores for the DXF, DTM
        /// and raster names, so "055-060" becomes "055_060", while FCN names use the raw code.
        /// Returns 1 immediately if the target file already exists, otherwise 1 at the first
        /// candidate that downloads and 0 when all fail.
        /// </summary>
        private int DownloadTavoletta(string tav, DOWNLOAD_TYPE dw_type)
        {
            string cod = tav.Replace("-", "_");

            string FileNameZIP = "";
            string FileNameZIP1 = "";
            string FileNameZIP2 = "";
            string FileNameZIP3 = "";
            string FileNameZIP4 = "";
            string FileNameZIP5 = "";

            string request = "";
            string request1 = "";
            string request2 = "";
            string request3 = "";
            string request4 = "";
            string request5 = "";

            // For example, "055-060" gives DXF_055_060_Q_3004.ZIP in the GB folder or
            // DXF_055_060_Q_RDN2008_TM33.ZIP in the 6708 folder, each with a lower-case .zip
            // fallback.
            if (dw_type == DOWNLOAD_TYPE.DXF_25000)
            {
                // GB : DXF_055_060_Q_3004.ZIP
                FileNameZIP = "DXF_" + cod + "_Q_3004.ZIP";

                // GB : DXF_055_060_Q_3004.zip
                FileNameZIP1 = "DXF_" + cod + "_Q_3004.zip";

                // 6708 : DXF_055_060_Q_RDN2008_TM33.ZIP
                FileNameZIP2 = "DXF_" + cod + "_Q_RDN2008_TM33.ZIP";

                // 6708 : DXF_055_060_Q_RDN2008_TM33.zip
                FileNameZIP3 = "DXF_" + cod + "_Q_RDN2008_TM33.zip";

                request = FVG_Server_DXF_GB_25000 + FileNameZIP;
                request1 = FVG_Server_DXF_GB_25000 + FileNameZIP1;

                request2 = FVG_Server_DXF_6708_25000 + FileNameZIP2;
                request3 = FVG_Server_DXF_6708_25000 + FileNameZIP3;
            }
            else
            {
                if (dw_type == DOWNLOAD_TYPE.FCN_25000)
                {
                    // Uses the raw tav without dash replacement; for example, "068" gives
                    // f00068g.dat.zip, then F00068G.dat.zip, F00068G.DAT.zip and F00068G.DAT.ZIP
                    // in the single FCN folder.
                    FileNameZIP = "f00" + tav + "g.dat.zip";

                    FileNameZIP1 = "F00" + tav + "G.dat.zip";

                    FileNameZIP4 = "F00" + tav + "G.DAT.zip";

                    FileNameZIP5 = "F00" + tav + "G.DAT.ZIP";

                    request = FVG_Server_FCN_GB_25000 + FileNameZIP;
                    request1 = FVG_Server_FCN_GB_25000 + FileNameZIP1;
                    request4 = FVG_Server_FCN_GB_25000 + FileNameZIP4;
                    request5 = FVG_Server_FCN_GB_25000 + FileNameZIP5;
                    // FileNameZIP2 and the second pair copy the first, so both EPSG values try the
                    // same URLs and save under the same name. request4 and request5 are filled
                    // only in this branch.
                    FileNameZIP2 = FileNameZIP;
                    request2 = request;
                    request3 = request1;
                }
                else
                {
                    if (dw_type == DOWNLOAD_TYPE.DTM_25000)
                    {

                        // For example, "055_060" gives DTM10_PCR_055_060_3004.zip under the GB
                        // base or DTM10_PCR_055_060_RDN2008_TM33.zip under the 6708 base, with
                        // upper-case .ZIP as the fallback.
                        FileNameZIP = "DTM10_PCR_" + cod + "_3004.zip";

                        FileNameZIP1 = "DTM10_PCR_" + cod + "_3004.ZIP";

                        FileNameZIP2 = "DTM10_PCR_" + cod + "_RDN2008_TM33.zip";

                        FileNameZIP3 = "DTM10_PCR_" + cod + "_RDN2008_TM33.ZIP";

                        request = FVG_Server_DTM_GB_25000 + FileNameZIP;
                        request1 = FVG_Server_DTM_GB_25000 + FileNameZIP1;
                        request2 = FVG_Server_DTM_6708_25000 + FileNameZIP2;
                        request3 = FVG_Server_DTM_6708_25000 + FileNameZIP3;
                    }
                    else
                    {
                        // Only the first three characters of the converted code are used, so
                        // "055_060" gives crn25_055.zip. Every sheet sharing that prefix maps to
                        // the same file, and the existence check below then skips the repeats. A
                        // code shorter than three characters throws here, outside any catch.
                        string fg = cod.Substring(0, 3);

                        FileNameZIP = "crn25_" + fg + ".zip";

                        FileNameZIP1 = "CRN25_" + fg + ".zip";

                        request = FVG_Server_CRN_RASTER_25000 + FileNameZIP;
                        request1 = FVG_Server_CRN_RASTER_25000 + FileNameZIP1;
                        FileNameZIP2 = FileNameZIP;
                        request2 = request;
                        request3 = request1;
                    }
                }
            }

            // The local name follows EPSG alone: 6708 uses FileNameZIP2, and any other value uses
            // FileNameZIP. The downloaded content keeps that name even when a fallback spelling is
            // the one that succeeds.
            string pathNome = saveFolder + @"\" + FileNameZIP;

            // 6708 gestione filename
            if (EPSG == 6708)
            {
                pathNome = saveFolder + @"\" + FileNameZIP2;
            }

            // norme old style
            if (File.Exists(pathNome))
            {
                return 1;
            }

            // The same fallback pattern as DownloadElemento, but with only two EPSG-independent
            // extras, request4 and request5. Outside FCN these are empty strings.
            try
            {
                using (WebClient client = new WebClient())
                {
                    if (EPSG == 3004)
                        client.DownloadFile(request, pathNome);
                    else
                        client.DownloadFile(request2, pathNome);
                }
            }
            catch
            {
                try
                {
                    using (WebClient client1 = new WebClient())
                    {
                        if (EPSG == 3004)
                            client1.DownloadFile(request1, pathNome);
                        else
                            client1.DownloadFile(request3, pathNome);
                    }
                }
                catch
                {
                    try
                    {
                        using (WebClient client1 = new WebClient())
                        {
                            client1.DownloadFile(request4, pathNome);
                        }
                    }
                    catch
                    {
                        try
                        {
                            using (WebClient client1 = new WebClient())
                            {
                                client1.DownloadFile(request5, pathNome);
                            }
                        }
                        catch
                        {
                            // This 0 reaches Download, which closes the wait form and stops
                            // processing any further rows.
                            return 0;
                        }
                    }
                }
            }

            // 1 is returned whether the first candidate or a later fallback wrote the file to
            // pathNome.
            return 1;
        }

        #endregion

        #endregion
    }
}
