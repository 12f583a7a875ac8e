/*
 * Drives a started app through reopening, request interception, the connection-error page,
 * hardware keys, script alerts and window.open. Each test checks what the WebView holds, what the
 * site recorded and what was logged. Each test builds its own Phone, whose Start creates and
 * resumes the activity and waits for the launch dialog to close; disposing the Phone stops both
 * local servers. Interception is tested by calling the client's ShouldInterceptRequest directly
 * with a URL. Offline behaviour is tested by stopping the site and asking for the same URL again.
 */
using System.IO;
using Android.Content;
using Android.Views;
using Android.Webkit;
using com.dalvanix;
using Xunit;

namespace Tests
{
    // Jobs 4 to 9: reopen, offline cache, error page, keys, alerts, new windows.
    public class PageTests
    {
        [Fact]
        public void NewIntent_LoadsLoadingPageForSite_OrForAppUrl()
        {
            using var phone = new Phone().Start();
            string site = phone.WebView.Url;

            // A reopen adds two history entries, so History grows from 2 to 4. Entry 2 is the
            // loading page, whose refresh url is the current site, and the site loads again after
            // it.
            phone.Activity.PerformNewIntent(new Intent(Intent.ActionMain));
            Assert.Equal(4, phone.WebView.History.Count);
            Assert.Contains("url=" + site + "\"", phone.WebView.History[2].Page);
            Assert.Equal(site, phone.WebView.Url);

            // Once AppUrl is set, a reopen loads that URL instead of the site. Index 4 is then its
            // loading page, and the final page is other.html from the second host.
            MainApp.AppUrl = phone.OtherUrl + "other.html";
            phone.Activity.PerformNewIntent(new Intent(Intent.ActionMain));
            Assert.Contains("url=" + MainApp.AppUrl + "\"", phone.WebView.History[4].Page);
            Assert.Equal("<html>other</html>", phone.WebView.Page);
        }

        [Fact]
        public void SitePage_IsDownloadedWithUserAgent_StoredWithItsType_AndAnsweredOffline()
        {
            using var phone = new Phone().Start();
            string url = phone.SiteUrl + "other.html";

            // A site request is fetched with the app's user agent and its body is returned. Its
            // content type is saved in a file named from the path with slashes turned into
            // underscores, plus .ctype: /other.html gives _other.html.ctype.
            Assert.Equal("<html>other</html>", Phone.Read(phone.Client.ShouldInterceptRequest(phone.WebView, url)));
            Assert.Contains("GET /other.html User-Agent: " + MainApp.GetUserAgentString(), phone.Site.Requests);
            Assert.Equal("text/html; charset=utf-8", File.ReadAllText(phone.Cache("_other.html.ctype")));

            // With the site stopped, the same URL is answered from cache. The stored type
            // "text/html; charset=utf-8" comes back as MimeType "text/html", so only the part
            // before the semicolon is used.
            phone.Site.Dispose();
            WebResourceResponse offline = phone.Client.ShouldInterceptRequest(phone.WebView, url);
            Assert.Equal("text/html", offline.MimeType);
            Assert.Equal("<html>other</html>", Phone.Read(offline));
        }

        [Fact]
        public void Cache_KeepsWallCallsOfAnyHost_AnswersConfigFromStore_LeavesOtherUrls()
        {
            using var phone = new Phone().Start();
            // Both hosts serve Www, so the wall file is reachable on the other host too. The
            // config on the server is overwritten with {}, so the later config answer can only
            // come from the copy stored at start.
            Directory.CreateDirectory(Path.Combine(phone.Www, "method"));
            File.WriteAllText(Path.Combine(phone.Www, "method", "wall.getById"), "{\"posts\": 1}");
            File.WriteAllText(Path.Combine(phone.Www, "config", MainApp.AppName + ".json"), "{}");

            // Wall calls are cached even from the other host. The cache name joins path and query,
            // so /method/wall.getById?posts=1 becomes _method_wall.getById_posts=1.
            Assert.Equal("{\"posts\": 1}", Phone.Read(phone.Client.ShouldInterceptRequest(phone.WebView, phone.OtherUrl + "method/wall.getById?posts=1")));
            Assert.True(File.Exists(phone.Cache("_method_wall.getById_posts=1")));
            WebResourceResponse config = phone.Client.ShouldInterceptRequest(phone.WebView, phone.SiteUrl + "Data/GetConfig?appname=" + MainApp.AppName);
            Assert.Equal("application/json", config.MimeType);
            Assert.Equal(Phone.Config, Phone.Read(config));
            // Other pages on the other host get null, which leaves the WebView to load them
            // itself.
            Assert.Null(phone.Client.ShouldInterceptRequest(phone.WebView, phone.OtherUrl + "other.html"));
        }

