// Stands in for the SharpKml library (not served here): the KML elements the suite builds, written as KML 2.2 with System.Xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using SharpKml.Dom;

namespace SharpKml.Base
{
    /// <summary>A position: latitude and longitude in degrees, altitude in metres.</summary>
    public class Vector
    {
        public Vector() { }

        public Vector(double latitude, double longitude, double altitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }

        /// <summary>KML's "lon,lat[,alt]".</summary>
        internal string ToKml()
        {
            string s = Longitude.ToString("R", CultureInfo.InvariantCulture) + "," + Latitude.ToString("R", CultureInfo.InvariantCulture);
            return Altitude.HasValue ? s + "," + Altitude.Value.ToString("R", CultureInfo.InvariantCulture) : s;
        }
    }

    /// <summary>A colour with alpha, written as KML's aabbggrr.</summary>
    public struct Color32
    {
        public Color32(byte alpha, byte blue, byte green, byte red)
        {
            Alpha = alpha;
            Blue = blue;
            Green = green;
            Red = red;
        }

        public byte Alpha { get; }
        public byte Blue { get; }
        public byte Green { get; }
        public byte Red { get; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0:x2}{1:x2}{2:x2}{3:x2}", Alpha, Blue, Green, Red);
    }

    /// <summary>Writes an element tree as a KML document.</summary>
    public class Serializer
    {
        public const string KmlNamespace = "http://www.opengis.net/kml/2.2";

        public void Serialize(Element root, Stream stream)
        {
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("kml", KmlNamespace);
                root.Write(w);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }
    }
}

namespace SharpKml.Dom
{
    using SharpKml.Base;

    public enum AltitudeMode
    {
        ClampToGround = 0,
        RelativeToGround = 1,
        Absolute = 2,
    }

    public enum ColorMode
    {
        Normal = 0,
        Random = 1,
    }

    /// <summary>A KML element: writes itself and its children.</summary>
    public abstract class Element
    {
        internal abstract void Write(XmlWriter w);

        internal static void Value(XmlWriter w, string name, string value)
        {
            if (value != null) w.WriteElementString(name, Serializer.KmlNamespace, value);
        }

        internal static void Value(XmlWriter w, string name, double? value)
        {
            if (value.HasValue) Value(w, name, value.Value.ToString("R", CultureInfo.InvariantCulture));
        }

        internal static string Mode(AltitudeMode? mode)
        {
            if (!mode.HasValue) return null;
            return mode.Value == AltitudeMode.ClampToGround ? "clampToGround" : mode.Value == AltitudeMode.RelativeToGround ? "relativeToGround" : "absolute";
        }

        internal static void Start(XmlWriter w, string name, string id)
        {
            w.WriteStartElement(name, Serializer.KmlNamespace);
            if (!string.IsNullOrEmpty(id)) w.WriteAttributeString("id", id);
        }
    }

    public abstract class KmlObject : Element
    {
        public string Id { get; set; }
    }

    public class Description : Element
    {
        public string Text { get; set; }

        internal override void Write(XmlWriter w) => Value(w, "description", Text ?? "");
    }

    /// <summary>A placemark, folder or document.</summary>
    public abstract class Feature : KmlObject
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public Description Description { get; set; }
        public Uri StyleUrl { get; set; }

