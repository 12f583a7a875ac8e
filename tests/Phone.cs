// Test helper: a fresh stand-in device, the site stand-in and a second one as another host, on free ports over a temp folder,
// and the app started on them as the example starts it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using com.dalvanix;
using Site;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each instance resets the app's data folder, host and app URL, which are shared static state,
    /// so tests must run one at a time, as the assembly attribute above requires.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        /// <summary>
        /// Default config body: an ad unit id with the banner placed at the bottom.
        /// </summary>
        public const string Config = "{\"adId\": \"unit-1\", \"adBottom\": true}";
        public readonly string Www, SiteUrl, OtherUrl;
        public readonly SiteServer Site, OtherSite;
        public TilesActivity Activity;
        /// <summary>
        /// Log.Lines keeps lines from earlier tests, so the count at construction is the point
        /// where Logcat starts.
        /// </summary>
        readonly int logStart = Android.Util.Log.Lines.Length;

        public Phone(string config = Config)
        {
            // ANDROID_DATA is pointed into the new temp folder, so this phone's app files start
            // out empty.
            string root = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("ANDROID_DATA", Path.Combine(root, "data"));
            Www = Path.Combine(root, "www");
            Directory.CreateDirectory(Path.Combine(Www, "config"));
            // The config body is written as given; an empty string yields an empty file, which the
            // app reports as a config error.
            File.WriteAllText(Path.Combine(Www, "config", MainApp.AppName + ".json"), config);
            File.WriteAllText(Path.Combine(Www, "index.html"), "<html>index</html>");
            File.WriteAllText(Path.Combine(Www, "other.html"), "<html>other</html>");
            int port = FreePort();
            Site = new SiteServer(port, Www);
            // AppHost holds host and port without a scheme. AppUrl is cleared because a test may
            // have set it, and empty makes the app open the site.
            MainApp.AppHost = "127.0.0.1:" + port;
            MainApp.AppUrl = "";
            SiteUrl = "http://" + MainApp.AppHost + "/";
            int otherPort = FreePort();
            // The second server shares Www, so it serves the same files under another host and
            // port.
            OtherSite = new SiteServer(otherPort, Www);
            OtherUrl = "http://127.0.0.1:" + otherPort + "/";
            // The application's OnCreate runs only after the statics above are set, and before any
            // activity exists.
            new MainApp(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
        }

        public Phone Start()
        {
            // Creates and resumes the activity as a launcher would, waits up to 10 s for the
            // launch dialog to close, then passes an empty action through RunOnUiThread after the
            // work the start posted.
            Activity = new TilesActivity { Intent = new Intent(Intent.ActionMain) };
            Activity.PerformCreate(null);
            Activity.PerformResume();
            Assert.True(SpinWait.SpinUntil(() => !Activity.HasShowingDialog, 10000));
            Activity.RunOnUiThread(() => { });
            return this;
        }

        public WebView WebView
        {
            // The main WebView is the first child of webviewCont.
            get { return (WebView)Activity.FindViewById<RelativeLayout>(Resource.Id.webviewCont).GetChildAt(0); }
        }

        public MainWebViewClient Client
        {
            get { return (MainWebViewClient)WebView.WebViewClient; }
        }

        // What the stand-ins logged since this phone was made.
        public string[] Logcat
        {
            get { return Android.Util.Log.Lines.Skip(logStart).ToArray(); }
        }

        public string Cache(string name)
        {
            return Path.Combine(Application.Context.CacheDir.AbsolutePath, name);
        }

        public static string Read(WebResourceResponse response)
        {
            // Disposing the reader also closes the response's Data stream.
            using (var reader = new StreamReader(response.Data))
            {
                return reader.ReadToEnd();
            }
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped so a
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Site.Dispose();
            OtherSite.Dispose();
        }
    }
}
