// Stand-in of the site server at MainApp.AppHost: an HttpListener on 127.0.0.1 that answers the app's config
// (GET /Data/GetConfig?appname=NAME gives FOLDER/config/NAME.json) and the site's files from FOLDER.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Site
{
    public class SiteServer : IDisposable
    {
        static readonly Dictionary<string, string> contentTypes = new Dictionary<string, string>
        {
            { ".html", "text/html; charset=utf-8" },
            { ".css", "text/css" },
            { ".js", "application/javascript" },
            { ".json", "application/json" },
            { ".png", "image/png" },
            { ".ico", "image/x-icon" }
        };

        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        // Each request as printed: method, path with query, User-Agent.
        public readonly List<string> Requests = new List<string>();

        public SiteServer(int port, string folder)
        {
            this.folder = folder;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context.Request, context.Response);
            }
        }

        void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string line = request.HttpMethod + " " + request.Url.PathAndQuery + " User-Agent: " + request.UserAgent;
            lock (Requests)
            {
                Requests.Add(line);
            }
            Console.WriteLine(line);
            string path = request.Url.AbsolutePath;
            string file = path.Equals("/Data/GetConfig", StringComparison.OrdinalIgnoreCase)
                ? Path.Combine(folder, "config", request.QueryString["appname"] + ".json")
                : Path.Combine(folder, path == "/" ? "index.html" : Uri.UnescapeDataString(path.Substring(1)));
            if (request.HttpMethod == "GET" && File.Exists(file))
            {
                response.ContentType = contentTypes.TryGetValue(Path.GetExtension(file), out string type) ? type : "application/octet-stream";
                byte[] data = File.ReadAllBytes(file);
                response.OutputStream.Write(data, 0, data.Length);
            }
            else
            {
                response.StatusCode = 404;
            }
            response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
