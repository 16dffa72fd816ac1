/*
 * Sends WMS 1.3.0 GetCapabilities, GetMap and GetLegendGraphic requests through the
 * OwsDownloadClient base and reads the capabilities XML into an object tree. WmsCapabilities.Parse
 * fills the service limits, one entry per recognised operation and the layer tree. WmsLayer.Parse
 * builds that tree recursively, passing inherited CRSs and styles down to each child.
 * GetNamedLayers flattens the tree to the layers that have names; such names, a CRS and a WmsBBOX
 * are what DownloadMap takes. Map images go through Download, while legend images are written
 * straight to the output file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaDor.GmlLib;
using RaldaDor.WmsServiceClient.Definitions;
using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.Interface;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient
{
    /// <summary>
    /// WMS 1.3.0 client: GetCapabilities, GetMap and GetLegendGraphic as KVP GET requests on Url.
    /// </summary>
    public class WmsClient : OwsDownloadClient, IWmsClient
    {
        /// <summary>
        /// Sent as VERSION on every request.
        /// </summary>
        public string Version { get; } = "1.3.0";

        /// <summary>
        /// Build WmsClientException for a failure message with its inner exception, or for a
        /// service code and message carried in a WmsApiError.
        /// </summary>
        protected override Exception Failure(string message, Exception inner) { return new WmsClientException(message, inner); }
        protected override Exception Refusal(string code, string message) { return new WmsClientException(new WmsApiError { Code = code, Message = message }); }

        public WmsCapabilities GetCapabilities()
        {
            var doc = Request(new[] { P("SERVICE", "WMS"), P("VERSION", Version), P("REQUEST", "GetCapabilities") });
            // A null document becomes a WmsClientException before Parse reads its root.
            if (doc == null) throw new WmsClientException("The service did not answer with capabilities");
            return WmsCapabilities.Parse(doc.Root);
        }

        /// <summary>
        /// Saves the map image to outFile. The bbox goes out in the order given (lat/lon order is
        /// the caller's choice for geographic CRSs, as WMS 1.3.0 wants).
        /// </summary>
        public void DownloadMap(List<string> layers, string crs, List<string> styles, int width, int height, string format, WmsBBOX bbox, string outFile)
        {
            // The request is built inside the lambda given to Download, with RequestFile told to
            // expect an image. Layers and styles are joined by commas in order, so ["a","b"]
            // becomes "a,b"; a null styles list sends an empty STYLES value; width and height use
            // invariant culture.
            Download(outFile, () => RequestFile(new[] {
                    P("SERVICE", "WMS"), P("VERSION", Version), P("REQUEST", "GetMap"),
                    P("LAYERS", string.Join(",", layers)), P("STYLES", string.Join(",", styles ?? new List<string>())),
                    P("CRS", crs), P("BBOX", bbox.ToString()), P("WIDTH", width.ToString(CultureInfo.InvariantCulture)),
                    P("HEIGHT", height.ToString(CultureInfo.InvariantCulture)), P("FORMAT", format) }, "an image"));
        }

        /// <summary>Saves the legend image of a layer; sld_version 1.1.0 is sent when withSldVersion is true.</summary>
        public void DownloadLegend(string layer, string format, bool withSldVersion, string outFile)
        {
            var kvp = new List<KeyValuePair<string, string>> { P("SERVICE", "WMS"), P("VERSION", Version), P("REQUEST", "GetLegendGraphic"), P("LAYER", layer), P("FORMAT", format) };
            if (withSldVersion) kvp.Add(P("SLD_VERSION", "1.1.0"));
            // Unlike DownloadMap, the legend bytes are written directly with File.WriteAllBytes,
            // replacing any file at outFile, without going through Download.
            File.WriteAllBytes(outFile, RequestFile(kvp, "an image"));
        }
    }
}

namespace RaldaDor.WmsServiceClient.Interface
{
    using RaldaDor.WmsServiceClient.WmsEntities;
    /// <summary>
    /// Contract met by WmsClient; Url is the service address the requests use.
    /// </summary>
    public interface IWmsClient
    {
        string Url { get; set; }
        WmsCapabilities GetCapabilities();
        void DownloadMap(List<string> layers, string crs, List<string> styles, int width, int height, string format, WmsBBOX bbox, string outFile);
        void DownloadLegend(string layer, string format, bool withSldVersion, string outFile);
    }
}

namespace RaldaDor.WmsServiceClient.Definitions
{
    /// <summary>
    /// WmsCapabilities.Parse maps Request child elements onto these names with Enum.TryParse, so an
    /// operation not listed here is skipped.
    /// </summary>
    public enum WmsOperation { GetCapabilities, GetMap, GetFeatureInfo, GetLegendGraphic, DescribeLayer, GetStyles }
}

namespace RaldaDor.WmsServiceClient.Errors
{
    public class WmsApiError : OwsApiError { }

    public class WmsClientException : OwsClientException
    {
        public WmsClientException(string message, Exception inner = null) : base(message, inner) { }
        public WmsClientException(WmsApiError error) : base(error) { }
    }
}

namespace RaldaDor.WmsServiceClient.OwsEntities
{
    /// <summary>An xlink:href online resource of a service or operation.</summary>
    public class OwsOnlineResource
    {
        public string Href { get; set; } = "";
        internal static OwsOnlineResource From(XElement e)
        {
            // Takes the first attribute whose local name is href, whatever its namespace; a null
            // element or a missing attribute gives an empty Href instead of null.
            var a = e?.Attributes().FirstOrDefault(x => x.Name.LocalName == "href");
            return new OwsOnlineResource { Href = a?.Value ?? "" };
        }
    }
}

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    using RaldaDor.WmsServiceClient.OwsEntities;

    public class WmsCapabilities
    {
        public string Version { get; set; } = "";
        public WmsService Service { get; set; } = new WmsService();
        public WmsCapability Capability { get; set; } = new WmsCapability();

        internal static WmsCapabilities Parse(XElement root)
        {
            var c = new WmsCapabilities { Version = (string)root.Attribute("version") ?? "" };
            var s = root.Child("Service");
            c.Service.Title = s.ChildValue("Title");
            c.Service.Abstract = s.ChildValue("Abstract");
            int v;
            // MaxWidth and MaxHeight stay 0 when missing or not an integer.
            if (int.TryParse(s.ChildValue("MaxWidth"), out v)) c.Service.MaxWidth = v;
            if (int.TryParse(s.ChildValue("MaxHeight"), out v)) c.Service.MaxHeight = v;
            var cap = root.Child("Capability");
            // A missing Request element yields no operations rather than an exception.
            foreach (var op in cap.Child("Request")?.Elements() ?? Enumerable.Empty<XElement>())
            {
                WmsOperation kind;
                // Enum.TryParse is called without ignoreCase, so GetMap maps to
                // WmsOperation.GetMap while unknown or differently cased names are skipped.
                if (!Enum.TryParse(op.Name.LocalName, out kind)) continue;
                var t = new WmsOperationType();
                foreach (var f in op.Children("Format")) t.Formats.Items.Add(new WmsFormat { Name = f.Value.Trim() });
                t.OnlineResource = OwsOnlineResource.From(op.Find("OnlineResource"));
                // Keyed by operation, so a repeated element replaces the earlier entry.
                c.Capability.Request.OperationTypes[kind] = t;
            }
            var top = cap.Child("Layer");
            // Without a top Layer, Capability.Layer stays null.
            if (top != null) c.Capability.Layer = WmsLayer.Parse(top, null);
            return c;
        }
    }

    public class WmsService
    {
        public string Title { get; set; } = "";
        public string Abstract { get; set; } = "";
        public int MaxWidth { get; set; }
        public int MaxHeight { get; set; }
    }

    public class WmsCapability
    {
        public WmsRequest Request { get; set; } = new WmsRequest();
        public WmsLayer Layer { get; set; }

        /// <summary>Every layer of the tree that has a Name (only those can be requested).</summary>
        public WmsLayers GetNamedLayers()
        {
            var res = new WmsLayers();
            // Depth-first, parent before children; a layer without a name is not added, but its
            // children are still visited, and a null root gives an empty list.
            void Walk(WmsLayer l) { if (l == null) return; if (!string.IsNullOrEmpty(l.Name)) res.Items.Add(l); foreach (var k in l.Layers) Walk(k); }
            Walk(Layer);
            return res;
        }
    }

    public class WmsRequest
    {
        public Dictionary<WmsOperation, WmsOperationType> OperationTypes { get; } = new Dictionary<WmsOperation, WmsOperationType>();
    }

    public class WmsOperationType
    {
        public WmsFormats Formats { get; } = new WmsFormats();
        public OwsOnlineResource OnlineResource { get; set; }
    }

    public class WmsFormats { public List<WmsFormat> Items { get; } = new List<WmsFormat>(); }
    public class WmsFormat { public string Name { get; set; } = ""; public override string ToString() { return Name; } }

    public class WmsLayers { public List<WmsLayer> Items { get; } = new List<WmsLayer>(); }

    public class WmsStyle { public string Name { get; set; } = ""; public string Title { get; set; } = ""; }
    public class WmsStyles { public List<WmsStyle> Items { get; } = new List<WmsStyle>(); }
    public class WmsCRSs { public List<Uri> Items { get; } = new List<Uri>(); }

    public class WmsLayer
    {
        public string Name { get; set; } = "";
        public string Title { get; set; } = "";
        public string Abstract { get; set; } = "";
        public WmsStyles Styles { get; } = new WmsStyles();
        public WmsCRSs CRSs { get; } = new WmsCRSs();
        public List<WmsLayer> Layers { get; } = new List<WmsLayer>();

        /// <summary>Reads a layer; CRSs and styles of the parent are inherited, as WMS 1.3.0 lays down.</summary>
        internal static WmsLayer Parse(XElement e, WmsLayer parent)
        {
            var l = new WmsLayer { Name = e.ChildValue("Name"), Title = e.ChildValue("Title"), Abstract = e.ChildValue("Abstract") };
            // Inherited CRSs and styles are copied first, so they come before the layer's own
            // entries in both lists.
            if (parent != null) { l.CRSs.Items.AddRange(parent.CRSs.Items); l.Styles.Items.AddRange(parent.Styles.Items); }
            // Both CRS and SRS elements are read, CRS first.
            foreach (var c in e.Children("CRS").Concat(e.Children("SRS")))
            {
                Uri u;
                // A CRS is added only when it parses as an absolute URI and its original text is
                // not already present: if the parent lists X and the child lists X and Y, the
                // child ends with X then Y.
                if (Uri.TryCreate(c.Value.Trim(), UriKind.Absolute, out u) && !l.CRSs.Items.Any(x => x.OriginalString == u.OriginalString)) l.CRSs.Items.Add(u);
            }
            // Styles are appended without a duplicate check, so a style repeated from the parent
            // appears twice.
            foreach (var s in e.Children("Style")) l.Styles.Items.Add(new WmsStyle { Name = s.ChildValue("Name"), Title = s.ChildValue("Title") });
            // Each child is parsed with this layer as parent, so inheritance reaches every level.
            foreach (var k in e.Children("Layer")) l.Layers.Add(Parse(k, l));
            return l;
        }
        /// <summary>
        /// Shows the Title, not the Name.
        /// </summary>
        public override string ToString() { return Title; }
    }

    public class WmsBBOX
    {
        /// <summary>
        /// The four values are kept as given; nothing reorders or swaps them.
        /// </summary>
        public double A { get; } public double B { get; } public double C { get; } public double D { get; }
        /// <summary>The four values in the order they are sent: minx/miny/maxx/maxy of the CRS axis order.</summary>
        public WmsBBOX(double a, double b, double c, double d) { A = a; B = b; C = c; D = d; }
        public override string ToString()
        {
            var ic = CultureInfo.InvariantCulture;
            // Joins the values with commas using round-trip format and invariant culture: (1.5, 2,
            // 3, 4.25) becomes "1.5,2,3,4.25", with no decimal commas to clash with the
            // separators.
            return A.ToString("R", ic) + "," + B.ToString("R", ic) + "," + C.ToString("R", ic) + "," + D.ToString("R", ic);
        }
    }
}
