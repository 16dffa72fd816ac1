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

    /// <summary>
    /// What the OGC service clients share: the service url and the KVP GET request on it, whose failures and
    /// exception reports become the client's own exception.
    /// </summary>
    public abstract class OwsClient
    {
        public string Url { get; set; } = "";

        /// <summary>The client's exception for a failed request (inner: the cause) and for the service's exception report.</summary>
        protected abstract Exception Failure(string message, Exception inner);
        protected abstract Exception Refusal(string code, string message);

        protected static KeyValuePair<string, string> P(string k, string v) { return new KeyValuePair<string, string>(k, v); }

        /// <summary>The XML answer; an exception report throws.</summary>
        protected XDocument Request(IEnumerable<KeyValuePair<string, string>> kvp)
        {
            string type;
            byte[] body = Fetch(kvp, out type);
            XDocument doc;
            try { doc = OwsRequest.Parse(body); } catch (Exception e) { throw Failure("Invalid XML answer: " + e.Message, e); }
            ThrowIfException(doc);
            return doc;
        }

        /// <summary>The answer's bytes (an image, a coverage); an XML answer throws, as the exception report it should be.</summary>
        protected byte[] RequestFile(IEnumerable<KeyValuePair<string, string>> kvp, string what)
        {
            string type;
            byte[] body = Fetch(kvp, out type);
            if (OwsRequest.IsXml(type, body)) { ThrowIfException(OwsRequest.Parse(body)); throw Failure("The service answered XML instead of " + what, null); }
            return body;
        }

        byte[] Fetch(IEnumerable<KeyValuePair<string, string>> kvp, out string type)
        {
            if (string.IsNullOrEmpty(Url)) throw Failure("No service url", null);
            try { return OwsRequest.Get(OwsRequest.BuildUrl(Url, kvp), out type); }
            catch (Exception e) { throw Failure(e.Message, e); }
        }

        void ThrowIfException(XDocument doc)
        {
            var ex = OwsRequest.ReadException(doc);
            if (ex != null) throw Refusal(ex.Item1, ex.Item2);
        }
    }

    /// <summary>An OGC exception report's code and text.</summary>
    public class OwsApiError { public string Code { get; set; } = ""; public string Message { get; set; } = ""; }

    /// <summary>A failed request, or (ApiError set) the service's exception report.</summary>
    public class OwsClientException : Exception
    {
        public bool IsApiError { get { return ApiError != null; } }
        public OwsApiError ApiError { get; }
        public OwsClientException(string message, Exception inner = null) : base(message, inner) { }
        public OwsClientException(OwsApiError e) : base("Service exception " + e.Code + ": " + e.Message) { ApiError = e; }
    }

    /// <summary>A client that downloads files (maps, coverages) and tells when each download ends.</summary>
    public abstract class OwsDownloadClient : OwsClient
    {
        public class ProgressStatus
        {
            public int Percent { get; set; }
            public bool Completed { get; set; }
            public string FileName { get; set; }
            public string Error { get; set; }
        }
        public delegate void ProgressEventHandler(ProgressStatus status);
        /// <summary>Raised once when a download ends, whether it succeeded or not.</summary>
        public event ProgressEventHandler OnProgressEvent;

        /// <summary>Writes what fetch answers to outFile, then raises OnProgressEvent.</summary>
        protected void Download(string outFile, Func<byte[]> fetch)
        {
            var st = new ProgressStatus { FileName = outFile };
            try
            {
                File.WriteAllBytes(outFile, fetch());
                st.Percent = 100; st.Completed = true;
            }
            catch (Exception e) { st.Error = e.Message; throw; }
            finally { OnProgressEvent?.Invoke(st); }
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
