// Stand-in of Android's WebView. There is no engine: a page is its source. It keeps its settings, clients, Url and history;
// a load goes through the WebViewClient as on Android (ShouldOverrideUrlLoading, ShouldInterceptRequest, else a fetch over HTTP,
// OnReceivedError on a failure), a refresh meta tag in loaded data is followed at once, and javascript: URLs are recorded as run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.OS;
using Android.Util;

namespace Android.Webkit
{
    public enum CacheModes
    {
        CacheElseNetwork = 1
    }

    public enum ClientError
    {
        Connect = -6
    }

    public class WebSettings
    {
        public enum RenderPriority
        {
            High = 1
        }

        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public CacheModes CacheMode { get; set; }

        /// <summary>
        /// Ignored: Android calls OnCreateWindow only when multiple windows are turned on here, but
        /// OpenWindow below calls it regardless.
        /// </summary>
        public void SetSupportMultipleWindows(bool support)
        {
        }

        public void SetSupportZoom(bool support)
        {
        }

        public void SetRenderPriority(RenderPriority priority)
        {
        }
    }

    public class WebResourceResponse
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            Data = data;
        }

        public string MimeType { get; }

        public string Encoding { get; }

        public Stream Data { get; }
    }

    public class JsResult
    {
        public bool Cancelled { get; private set; }

        public void Cancel()
        {
            Cancelled = true;
        }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, string url)
        {
            return null;
        }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }
    }

    public class WebChromeClient
    {
        public virtual bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
        {
            return false;
        }

        public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result)
        {
            return false;
        }
    }

    public class WebView : Android.Views.View
    {
        static readonly HttpClient http = new HttpClient();
        readonly List<(string Url, string Page)> history = new List<(string Url, string Page)>();

        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; }

        public WebChromeClient WebChromeClient { get; private set; }

        public string Url { get; private set; }

        // The source of the page shown, the pages in the history, and the scripts run on the page, for the host.
        public string Page { get; private set; }

        public IReadOnlyList<(string Url, string Page)> History
        {
            get { return history; }
        }

        public List<string> Scripts { get; } = new List<string>();

        public void SetWebViewClient(WebViewClient client)
        {
            WebViewClient = client;
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            WebChromeClient = client;
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Show(historyUrl ?? "about:blank", data);
            Match refresh = Regex.Match(data, "http-equiv=\"refresh\"[^>]*url=([^\"]*)\"");
            if (refresh.Success)
            {
                LoadUrl(WebUtility.HtmlDecode(refresh.Groups[1].Value));
            }
        }

        public void LoadUrl(string url)
        {
            if (url.StartsWith("javascript:"))
            {
                Scripts.Add(url.Substring("javascript:".Length));
                Log.Info("WebView", "runs " + url);
                return;
            }
            if (WebViewClient == null)
            {
                Log.Info("WebView", "no WebViewClient: the device's browser opens " + url);
                return;
            }
            if (WebViewClient.ShouldOverrideUrlLoading(this, url))
            {
                return;
            }
            WebResourceResponse response = WebViewClient.ShouldInterceptRequest(this, url);
            string page;
            try
            {
                if (response == null)
                {
                    page = http.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                }
                else
                {
                    using (var reader = new StreamReader(response.Data, Encoding.GetEncoding(response.Encoding)))
                    {
                        page = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                string description = e.GetBaseException().Message;
                Log.Info("WebView", "can't load " + url + ": " + description);
                // Every failure is reported as ClientError.Connect, where Android reports distinct
                // codes such as host lookup or timeout failures.
                WebViewClient.OnReceivedError(this, ClientError.Connect, description, url);
                return;
            }
            Show(url, page);
        }

        void Show(string url, string page)
        {
            Url = url;
            Page = page;
            history.Add((url, page));
            Log.Info("WebView", "shows " + url);
        }

        public bool CanGoBack()
        {
            return history.Count > 1;
        }

        public void GoBack()
        {
            history.RemoveAt(history.Count - 1);
            (Url, Page) = history[history.Count - 1];
            Log.Info("WebView", "back to " + Url);
        }

        public void ClearHistory()
        {
            history.RemoveRange(0, Math.Max(0, history.Count - 1));
        }

        // For the host: the page calls alert(message).
        public JsResult Alert(string message)
        {
            var result = new JsResult();
            // When OnJsAlert returns false, Android shows its own alert dialog; here nothing is
            // shown and the result stays uncancelled.
            WebChromeClient?.OnJsAlert(this, Url, message, result);
            return result;
        }

        // For the host: the page calls window.open(url); the url is loaded in the WebView that the app puts into the transport.
        public void OpenWindow(string url)
        {
            var transport = new WebViewTransport();
            WebChromeClient?.OnCreateWindow(this, false, true, new Message(() => transport.WebView.LoadUrl(url)) { Obj = transport });
        }

        public class WebViewTransport
        {
            public WebView WebView { get; set; }
        }
    }
}
