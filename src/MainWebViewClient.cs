/*
 * Intercepts WebView requests so that the config endpoint, wall API calls and URLs containing the
 * app host are answered from files in the activity's cache directory. For wall and host URLs, each
 * request downloads the resource again with the app's user agent. The download overwrites the
 * cached file and a sidecar ".ctype" file that holds its Content-Type. If the download fails, any
 * copy already on disk is served. If there is no file at all, the request falls through to the
 * WebView's default handling. Load errors replace the page with the activity's LoadHtml, changed
 * to show the failing URL.
 */
namespace com.dalvanix
{
    using System.Net;

    public class MainWebViewClient : Android.Webkit.WebViewClient
    {
        readonly TilesActivity _activity;

        /// <summary>
        /// Flattens the path and query into one name, so "/a/b?x=1&amp;y=2" becomes "_a_b_x=1_y=2".
        /// The host is dropped, so URLs that flatten to the same string share one file.
        /// </summary>
        string GetFileNameForCacheFromUrl(string url)
        {
            string fn = new System.Uri(url).PathAndQuery.Replace("/", "_").Replace("?", "_").Replace("&", "_");
            fn = System.IO.Path.Combine(_activity.CacheDir.AbsolutePath, fn);
            // shorten file name
            if (fn.Length > 250) fn = fn.Remove(250);
            return fn;
        }

        // возвращает bool хорошо ли закончились работы
        bool SafeDownloadFile(string url, string fn)
        {
            // Any exception, from the network or the disk, returns false. The data is written
            // before the .ctype file, so a failure between the two writes leaves new data next to
            // the old type.
            try
            {
                using (var wc = new WebClient())
                {
                    wc.Headers.Add(HttpRequestHeader.UserAgent, MainApp.GetUserAgentString());
                    byte[] data = wc.DownloadData(url);
                    System.IO.File.WriteAllBytes(fn, data);
                    System.IO.File.WriteAllText(fn + ".ctype", wc.ResponseHeaders["Content-Type"]);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        // given cached file, return web resource response
        Android.Webkit.WebResourceResponse GetResponseFromFile(string fn)
        {
            // A missing .ctype file falls back to text/html. Anything after ';' is cut, so
            // "text/html; charset=windows-1251" becomes "text/html", and the encoding is always
            // passed as UTF-8.
            string contenttype = System.IO.File.Exists(fn + ".ctype")
                                     ? System.IO.File.ReadAllText(fn + ".ctype")
                                     : "text/html";
            if (contenttype.Contains(";")) contenttype = contenttype.Remove(contenttype.IndexOf(";", System.StringComparison.Ordinal));
            return new Android.Webkit.WebResourceResponse(contenttype, "UTF-8", System.IO.File.OpenRead(fn));
        }
        public MainWebViewClient(TilesActivity activity)
        {
            _activity = activity;
        }

        public override Android.Webkit.WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, string url)
        {
            // if url is config URL, return ours
            if (url.ToLower().Contains("data/getconfig"))
            {
                // If no Config file exists, the URL goes on to the checks below and may still be
                // handled by the host branch.
                string fn = System.IO.Path.Combine(_activity.CacheDir.AbsolutePath, "Config");
                if (System.IO.File.Exists(fn))
                {
                    return new Android.Webkit.WebResourceResponse("application/json", "UTF-8", System.IO.File.OpenRead(fn));
                }
            }
            // check if url is a wall api request
            if (url.Contains("wall.getById"))
            {
                // The download runs on every matching request, not only when the cache is empty.
                // The cached file serves only as a fallback.
                string fn = GetFileNameForCacheFromUrl(url);
                if (!SafeDownloadFile(url, fn)) Android.Util.Log.Info("Cache", "File " + url + " not downloaded");
                // if file exists, return
                if (System.IO.File.Exists(fn))
                {
                    return GetResponseFromFile(fn);
                }
            }
            // if url is from our host
            if (url.ToLower().Contains(MainApp.AppHost.ToLower()))
            {
                // The host is matched anywhere in the URL without regard to case, including inside
                // query strings of other sites.
                string fn = GetFileNameForCacheFromUrl(url);
                if (!SafeDownloadFile(url, fn)) Android.Util.Log.Info("Cache", "File " + url + " not downloaded");
                // if file exists, return
                if (System.IO.File.Exists(fn)) return GetResponseFromFile(fn);
            }
            // This is reached by URLs that match no branch and by matched URLs that have no file
            // on disk.
            return base.ShouldInterceptRequest(view, url);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, Android.Webkit.ClientError errorCode, string description, string failingUrl)
        {
            // Don't know why, but when ended history load (i.e. press back in browser) this event occurs.
            if (failingUrl.Contains("android_asset")) return;
            // Renames "refresh" to "refresh1", clears the rule that hides #a, adds one that hides
            // #img, and puts the HTML-encoded failing URL in place of {0}.
            var html = _activity.LoadHtml.
              Replace("refresh", "refresh1").
              Replace("#a{display:none};", "#a{};").
              Replace("#img{}", "#img{display:none}").
              Replace("{0}", WebUtility.HtmlEncode(failingUrl));
            // With this base URL, relative references in the template resolve to the app's assets.
            view.LoadDataWithBaseURL("file:///android_asset/", html, "text/html", "UTF-8", null);
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            // Returning false lets the WebView load every URL itself.
            return false;
        }

    }
}