        [Fact]
        public void NoSite_ShowsCantConnectWithEncodedRetryLink_AndIgnoresAndroidAsset()
        {
            // The site is stopped before Start, so the config request and the first page load both
            // fail.
            using var phone = new Phone();
            phone.Site.Dispose();
            phone.Start();
            string page = phone.WebView.Page;

            // After the failed start the WebView stays at about:blank with the error page. That
            // page has a retry link to the site with the query HTML-encoded as &amp;, hides #img,
            // and has no refresh meta, so it does not reload by itself.
            Assert.Equal("about:blank", phone.WebView.Url);
            Assert.Contains("Не удается подключится к серверу", page);
            Assert.Contains("<a href=\"" + phone.SiteUrl + "?appname=onovnetrinasvixodi&amp;aid=", page);
            Assert.Contains("#img{display:none}", page);
            Assert.Contains("#a{}", page);
            Assert.DoesNotContain("http-equiv=\"refresh\"", page);

            phone.Client.OnReceivedError(phone.WebView, ClientError.Connect, "failed", "file:///android_asset/index.html");
            Assert.Same(page, phone.WebView.Page);
        }

        [Fact]
        public void Back_RunsPageBackOnSiteAndErrorPage_GoesBackElsewhere_MenuIsSwallowed()
        {
            using var phone = new Phone().Start();
            WebView webView = phone.WebView;
            string site = webView.Url;

            // On the site, Back is claimed and runs the page's back() script instead of
            // navigating.
            Assert.True(Key(phone, Keycode.Back));
            Assert.Equal(new[] { "back()" }, webView.Scripts);

            // Away from the site, Back goes back in history to the site and runs no script.
            phone.Activity.RunOnUiThread(() => webView.LoadUrl(phone.OtherUrl + "other.html"));
            Assert.True(Key(phone, Keycode.Back));
            Assert.Equal(site, webView.Url);
            Assert.Single(webView.Scripts);

            // An error on any other URL puts up the error page, where Back again runs back(),
            // raising the script count to 2.
            phone.Client.OnReceivedError(webView, ClientError.Connect, "failed", phone.OtherUrl + "missing.html");
            Assert.True(Key(phone, Keycode.Back));
            Assert.Equal(2, webView.Scripts.Count);

            // Menu is reported as handled but runs no script.
            Assert.True(Key(phone, Keycode.Menu));
            Assert.Equal(2, webView.Scripts.Count);
        }

        /// <summary>
        /// Sends a key-down through the activity and returns whether the activity claimed the key.
        /// </summary>
        static bool Key(Phone phone, Keycode key)
        {
            return phone.Activity.OnKeyDown(key, new KeyEvent(KeyEventActions.Down, key));
        }

        [Fact]
        public void Alert_ShowsItsMessageAsToast_AndIsCancelled()
        {
            using var phone = new Phone().Start();

            // The alert result is cancelled at once, and its message shows up in the log as a
            // toast line.
            Assert.True(phone.WebView.Alert("Hello").Cancelled);
            Assert.Contains("I/Toast: Hello", phone.Logcat);
        }

        [Fact]
        public void WindowOpen_GoesOnInANewWebViewWithoutClient()
        {
            using var phone = new Phone().Start();
            string site = phone.WebView.Url;

            // The popup URL goes to a new WebView with no client, which logs that the device's
            // browser opens it. The main WebView stays on the site.
            phone.WebView.OpenWindow(phone.OtherUrl + "other.html");
            Assert.Contains("I/WebView: no WebViewClient: the device's browser opens " + phone.OtherUrl + "other.html", phone.Logcat);
            Assert.Equal(site, phone.WebView.Url);
        }
    }
}
