// Stand-in for the insurer's backend API that Service1 relays to. For a POST to one of the nine
// paths it answers 200 with JSON computed from the request (path, Accept header, body); an empty
// body is answered 400 with a JSON error naming the path; any other path 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace EventTrigger_ReinitiateCalling.Backend
{
    public static class Program
    {
        static readonly HashSet<string> Paths = new HashSet<string>
        {
            "/Retail_NB/activefit", "/Retail_NB/activecare", "/policy-endorsement/endorsement",
            "/Retail_NB/activeassure", "/policy-groupnb/GenericPaymentStatus", "/policy-groupnb/GFB",
            "/policy-groupnb/GHI", "/policy-groupnb/GroupProtect", "/Retail_NB/superhealthtopup"
        };

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:9090/";
            Listen(prefix);
            Console.WriteLine("Backend stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering on prefix in the background; closing the returned listener stops it.
        /// </summary>
        public static HttpListener Listen(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Answer(context);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Dictionary<string, object> reply = new Dictionary<string, object> { { "path", path } };
            if (context.Request.HttpMethod != "POST" || !Paths.Contains(path))
            {
                context.Response.StatusCode = 404;
                reply["error"] = "not found";
            }
            else if (body.Length == 0)
            {
                context.Response.StatusCode = 400;
                reply["error"] = "empty body";
            }
            else
            {
                reply["accept"] = context.Request.Headers["Accept"];
                reply["body"] = body;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(reply));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
