/*
 * WCS 1.0.0 client on top of the shared OGC base. Each public call builds KVP pairs and sends them
 * through the base's Request or RequestFile, then reads the XML answer into plain entity classes,
 * matching elements by local name. GetCapabilities gives the coverage briefs;
 * GetCoverageDescription gives each offering's grid, envelope, CRS lists and formats.
 * DownloadCoverage writes the GetCoverage bytes to a file through the base's Download. The
 * WcsCRSList values a description fills are the type DownloadCoverage takes for its CRS arguments.
 * Failures come out as WcsClientException, which carries a WcsApiError when the server sent an
 * exception report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using RaldaDor.GmlLib;
using RaldaDor.GmlLib.GmlEntities;
using RaldaDor.WcsServiceClient.Errors;
using RaldaDor.WcsServiceClient.WcsEntities;

namespace RaldaDor.WcsServiceClient
{
    /// <summary>WCS 1.0.0 client: GetCapabilities, DescribeCoverage and GetCoverage as KVP GET requests on Url.</summary>
    public class WcsClient : OwsDownloadClient
    {
        public string Version { get; } = "1.0.0";

        /// <summary>
        /// Failure wraps a transport or XML failure, keeping the cause as inner; Refusal turns an
        /// exception report's code and text into the API-error form, so callers can test
        /// IsApiError.
        /// </summary>
        protected override Exception Failure(string message, Exception inner) { return new WcsClientException(message, inner); }
        protected override Exception Refusal(string code, string message) { return new WcsClientException(new WcsApiError { Code = code, Message = message }); }

        public WcsCapabilities GetCapabilities()
        {
            // Request has already thrown on an exception report, so Root here is a capabilities
            // document.
            return WcsCapabilities.Parse(Request(new[] { P("SERVICE", "WCS"), P("VERSION", Version), P("REQUEST", "GetCapabilities") }).Root);
        }

        public WcsCoverageDescription GetCoverageDescription(string coverage)
        {
            return WcsCoverageDescription.Parse(Request(new[] { P("SERVICE", "WCS"), P("VERSION", Version), P("REQUEST", "DescribeCoverage"), P("COVERAGE", coverage) }).Root);
        }

        /// <summary>Saves the coverage to outFile; the first CRS of each list is sent as CRS and RESPONSE_CRS.</summary>
        public void DownloadCoverage(string coverage, string format, WcsCRSList requestCrs, WcsCRSList responseCrs, int width, int height, string outFile, WcsBBOX bbox)
        {
            // Download writes the lambda's bytes to outFile and raises OnProgressEvent in its
            // finally block, so subscribers hear of failures too before the exception is rethrown.
            Download(outFile, () =>
            {
                var ic = CultureInfo.InvariantCulture;
                var kvp = new List<KeyValuePair<string, string>> { P("SERVICE", "WCS"), P("VERSION", Version), P("REQUEST", "GetCoverage"), P("COVERAGE", coverage) };
                // An empty or null requestCrs sends an empty CRS value. RESPONSE_CRS falls back to
                // the request CRS: requestCrs {EPSG:4326, EPSG:3857} with responseCrs null sends
                // CRS=EPSG:4326 and RESPONSE_CRS=EPSG:4326.
                string crs = requestCrs?.Items.FirstOrDefault() ?? "";
                kvp.Add(P("CRS", crs));
                kvp.Add(P("RESPONSE_CRS", responseCrs?.Items.FirstOrDefault() ?? crs));
                // Sent as minx,miny,maxx,maxy, formatted by WcsBBOX.ToString.
                kvp.Add(P("BBOX", bbox.ToString()));
                kvp.Add(P("WIDTH", width.ToString(ic)));
                kvp.Add(P("HEIGHT", height.ToString(ic)));
                kvp.Add(P("FORMAT", format));
                // RequestFile throws when the server answers XML, so only non-XML coverage bytes
                // ever reach the file.
                return RequestFile(kvp, "a coverage");
            });
        }
    }
}

namespace RaldaDor.WcsServiceClient.Errors
{
    public class WcsApiError : OwsApiError { }
    public class WcsClientException : OwsClientException
    {
        public WcsClientException(string message, Exception inner = null) : base(message, inner) { }
        public WcsClientException(WcsApiError e) : base(e) { }
    }
}

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsCapabilities
    {
        public WcsContentMetadata ContentMetadata { get; } = new WcsContentMetadata();
        internal static WcsCapabilities Parse(XElement root)
        {
            var c = new WcsCapabilities();
            // Child and Children are null-tolerant, so an answer without ContentMetadata yields an
            // empty brief list rather than an exception.
            foreach (var b in root.Child("ContentMetadata").Children("CoverageOfferingBrief"))
                c.ContentMetadata.CoverageOfferingBriefs.Items.Add(new WcsCoverageOfferingBrief { Name = b.ChildValue("name"), Label = b.ChildValue("label"), Description = b.ChildValue("description") });
            return c;
        }
    }
    public class WcsContentMetadata { public WcsCoverageOfferingBriefs CoverageOfferingBriefs { get; } = new WcsCoverageOfferingBriefs(); }
    public class WcsCoverageOfferingBriefs { public List<WcsCoverageOfferingBrief> Items { get; } = new List<WcsCoverageOfferingBrief>(); }
    public class WcsCoverageOfferingBrief
    {
        public string Name { get; set; } = "";
        public string Label { get; set; } = "";
        public string Description { get; set; } = "";
        public override string ToString() { return Name; }
    }

    public class WcsCoverageDescription
    {
        public List<WcsCoverageOffering> Items { get; } = new List<WcsCoverageOffering>();
        internal static WcsCoverageDescription Parse(XElement root)
        {
            var d = new WcsCoverageDescription();
            foreach (var o in root.Children("CoverageOffering"))
            {
                var c = new WcsCoverageOffering { Name = o.ChildValue("name"), Label = o.ChildValue("label") };
                // Takes the first RectifiedGrid or Grid under spatialDomain; when either level is
                // missing, grid is null and the offering keeps its default empty grid.
                var grid = o.Child("domainSet").Child("spatialDomain")?.Elements().FirstOrDefault(e => e.Name.LocalName == "RectifiedGrid" || e.Name.LocalName == "Grid");
                if (grid != null)
                {
                    // A missing or non-numeric dimension attribute leaves Dimension at 0.
                    int dim; int.TryParse((string)grid.Attribute("dimension"), out dim);
                    var g = c.DomainSet.SpatialDomain.Grid; g.Dimension = dim;
                    var env = grid.Find("GridEnvelope");
                    // Limits are read as doubles and truncated to int: a low of "0 0" and a high
                    // of "511 255" give [0,0] and [511,255].
                    if (env != null) { g.LowLimits = XmlExt.Doubles(env.ChildValue("low")).Select(v => (int)v).ToList(); g.HighLimits = XmlExt.Doubles(env.ChildValue("high")).Select(v => (int)v).ToList(); }
                    var org = grid.Child("origin"); if (org != null) g.Origin = new GmlPos(XmlExt.Doubles(org.Value));
                    foreach (var v in grid.Children("offsetVector")) g.OffsetVectors.Add(new GmlOffsetVector { Pos = new GmlPos(XmlExt.Doubles(v.Value)) });
                }
                // The chain is null-safe, so an offering without an Envelope just keeps an empty
                // Envelope list.
                var envelope = o.Child("domainSet").Child("spatialDomain").Child("Envelope");
                if (envelope != null) foreach (var p in envelope.Children("pos")) c.DomainSet.SpatialDomain.Envelope.Add(new GmlPos(XmlExt.Doubles(p.Value)));
                var crs = o.Child("supportedCRSs");
                // requestCRSs entries are merged into RequestResponseCRSs after the
                // requestResponseCRSs ones. A missing supportedCRSs gives empty lists.
                foreach (var r in crs.Children("requestResponseCRSs").Concat(crs.Children("requestCRSs"))) c.SupportedCRSs.RequestResponseCRSs.AddText(r.Value);
                foreach (var r in crs.Children("nativeCRSs")) c.SupportedCRSs.NativeCRSs.AddText(r.Value);
                // A formats element may list several names separated by whitespace; each becomes
                // its own WcsFormats. The cast is needed because Items is exposed as IEnumerable.
                foreach (var f in o.Child("supportedFormats").Children("formats")) foreach (var n in f.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) ((List<WcsFormats>)c.SupportedFormats.Items).Add(new WcsFormats { Name = n });
                d.Items.Add(c);
            }
            return d;
        }
    }

    public class WcsCoverageOffering
    {
        public string Name { get; set; } = "";
        public string Label { get; set; } = "";
        public WcsDomainSet DomainSet { get; } = new WcsDomainSet();
        public WcsSupportedCRSs SupportedCRSs { get; } = new WcsSupportedCRSs();
        public WcsSupportedFormats SupportedFormats { get; } = new WcsSupportedFormats();
    }
    public class WcsDomainSet { public WcsSpatialDomain SpatialDomain { get; } = new WcsSpatialDomain(); }
    public class WcsSpatialDomain
    {
        public GmlRectifiedGrid Grid { get; } = new GmlRectifiedGrid();
        public List<GmlPos> Envelope { get; } = new List<GmlPos>();
    }
    public class WcsSupportedCRSs
    {
        public WcsCRSList RequestResponseCRSs { get; } = new WcsCRSList();
        public WcsCRSList NativeCRSs { get; } = new WcsCRSList();
    }
    /// <summary>A list of CRS names (EPSG:nnnn); ToString gives them space separated.</summary>
    public class WcsCRSList
    {
        public List<string> Items { get; } = new List<string>();
        /// <summary>
        /// Splits on whitespace, so the text "EPSG:4326 EPSG:3857" adds two items; blank text adds
        /// none.
        /// </summary>
        internal void AddText(string t) { Items.AddRange(t.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
        public override string ToString() { return string.Join(" ", Items); }
    }
    public class WcsSupportedFormats { public IEnumerable<WcsFormats> Items { get; } = new List<WcsFormats>(); }
    public class WcsFormats { public string Name { get; set; } = ""; public override string ToString() { return Name; } }

    public class WcsBBOX
    {
        public double MinX { get; } public double MinY { get; } public double MaxX { get; } public double MaxY { get; }
        public WcsBBOX(double minx, double miny, double maxx, double maxy) { MinX = minx; MinY = miny; MaxX = maxx; MaxY = maxy; }
        public override string ToString()
        {
            var ic = CultureInfo.InvariantCulture;
            // "R" round-trips each double exactly, and the invariant culture keeps '.' as the
            // decimal point, since ',' already separates the four values.
            return MinX.ToString("R", ic) + "," + MinY.ToString("R", ic) + "," + MaxX.ToString("R", ic) + "," + MaxY.ToString("R", ic);
        }
    }
}