        internal void WriteFeature(XmlWriter w)
        {
            Value(w, "name", Name);
            Value(w, "address", Address);
            Description?.Write(w);
            if (StyleUrl != null) Value(w, "styleUrl", StyleUrl.OriginalString);
        }
    }

    public abstract class Container : Feature
    {
        readonly List<Feature> features = new List<Feature>();

        public IEnumerable<Feature> Features => features;

        public void AddFeature(Feature feature) => features.Add(feature);

        internal void WriteFeatures(XmlWriter w)
        {
            foreach (Feature f in features) f.Write(w);
        }
    }

    public class Document : Container
    {
        readonly List<Style> styles = new List<Style>();

        public void AddStyle(Style style) => styles.Add(style);

        internal override void Write(XmlWriter w)
        {
            Start(w, "Document", Id);
            WriteFeature(w);
            foreach (Style s in styles) s.Write(w);
            WriteFeatures(w);
            w.WriteEndElement();
        }
    }

    public class Folder : Container
    {
        internal override void Write(XmlWriter w)
        {
            Start(w, "Folder", Id);
            WriteFeature(w);
            WriteFeatures(w);
            w.WriteEndElement();
        }
    }

    public class Placemark : Feature
    {
        public Geometry Geometry { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "Placemark", Id);
            WriteFeature(w);
            Geometry?.Write(w);
            w.WriteEndElement();
        }
    }

    public abstract class Geometry : KmlObject
    {
        public AltitudeMode? AltitudeMode { get; set; }
    }

    public class Point : Geometry
    {
        public Vector Coordinate { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "Point", Id);
            Value(w, "altitudeMode", Mode(AltitudeMode));
            if (Coordinate != null) Value(w, "coordinates", Coordinate.ToKml());
            w.WriteEndElement();
        }
    }

    public class CoordinateCollection : Element, IEnumerable<Vector>
    {
        readonly List<Vector> points = new List<Vector>();

        public CoordinateCollection() { }

        public CoordinateCollection(IEnumerable<Vector> points) => this.points.AddRange(points);

        public int Count => points.Count;

        public void Add(Vector point) => points.Add(point);

        public IEnumerator<Vector> GetEnumerator() => points.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => points.GetEnumerator();

        internal override void Write(XmlWriter w)
        {
            var parts = new List<string>();
            foreach (Vector v in points) parts.Add(v.ToKml());
            Value(w, "coordinates", string.Join("\n", parts));
        }
    }

    public class LineString : Geometry
    {
        public CoordinateCollection Coordinates { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "LineString", Id);
            Value(w, "altitudeMode", Mode(AltitudeMode));
            Coordinates?.Write(w);
            w.WriteEndElement();
        }
    }

    public class LinearRing : Geometry
    {
        public CoordinateCollection Coordinates { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "LinearRing", Id);
            Coordinates?.Write(w);
            w.WriteEndElement();
        }
    }

    public class OuterBoundary : Element
    {
        public LinearRing LinearRing { get; set; }

        internal override void Write(XmlWriter w)
        {
            w.WriteStartElement("outerBoundaryIs", Serializer.KmlNamespace);
            LinearRing?.Write(w);
            w.WriteEndElement();
        }
    }

    public class InnerBoundary : Element
    {
        public LinearRing LinearRing { get; set; }

        internal override void Write(XmlWriter w)
        {
            w.WriteStartElement("innerBoundaryIs", Serializer.KmlNamespace);
            LinearRing?.Write(w);
            w.WriteEndElement();
        }
    }

    public class Polygon : Geometry
    {
        readonly List<InnerBoundary> inner = new List<InnerBoundary>();

        public OuterBoundary OuterBoundary { get; set; }

        public void AddInnerBoundary(InnerBoundary boundary) => inner.Add(boundary);

        internal override void Write(XmlWriter w)
        {
            Start(w, "Polygon", Id);
            Value(w, "altitudeMode", Mode(AltitudeMode));
            OuterBoundary?.Write(w);
            foreach (InnerBoundary b in inner) b.Write(w);
            w.WriteEndElement();
        }
    }

    /// <summary>The colour part shared by the sub-styles.</summary>
    public abstract class ColorStyle : KmlObject
    {
        public Color32? Color { get; set; }
        public ColorMode? ColorMode { get; set; }

        internal void WriteColor(XmlWriter w)
        {
            if (Color.HasValue) Value(w, "color", Color.Value.ToString());
            if (ColorMode.HasValue) Value(w, "colorMode", ColorMode.Value == Dom.ColorMode.Normal ? "normal" : "random");
        }
    }

    public class IconStyle : ColorStyle
    {
        public class IconLink : Element
        {
            public IconLink(Uri href) => Href = href;

            public Uri Href { get; set; }

            internal override void Write(XmlWriter w)
            {
                w.WriteStartElement("Icon", Serializer.KmlNamespace);
                if (Href != null) Value(w, "href", Href.OriginalString);
                w.WriteEndElement();
            }
        }

        public IconLink Icon { get; set; }
        public double? Scale { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "IconStyle", Id);
            WriteColor(w);
            Value(w, "scale", Scale);
            Icon?.Write(w);
            w.WriteEndElement();
        }
    }

    public class LabelStyle : ColorStyle
    {
        public double? Scale { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "LabelStyle", Id);
            WriteColor(w);
            Value(w, "scale", Scale);
            w.WriteEndElement();
        }
    }

    public class LineStyle : ColorStyle
    {
        public double? Width { get; set; }

        internal override void Write(XmlWriter w)
        {
            Start(w, "LineStyle", Id);
            WriteColor(w);
            Value(w, "width", Width);
            w.WriteEndElement();
        }
    }

    public class PolygonStyle : ColorStyle
    {
        internal override void Write(XmlWriter w)
        {
            Start(w, "PolyStyle", Id);
            WriteColor(w);
            w.WriteEndElement();
        }
    }

    public class Style : KmlObject
    {
        public IconStyle Icon { get; set; }
        public LabelStyle Label { get; set; }
        public LineStyle Line { get; set; }
        public PolygonStyle Polygon { get; set; }

        /// <summary>A deep copy: changing the copy's sub-styles leaves this one as it is.</summary>
        public Style Clone()
        {
            var c = new Style { Id = Id };
            if (Icon != null) c.Icon = new IconStyle { Id = Icon.Id, Color = Icon.Color, ColorMode = Icon.ColorMode, Scale = Icon.Scale, Icon = Icon.Icon == null ? null : new IconStyle.IconLink(Icon.Icon.Href) };
            if (Label != null) c.Label = new LabelStyle { Id = Label.Id, Color = Label.Color, ColorMode = Label.ColorMode, Scale = Label.Scale };
            if (Line != null) c.Line = new LineStyle { Id = Line.Id, Color = Line.Color, ColorMode = Line.ColorMode, Width = Line.Width };
            if (Polygon != null) c.Polygon = new PolygonStyle { Id = Polygon.Id, Color = Polygon.Color, ColorMode = Polygon.ColorMode };
            return c;
        }

        internal override void Write(XmlWriter w)
        {
            Start(w, "Style", Id);
            Icon?.Write(w);
            Label?.Write(w);
            Line?.Write(w);
            Polygon?.Write(w);
            w.WriteEndElement();
        }
    }
}
