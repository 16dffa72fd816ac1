/*
 * Manages a WFS session by loading a pipe-separated service list, fetching a service's
 * capabilities, choosing one feature type by name, building a bounding-box filter in that type's
 * default SRS and requesting the matching features. The steps share state on the instance and must
 * run in order: RetrieveCapabilities fills wfs_capabilities, SetWfsFeatureType reads it to set
 * wfs_type and curCapabiltyName, CreateFilterBound needs wfs_type to build filter, and GetFeature
 * sends curCapabiltyName with filter. Results are reported as 1 for success and 0 for failure
 * rather than by throwing, though some input errors still raise exceptions.
 */
using RaldaDor.WfsServiceClient;
using RaldaDor.WfsServiceClient.Enumerators;
using RaldaDor.WfsServiceClient.Errors;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.OgcFilterOperators;
using RaldaDor.WfsServiceClient.WfsEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galriDor
{
    public class WFS_Manager
    {
        private WfsFeature wfsFeature;
        private WfsFeatureType wfs_type;
        /// <summary>
        /// Created with the instance; RetrieveCapabilities sets its Url, and GetFeature later
        /// reuses the same client, so both requests go to the same endpoint.
        /// </summary>
        private WfsClient wfsClient = new WfsClient();
        private WfsCapabilities wfs_capabilities;

        /// <summary>
        /// Each corner holds two coordinates once CreateFilterBound runs; the axis order depends on
        /// the default SRS. The lists are cleared and refilled in place, so a reference taken
        /// through the property sees the new values.
        /// </summary>
        private List<double> filterLowerCorner = new List<double>();
        private List<double> filterUpperCorner = new List<double>();
        /// <summary>
        /// Null until CreateFilterBound reaches its end; GetFeature passes whatever is stored,
        /// including null.
        /// </summary>
        private WfsFilter filter;
        /// <summary>
        /// Each tuple holds the two fields of one accepted line from the service file, in file
        /// order.
        /// </summary>
        private List<Tuple<string, string>> _WFS_Services = new List<Tuple<string, string>>();
        private string errorMsg = "";
        /// <summary>
        /// Name of the feature type matched by SetWfsFeatureType, or empty after a failed match;
        /// this is the type name GetFeature requests.
        /// </summary>
        private string curCapabiltyName = "";

        public WfsFeature WfsFeature
        {
            get
            {
                return wfsFeature;
            }

            set
            {
                wfsFeature = value;
            }
        }

        public WfsFeatureType Wfs_type
        {
            get
            {
                return wfs_type;
            }

            set
            {
                wfs_type = value;
            }
        }

        public WfsClient WfsClient
        {
            get
            {
                return wfsClient;
            }

            set
            {
                wfsClient = value;
            }
        }

        public List<double> FilterLowerCorner
        {
            get
            {
                return filterLowerCorner;
            }

            set
            {
                filterLowerCorner = value;
            }
        }

        public List<double> FilterUpperCorner
        {
            get
            {
                return filterUpperCorner;
            }

            set
            {
                filterUpperCorner = value;
            }
        }

        public List<Tuple<string, string>> WFS_Services
        {
            get
            {
                return _WFS_Services;
            }

            set
            {
                _WFS_Services = value;
            }
        }

        public WfsCapabilities Wfs_capabilities
        {
            get
            {
                return wfs_capabilities;
            }

            set
            {
                wfs_capabilities = value;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }

            set
            {
                errorMsg = value;
            }
        }

        /// <summary>
        /// Function to load a WFS caalog and fill _WFS_Services List
        /// </summary>
        /// <param name="path">Path of the pipe separated fil cotaining the WFS services information</param>
        /// <returns>1 = ok 0 = some error occoured</returns>
        public int LoadWFS_ServicesFromFile(string path)
        {
            // Cleared first so a reload replaces the list; if reading fails partway, the entries
            // read before the failure stay in it.
            WFS_Services.Clear();
            System.IO.StreamReader myFile = new System.IO.StreamReader(path);
            if (myFile != null)
            {
                try
                {
                    string[] splitter = { "|" };
                    while (!myFile.EndOfStream)
                    {
                        // Splits on every "|" without trimming, so "a|b" gives two parts, "|b"
                        // gives an empty first part, and "a|b|c" gives three.
                        string[] myLine = myFile.ReadLine().Split(splitter, System.StringSplitOptions.None);
                        // Only lines with exactly two parts are kept; lines with no pipe or with
                        // extra pipes are skipped without error.
                        if (myLine.Length == 2)
                            WFS_Services.Add(new Tuple<string, string>(myLine[0], myLine[1]));

                    }
                    myFile.Close();
                    // Returns 1 even when no line was accepted and the list is empty.
                    return 1;
                }
                catch (Exception)
                {
                    myFile.Close();
                    return 0;
                }
            }
            return 0;

        }

        internal int RetrieveCapabilities(string url)
        {
            try
            {
                // The URL is stored on the client before the request, so it stays set for later
                // calls even if this one fails.
                wfsClient.Url = url;
                wfs_capabilities = wfsClient.GetCapabilities();
                return 1;
            }
            catch (WfsClientException)
            {
                // Only WfsClientException is caught; wfs_capabilities keeps its previous value
                // because the assignment never happened.
                return 0;
            }

        }

        internal int SetWfsFeatureType(string selCapability)
        {
            // Reset first so a failed lookup cannot leave a previous type selected; this method
            // needs wfs_capabilities from a successful RetrieveCapabilities.
            Wfs_type = null;
            foreach (WfsFeatureType t in wfs_capabilities.FeatureTypes.Items)
            {
                // String equality is exact and case-sensitive; the first matching type wins.
                if (t.Name == selCapability)
                {
                    Wfs_type = t;
                    break;
                }

            }

            if (Wfs_type == null)
            {
                curCapabiltyName = "";
                return 0;
            }
            else
            {
                curCapabiltyName = selCapability; 
                return 1;
            }
           
        }

        internal bool IsDefaultSRS_Geographic()
        {
            // The substring checks accept both the "EPSG::4326" form and the "EPSG:4326" form of
            // the URI; with no type selected the answer is false.
            if (wfs_type != null)
                if (wfs_type.DefaultSRS.Uri.ToString().Contains("EPSG::4326") || wfs_type.DefaultSRS.Uri.ToString().Contains("EPSG:4326"))
                {
                    return true;
                }

            return false;
        }

        internal bool IsDefaultSRS_EPSG3004()
        {
            if (wfs_type != null)
                if (wfs_type.DefaultSRS.Uri.ToString().Contains("EPSG::3004") || wfs_type.DefaultSRS.Uri.ToString().Contains("EPSG:3004"))
                {
                    return true;
                }

            return false;
        }

        internal int CreateFilterBound(string up, string down, string left, string right)
        {
            if (wfs_type == null)
            {
                return 0;
            }

            FilterLowerCorner.Clear();
            FilterUpperCorner.Clear();
            filter = null;

            // In EPSG 4326 the corners are stored y before x, otherwise x before y. For example up
            // 46, down 45, left 9, right 10 gives lower (45, 9) and upper (46, 10) in 4326, and
            // lower (9, 45) and upper (10, 46) in other SRSs.
            if (IsDefaultSRS_Geographic())
            {
                FilterLowerCorner.Add(System.Convert.ToDouble(down));
                FilterLowerCorner.Add(System.Convert.ToDouble(left));
            }
            else
            {
                FilterLowerCorner.Add(System.Convert.ToDouble(left));
                FilterLowerCorner.Add(System.Convert.ToDouble(down));

            }

            if (IsDefaultSRS_Geographic())
            {
                FilterUpperCorner.Add(System.Convert.ToDouble(up));
                FilterUpperCorner.Add(System.Convert.ToDouble(right));
            }
            else
            {
                FilterUpperCorner.Add(System.Convert.ToDouble(right));
                FilterUpperCorner.Add(System.Convert.ToDouble(up));

            }

            // Dimension 2 matches the two values stored per corner, and both corners share the
            // type's default SRS.
            GmlSRSReferenceGroup srsGroup = new GmlSRSReferenceGroup(wfs_type.DefaultSRS.Uri, 2);

            List<OgcFilterOperator> filterItems = new List<OgcFilterOperator>()
            {            
                new SpatialBBOX(
                    new GmlEnvelope(
                        new GmlDirectPosition(FilterLowerCorner, srsGroup),
                        new GmlDirectPosition(FilterUpperCorner, srsGroup),
                        srsGroup))
            };

            // defines a filter to restrict the features which will be retrieved
            filter = new WfsFilter(filterItems);

            return 1;



        }

        internal WfsFeature GetFeature()
        {

            // Sends the type name saved by SetWfsFeatureType and the filter as stored, so without
            // a prior CreateFilterBound the request carries a null filter.
            return wfsClient.GetFeature(curCapabiltyName, filter);

        }

        /// <summary>
        /// Returns the part of the default SRS URI from the first "EPSG" onward, for example
        /// "urn:ogc:def:crs:EPSG::3004" gives "EPSG::3004". The match is case-sensitive, so a URI
        /// with no uppercase "EPSG" is returned whole, and with no type selected the result is
        /// empty.
        /// </summary>
        internal string getDeafaultSRS()
        {
            string res = "";
            if (wfs_type == null) { return ""; }

            var strSRS = wfs_type.DefaultSRS.Uri.ToString();

            if (strSRS.Contains("EPSG"))
            {
                int pos = strSRS.IndexOf("EPSG", 0);
                res = strSRS.Substring(pos);

            }
            else
            {
                res = strSRS;
            }

            return res;
        }
    }
}
