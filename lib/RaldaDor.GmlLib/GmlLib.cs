using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace RaldaDor.GmlLib
{
    /// <summary>
    /// HTTP and XML helpers shared by the OGC service clients: KVP GET requests against a service
    /// url and lookups of elements by local name (namespaces differ between servers).
    /// </summary>
    public static class OwsRequest
    {
        /// <summary>Appends the KVP pairs to the url, keeping any query it already has.</summary>
        public static string BuildUrl(string url, IEnumerable<KeyValuePair<string, string>> kvp)
        {
            string q = string.Join("&", kvp.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
            if (url.Contains("?"))
                return url.EndsWith("?") || url.EndsWith("&") ? url + q : url + "&" + q;
            return url + "?" + q;
        }

        /// <summary>GETs the url; returns the body and its content type. HTTP errors keep their body.</summary>
        public static byte[] Get(string url, out string contentType)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Timeout = 60000;
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException we) when (we.Response != null) { resp = (HttpWebResponse)we.Response; }
            using (resp)
            using (var s = resp.GetResponseStream())
            using (var ms = new MemoryStream())
            {
                s.CopyTo(ms);
                contentType = resp.ContentType ?? "";
                if ((int)resp.StatusCode >= 400 && !IsXml(contentType, ms.ToArray()))
                    throw new WebException("HTTP " + (int)resp.StatusCode + " " + resp.StatusDescription);
                return ms.ToArray();
            }
        }

        public static bool IsXml(string contentType, byte[] body)
        {
            if (contentType != null && contentType.ToLowerInvariant().Contains("xml")) return true;
            int i = 0;
            while (i < body.Length && (body[i] == ' ' || body[i] == '\r' || body[i] == '\n' || body[i] == 0xEF || body[i] == 0xBB || body[i] == 0xBF)) i++;
            return i < body.Length && body[i] == '<';
        }

        public static XDocument Parse(byte[] body)
        {
            using (var ms = new MemoryStream(body)) return XDocument.Load(ms);
        }

        /// <summary>Reads an OGC exception report (ServiceExceptionReport or ows:ExceptionReport); null if the document is none.</summary>
        public static Tuple<string, string> ReadException(XDocument doc)
        {
            var root = doc.Root;
            if (root == null || !root.Name.LocalName.Contains("Exception")) return null;
            var ex = root.Descendants().FirstOrDefault(e => e.Name.LocalName == "ServiceException" || e.Name.LocalName == "Exception");
            if (ex == null) return Tuple.Create("", root.Value.Trim());
            string code = (string)ex.Attribute("code") ?? (string)ex.Attribute("exceptionCode") ?? "";
            var txt = ex.Elements().FirstOrDefault(e => e.Name.LocalName == "ExceptionText");
            return Tuple.Create(code, (txt ?? ex).Value.Trim());
        }
    }

    public static class XmlExt
    {
        public static XElement Child(this XElement e, string local) { return e?.Elements().FirstOrDefault(x => x.Name.LocalName == local); }
        public static IEnumerable<XElement> Children(this XElement e, string local) { return e == null ? Enumerable.Empty<XElement>() : e.Elements().Where(x => x.Name.LocalName == local); }
        public static string ChildValue(this XElement e, string local) { return e.Child(local)?.Value.Trim() ?? ""; }
        public static XElement Find(this XElement e, string local) { return e?.Descendants().FirstOrDefault(x => x.Name.LocalName == local); }
        public static List<double> Doubles(string text)
        {
            return (text ?? "").Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToList();
        }
    }
}

namespace RaldaDor.GmlLib.GmlEntities
{
    /// <summary>gml:pos / offsetVector content: the coordinate values in order.</summary>
    public class GmlPos
    {
        public List<double> Point { get; set; } = new List<double>();
        public GmlPos() { }
        public GmlPos(List<double> p) { Point = p; }
    }

    public class GmlOffsetVector
    {
        public GmlPos Pos { get; set; } = new GmlPos();
    }

    /// <summary>gml:RectifiedGrid: dimension, grid limits, origin and offset vectors.</summary>
    public class GmlRectifiedGrid
    {
        public int Dimension { get; set; }
        public List<int> LowLimits { get; set; } = new List<int>();
        public List<int> HighLimits { get; set; } = new List<int>();
        public GmlPos Origin { get; set; } = new GmlPos();
        public IList<GmlOffsetVector> OffsetVectors { get; set; } = new List<GmlOffsetVector>();
    }
}
