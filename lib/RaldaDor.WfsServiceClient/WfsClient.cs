/*
 * Builds WFS 1.1.0 key-value requests through the OwsClient base and turns the XML answers into
 * plain objects. GetCapabilities passes the answer's root to WfsCapabilities.Parse. GetFeature can
 * serialize a WfsFilter, whose operators such as SpatialBBOX write ogc elements around a
 * GmlEnvelope, and hands the answer to WfsFeature.Parse. That parser walks the feature members,
 * keeps leaf properties as text and sends the first GML child it meets to GmlGeometry.Parse.
 * GmlGeometry.Parse recurses into multi geometries and reads coordinates from posList, pos or
 * coordinates. The Gml and Ogc namespaces declared here are shared by the filter writers and the
 * feature reader.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using RaldaDor.GmlLib;
using RaldaDor.WfsServiceClient.Enumerators;
using RaldaDor.WfsServiceClient.Errors;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.WfsEntities;

namespace RaldaDor.WfsServiceClient
{
    /// <summary>WFS 1.1.0 client: GetCapabilities and GetFeature (ogc:Filter in the FILTER parameter), GML 3.1.1 answers.</summary>
    public class WfsClient : OwsClient
    {
        /// <summary>
        /// Sent as VERSION on every request; the property is get-only, so a client always sends
        /// this one value.
        /// </summary>
        public string Version { get; } = "1.1.0";

        /// <summary>
        /// Build WfsClientException in two forms: for a failure message with its inner exception,
        /// and for a service code and message carried in a WfsApiError.
        /// </summary>
        protected override Exception Failure(string message, Exception inner) { return new WfsClientException(message, inner); }
        protected override Exception Refusal(string code, string message) { return new WfsClientException(new WfsApiError { Code = code, Message = message }); }

        public WfsCapabilities GetCapabilities()
        {
            // Capabilities need only the three fixed parameters; no TYPENAME or FILTER is sent.
            var doc = Request(new[] { P("SERVICE", "WFS"), P("VERSION", Version), P("REQUEST", "GetCapabilities") });
            return WfsCapabilities.Parse(doc.Root);
        }

        /// <summary>Features of one type; a null filter asks for all of them.</summary>
        public WfsFeature GetFeature(string typeName, WfsFilter filter)
        {
            // TYPENAME goes out as given, and the same string labels the parsed result.
            var kvp = new List<KeyValuePair<string, string>> { P("SERVICE", "WFS"), P("VERSION", Version), P("REQUEST", "GetFeature"), P("TYPENAME", typeName) };
            // DisableFormatting writes the filter on one line with no indentation whitespace, so
            // the parameter value holds only the XML; without a filter the parameter is not added
            // at all.
            if (filter != null) kvp.Add(P("FILTER", filter.ToXml().ToString(SaveOptions.DisableFormatting)));
            var doc = Request(kvp);
            return WfsFeature.Parse(typeName, doc.Root);
        }
    }
}

namespace RaldaDor.WfsServiceClient.Enumerators
{
    /// <summary>
    /// Unknown is the zero value and so the default; GmlGeometry.Parse never assigns it and returns
    /// null for unrecognised elements.
    /// </summary>
    public enum GmlGeometryType { Unknown, Point, LineString, Polygon, MultiPoint, MultiLineString, MultiPolygon }
}

namespace RaldaDor.WfsServiceClient.Errors
{
    public class WfsApiError : OwsApiError { }
    public class WfsClientException : OwsClientException
    {
        public WfsClientException(string message, Exception inner = null) : base(message, inner) { }
        public WfsClientException(WfsApiError e) : base(e) { }
    }
}

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    /// <summary>
    /// Pairs an SRS name as a URI with its dimension, for a position to carry.
    /// </summary>
    public class GmlSRSReferenceGroup
    {
        public Uri SrsName { get; }
        public int SrsDimension { get; }
        public GmlSRSReferenceGroup(Uri srs, int dimension) { SrsName = srs; SrsDimension = dimension; }
    }

    public class GmlDirectPosition
    {
        public List<double> Values { get; }
        public GmlSRSReferenceGroup SRS { get; }
        /// <summary>
        /// Copies the incoming list, so later changes to the caller's list do not reach the
        /// position.
        /// </summary>
        public GmlDirectPosition(List<double> values, GmlSRSReferenceGroup srs) { Values = new List<double>(values); SRS = srs; }
        /// <summary>
        /// Writes the coordinates space-separated with round-trip format and invariant culture, so
        /// 10.5 and 45 become "10.5 45" whatever the machine's decimal separator.
        /// </summary>
        public override string ToString() { return string.Join(" ", Values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))); }
    }

    public class GmlEnvelope
    {
        public GmlDirectPosition LowerCorner { get; }
        public GmlDirectPosition UpperCorner { get; }
        public GmlSRSReferenceGroup SRS { get; }
        public GmlEnvelope(GmlDirectPosition lower, GmlDirectPosition upper, GmlSRSReferenceGroup srs) { LowerCorner = lower; UpperCorner = upper; SRS = srs; }
        /// <summary>
        /// Also used by WfsFilter for its gml prefix declaration and by WfsFeature.Parse to
        /// recognise geometry properties.
        /// </summary>
        internal static readonly XNamespace Gml = "http://www.opengis.net/gml";
        public XElement ToXml()
        {
            // Both corners are written through GmlDirectPosition.ToString, so each corner's value
            // count sets how many numbers the envelope carries.
            var e = new XElement(Gml + "Envelope", new XElement(Gml + "lowerCorner", LowerCorner.ToString()), new XElement(Gml + "upperCorner", UpperCorner.ToString()));
            // srsName is written only when a URI is present, using OriginalString so the text goes
            // out as it was given rather than in normalised URI form.
            if (SRS?.SrsName != null) e.SetAttributeValue("srsName", SRS.SrsName.OriginalString);
            return e;
        }
    }

    /// <summary>A GML geometry: Rings holds the vertex lists (one for a point or a line; exterior then interiors for a polygon); multi kinds hold Members.</summary>
    public class GmlGeometry
    {
        public GmlGeometryType Type { get; set; }
        public string SrsName { get; set; } = "";
        public List<List<double[]>> Rings { get; } = new List<List<double[]>>();
        public List<GmlGeometry> Members { get; } = new List<GmlGeometry>();

        /// <summary>
        /// Dispatches on the local name and ignores the namespace; srs is the name from a
        /// containing geometry and is used only when the element has no srsName attribute.
        /// </summary>
        internal static GmlGeometry Parse(XElement e, string srs)
        {
            string name = e.Name.LocalName;
            var g = new GmlGeometry { SrsName = (string)e.Attribute("srsName") ?? srs };
            // Dimension defaults to 2 and is replaced by an integer srsDimension attribute; it
            // decides how a posList is cut into vertices.
            int dim = 2; int d;
            if (int.TryParse((string)e.Attribute("srsDimension"), out d)) dim = d;
            switch (name)
            {
                case "Point": g.Type = GmlGeometryType.Point; g.Rings.Add(Positions(e, dim)); break;
                case "LineString": g.Type = GmlGeometryType.LineString; g.Rings.Add(Positions(e, dim)); break;
                // A Curve is stored as a LineString, with all its positions gathered into one
                // vertex list.
                case "Curve": g.Type = GmlGeometryType.LineString; g.Rings.Add(Positions(e, dim)); break;
                case "Polygon":
                case "Surface":
                    g.Type = GmlGeometryType.Polygon;
                    // Every LinearRing below the element, in document order, becomes one ring, so
                    // the exterior stays first when it precedes the interiors in the XML.
                    foreach (var ring in e.Descendants().Where(x => x.Name.LocalName == "LinearRing")) g.Rings.Add(Positions(ring, dim));
                    break;
                case "MultiPoint": g.Type = GmlGeometryType.MultiPoint; AddMembers(e, g, "Point"); break;
                case "MultiLineString":
                case "MultiCurve": g.Type = GmlGeometryType.MultiLineString; AddMembers(e, g, "LineString", "Curve"); break;
                case "MultiPolygon":
                case "MultiSurface": g.Type = GmlGeometryType.MultiPolygon; AddMembers(e, g, "Polygon", "Surface"); break;
                // Any other name yields null instead of a geometry.
                default: return null;
            }
            return g;
        }

        /// <summary>
        /// Parses each outermost descendant whose local name is in kinds, passing the collection's
        /// srsName as fallback.
        /// </summary>
        static void AddMembers(XElement e, GmlGeometry g, params string[] kinds)
        {
            // An element is skipped when an ancestor between it and e also has a listed name; in
            // MultiPolygon > polygonMember > Polygon the Polygon is taken because polygonMember
            // does not match.
            foreach (var m in e.Descendants().Where(x => kinds.Contains(x.Name.LocalName) && !x.Ancestors().TakeWhile(a => a != e).Any(a => kinds.Contains(a.Name.LocalName))))
            {
                var k = Parse(m, g.SrsName);
                // Members that parse to null are dropped.
                if (k != null) g.Members.Add(k);
            }
        }

        /// <summary>
        /// Takes vertices from the first posList, else from every pos, else from the first
        /// coordinates element, stopping at the first source that yields anything.
        /// </summary>
        static List<double[]> Positions(XElement e, int dim)
        {
            var res = new List<double[]>();
            var list = e.Descendants().FirstOrDefault(x => x.Name.LocalName == "posList");
            if (list != null)
            {
                // A posList's own srsDimension overrides the dimension passed in.
                int d; if (int.TryParse((string)list.Attribute("srsDimension"), out d)) dim = d;
                var v = XmlExt.Doubles(list.Value);
                // Cuts the flat list into chunks of dim values; the loop condition drops a
                // trailing partial chunk, so five numbers at dim 2 give (1,2) and (3,4) and the
                // fifth is not used.
                for (int i = 0; i + dim - 1 < v.Count; i += dim) res.Add(v.Skip(i).Take(dim).ToArray());
                return res;
            }
            // Each pos becomes one vertex with as many values as it holds; dim is not applied
            // here.
            foreach (var p in e.Descendants().Where(x => x.Name.LocalName == "pos")) res.Add(XmlExt.Doubles(p.Value).ToArray());
            if (res.Count > 0) return res;
            // Whitespace separates tuples and commas separate values: "1,2 3,4" gives (1,2) and
            // (3,4); a non-numeric value makes double.Parse throw FormatException.
            var coords = e.Descendants().FirstOrDefault(x => x.Name.LocalName == "coordinates");
            if (coords != null)
                foreach (var t in coords.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    res.Add(t.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray());
            // With no coordinate source at all the list comes back empty.
            return res;
        }
    }

    /// <summary>One feature member: its id, its simple properties as text and its geometry.</summary>
    public class GmlFeature
    {
        /// <summary>
        /// Filled from the first attribute whose local name is id, whatever its namespace; stays
        /// empty when there is none.
        /// </summary>
        public string Id { get; set; } = "";
        /// <summary>
        /// Keyed by the property's local name; a repeated name keeps the last value read.
        /// </summary>
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
        public GmlGeometry Geometry { get; set; }
    }
}

namespace RaldaDor.WfsServiceClient.OgcFilterOperators
{
    using RaldaDor.WfsServiceClient.GmlEntities;
    public abstract class OgcFilterOperator
    {
        /// <summary>
        /// Also used by WfsFilter for the Filter element and its ogc prefix declaration.
        /// </summary>
        internal static readonly XNamespace Ogc = "http://www.opengis.net/ogc";
        public abstract XElement ToXml();
    }

    /// <summary>ogc:BBOX on the feature type's geometry with a gml:Envelope.</summary>
    public class SpatialBBOX : OgcFilterOperator
    {
        public GmlEnvelope Envelope { get; }
        public string PropertyName { get; set; }
        public SpatialBBOX(GmlEnvelope envelope) { Envelope = envelope; }
        public override XElement ToXml()
        {
            var e = new XElement(Ogc + "BBOX");
            // PropertyName is left out when null or empty, so the BBOX then holds only the
            // envelope.
            if (!string.IsNullOrEmpty(PropertyName)) e.Add(new XElement(Ogc + "PropertyName", PropertyName));
            e.Add(Envelope.ToXml());
            return e;
        }
    }
}

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    using RaldaDor.WfsServiceClient.GmlEntities;
    using RaldaDor.WfsServiceClient.OgcFilterOperators;

    public class WfsCapabilities
    {
        public string Title { get; set; } = "";
        public WfsFeatureTypes FeatureTypes { get; } = new WfsFeatureTypes();
        internal static WfsCapabilities Parse(XElement root)
        {
            var c = new WfsCapabilities { Title = root.Child("ServiceIdentification").ChildValue("Title") };
            foreach (var ft in root.Child("FeatureTypeList").Children("FeatureType"))
            {
                var t = new WfsFeatureType { Name = ft.ChildValue("Name"), Title = ft.ChildValue("Title"), Abstract = ft.ChildValue("Abstract") };
                // DefaultSRS is read first, and SRS is read only when that gives an empty string.
                string srs = ft.ChildValue("DefaultSRS"); if (srs == "") srs = ft.ChildValue("SRS");
                // Only an absolute URI is kept; otherwise DefaultSRS stays the empty WfsSRS, whose
                // ToString returns "".
                Uri u; if (Uri.TryCreate(srs, UriKind.Absolute, out u)) t.DefaultSRS = new WfsSRS { Uri = u };
                // OtherSRS values are trimmed before parsing, and those that are not absolute URIs
                // are skipped.
                foreach (var o in ft.Children("OtherSRS")) if (Uri.TryCreate(o.Value.Trim(), UriKind.Absolute, out u)) t.OtherSRS.Add(new WfsSRS { Uri = u });
                c.FeatureTypes.Items.Add(t);
            }
            return c;
        }
    }
    public class WfsFeatureTypes { public List<WfsFeatureType> Items { get; } = new List<WfsFeatureType>(); }
    /// <summary>
    /// Gives the URI text as originally written, or an empty string when no URI is set.
    /// </summary>
    public class WfsSRS { public Uri Uri { get; set; } public override string ToString() { return Uri?.OriginalString ?? ""; } }
    public class WfsFeatureType
    {
        public string Name { get; set; } = "";
        public string Title { get; set; } = "";
        public string Abstract { get; set; } = "";
        public WfsSRS DefaultSRS { get; set; } = new WfsSRS();
        public List<WfsSRS> OtherSRS { get; } = new List<WfsSRS>();
        public override string ToString() { return Name; }
    }

    public class WfsFilter
    {
        public List<OgcFilterOperator> Operators { get; }
        /// <summary>
        /// Keeps the caller's list itself, so operators added to it later still appear in ToXml.
        /// </summary>
        public WfsFilter(List<OgcFilterOperator> operators) { Operators = operators; }
        public XElement ToXml()
        {
            // Declares the ogc and gml prefixes on the root, so nested operator and envelope
            // elements serialize with those prefixes instead of repeating namespace declarations.
            var f = new XElement(OgcFilterOperator.Ogc + "Filter", new XAttribute(XNamespace.Xmlns + "ogc", OgcFilterOperator.Ogc), new XAttribute(XNamespace.Xmlns + "gml", GmlEnvelope.Gml));
            // No operators give an empty Filter, one is placed directly, and two or more are
            // wrapped in ogc:And so that all must match.
            if (Operators.Count == 1) f.Add(Operators[0].ToXml());
            else if (Operators.Count > 1) f.Add(new XElement(OgcFilterOperator.Ogc + "And", Operators.Select(o => o.ToXml())));
            return f;
        }
    }

    /// <summary>A GetFeature answer: the features of one type.</summary>
    public class WfsFeature
    {
        public string TypeName { get; set; } = "";
        public List<GmlFeature> Features { get; } = new List<GmlFeature>();
        internal static WfsFeature Parse(string typeName, XElement root)
        {
            var res = new WfsFeature { TypeName = typeName };
            // Takes the elements inside every featureMember, then those inside every
            // featureMembers, so both the single and the grouped member forms are read.
            var members = root.Children("featureMember").SelectMany(m => m.Elements()).Concat(root.Children("featureMembers").SelectMany(m => m.Elements()));
            foreach (var fe in members)
            {
                var f = new GmlFeature { Id = (string)fe.Attributes().FirstOrDefault(a => a.Name.LocalName == "id") ?? "" };
                foreach (var p in fe.Elements())
                {
                    // A property is classed by its first child element: a GML child is taken as
                    // geometry, and only the first that parses is kept, since a null result leaves
                    // Geometry open; a childless property outside GML is stored as text, and any
                    // other is skipped.
                    var inner = p.Elements().FirstOrDefault();
                    if (inner != null && inner.Name.NamespaceName == GmlEnvelope.Gml.NamespaceName)
                    { if (f.Geometry == null) f.Geometry = GmlGeometry.Parse(inner, ""); }
                    else if (inner == null && p.Name.NamespaceName != GmlEnvelope.Gml.NamespaceName) f.Properties[p.Name.LocalName] = p.Value;
                }
                res.Features.Add(f);
            }
            return res;
        }
    }
}
