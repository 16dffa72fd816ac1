// Stands in for the activation server and its sign-in service: on loopback it refuses every sign-in, activation list and activation.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ActivationServer
{
    /// <summary>
    /// Listens on loopback with HttpListener, logs each request to Requests and the console, and
    /// answers it with a fixed JSON refusal: 400 for the sign-in authorize and token paths, 403 for
    /// the activation list and for activation, and 404 for anything else. Each callback calls
    /// BeginGetContext again before it answers, so later requests are still accepted; when
    /// EndGetContext throws (as when the listener is stopped), the callback returns without doing
    /// so.
    /// </summary>
    public static class Program
    {
        /// <summary>Each request received, as "METHOD path bearer|-".</summary>
        public static readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

        /// <summary>ActivationServer.exe [port]: serves http://127.0.0.1:port/ (54899 by default) until killed.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 54899;
            Start(port);
            Console.WriteLine("activation stand-in on http://127.0.0.1:" + port + "/ (refuses everything)");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnContext, listener);
            return listener;
        }

        private static void OnContext(IAsyncResult ar)
        {
            var listener = (HttpListener)ar.AsyncState;
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, listener);
            }
            catch (Exception)
            {
                return;
            }
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            string auth = request.Headers["Authorization"];
            string line = request.HttpMethod + " " + path + " " + (string.IsNullOrEmpty(auth) ? "-" : "bearer");
            Requests.Enqueue(line);
            Console.WriteLine(line);

            if (Regex.IsMatch(path, @"^/tfp/[^/]+/[^/]+/oauth2/v2\.0/(authorize|token)$"))
            {
                // The OAuth error of the sign-in service; it names no password reset.
                Answer(context, 400, "{\"error\":\"access_denied\",\"error_description\":\"The sign-in service refuses this sign-in.\"}");
            }
            else if (request.HttpMethod == "GET" && Regex.IsMatch(path, @"^/api/[^/]+/Activations$"))
            {
                Answer(context, 403, "{\"Message\":\"The activations of this product are refused.\"}");
            }
            else if (request.HttpMethod == "PUT" && path == "/api/Activate")
            {
                Answer(context, 403, "{\"Message\":\"The activation is refused.\"}");
            }
            else
            {
                Answer(context, 404, "{\"Message\":\"Not found.\"}");
            }
        }

        private static void Answer(HttpListenerContext context, int status, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
