/*
 * Runs the app's single screen: a full-size WebView showing a remote web app, with an optional ad
 * banner. OnCreate shows a spinner dialog and starts a background thread. That thread posts
 * WebView setup to the UI thread. When no fixed app URL is set, it also fetches a JSON config,
 * turns on ads from it, prunes the cache directory and saves the config. It then dismisses the
 * dialog and calls OnNewIntent, which loads a local page that redirects to the app URL after one
 * second. On app host pages the Back key is routed to the page's own back() script.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Net;
using Android.Gms.Ads;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.IO;
using System.Text;


namespace com.dalvanix
{
    /// <summary>
    /// The screen is fixed to portrait with no title bar. Listing KeyboardHidden and Orientation in
    /// ConfigChanges keeps the activity and its WebView alive across those changes instead of
    /// recreating them.
    /// </summary>
    [Activity(MainLauncher = true, Theme = "@android:style/Theme.NoTitleBar", ExcludeFromRecents = false, ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TilesActivity : Activity
    {
        /// <summary>
        /// Set in OnCreate so that code such as the chrome client's alert toast can reach the live
        /// activity; each new instance replaces it.
        /// </summary>
        internal static TilesActivity tilesActivity = null;
        internal WebView webView = null;

        /// <summary>
        /// OnNewIntent replaces every {0} with the target URL, in both the meta refresh and the
        /// retry link. The refresh navigates after one second. Block "a", holding the retry link,
        /// starts hidden; its onclick hides it again and shows the image before the link navigates.
        /// </summary>
        internal string LoadHtml = @"
<html>
<head>
    <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
    <meta charset=""utf-8"" />
    <meta http-equiv=""refresh"" content=""1; url={0}"" />
    <style>#img{};</style>
    <style>#a{display:none};</style>      
    <style>/*CSS*/</style>
</head>
<body>
    <table width=""100%"" height=""100%"">
        <tr>
            <td align=""center"" valign=""middle"">
                <span id=""LoadLbl"">
                    <img id=""img"" src=""data:image/gif;base64,R0lGODlhKAAoAPcWAP////f39+/v7+bm5t7e3tbW1szMzMXFxb29vbW1ta2traWlpZmZmZmZmYyMjISEhHNzc2ZmZlJSUkpKSkJCQjo6Ov8AADMzMwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAACH/C05FVFNDQVBFMi4wAwEAAAAh+QQFBwAWACwAAAAAKAAoAAAI+AABCBxIsKDBgwgTKlzIsKHDhxAjSpxIsaLFixgzOkyQQKPBAAUIPnhAMIBHAhAQDIwQYaAAAiY1PoBAQCBLgQEI1PSIAEIDgSMFDiAg4GJOgg4gFOUokMCAkhMJOHBwAOeCpwMDYAXwEubEA1MbxEw4lGjFAQscKFA4dMDYigKKepwb0YCCBg0UGGAooOwAuQ7t4tXL1y9gunQDvEUsFIGCqmSdLoZYQIECBJMLlj38cIDlkAINHNbqUmfmhaQHHsAMYABWp1AvEkCwF0AB0EM5X0SAQK6B2jl3ZhSAQPjv0qcnbrUNGidjocufS59Ovbr169izLwwIACH5BAUHABYALAgACAATABgAAAiiAC0IHEjQAgIEBRNaIEDQgQOCBgIUHODgwEAIEAYmiFAgocOLGS0UiBCy4AEHCwR+tOAgQoKBAwg2eGgQoYAID2QuMDBQwcQGEgcaaNDAp8KjFhI0QIhUYYCgTaMeLYBAgQIEHaVStYpVqtevYAUYQMDTK4GDBwB8PchQIAGoCgEIIFigrIC5UQcYyDogZlQDZRe2bWrAr2CpeAX2BSvwbsKAACH5BAUHABYALAgACAAXABcAAAinAC0IHEjQwoEDBRMqHNigAcECCxkaGOjAwUAEEAhEtLCgwQCBFQUSgPBgowUDDRIIbLgSAgKTFhQ4NIjQAgSLAwsEsDBAgQKIAhEIKLhgYAIIESZaKODz5cYADyJEUEkQgYKaCxtEcAAUZkEBQ716JXAAAYIDGsWKLHs2rdq3cOEWMOBW7QADBrqqFYD3o0C/cXkSABBYAAHAcAkQ2Bk3AIGwgRmLDQgAIfkEBQcAFgAsCAAIABgAEwAACJwALQgcSNCCAQMFEyYcQFCBAoIEFBZUUGBggwYDDzhgKFGgQ4sYBTpw0HFgAQUIPD60sMDBAYUABBBEoCCAQYQWHIQUGHEgAgQ9Lbyc6PMBhIo8fx4AUDInBAgpCQowgACnxAUQGgRtyrUr1wEFDhbgWDLBgwgRHiQAK5ZsR7No1XqdC4DpXIIBBhBwO1cAgb13Bwb4KzOwYMMDAwIAIfkEBQcAFgAsCAAIABgAEwAACJ4ALQgcSNBCgQIFExYEUBABAoUQLQhAQGCgAgUDDTSIONChAIEXBQ5osICjQAIIDAh0KDBBA5UmLRx4aBChhQYYFQowYGCAQAAwB04ceMCBg4oiedrk2MDogYQFDCCFqMDBAp8xs2o1KWAAAQIDPppE4AACBAcIun4NG5OsWbRb43IUIFbuwAYRHCyVG+BBhAgJ7A5MACFCUMEFAlgICAAh+QQFBwAWACwJAAgAFwAXAAAIrgAtCBxIkAABgggTWhBA8MABggMUEjQQUSACBAMLKJA40ICBgRcHKtjI0cIAAwUEOrSoIGXCAAQLfLRg0EIABRgHVgxgkKFAAjAbdlzQYKAAgxVLKmjQYKbAAAMIJFWIoEECiQAAlAwQtKTXryUPNHDgoMFDsAPFkjWLtq3btwsgNDj4VqADCBBygh3QICiCBxBcfhUQ4UFBtw4iXK1roUAECIwFJogguK6BrgIDAgAh+QQFBwAWACwNAAgAEwAYAAAInwAtCBw4YMDAgwgDHCxQACGAhAQEDDRgYCABBBIREiCg0AJFgQIQIEAIkoBBCwwFGkBAgKTAAQQeFhSI4IBLgiQNPESpQMHJmwcR9GwI9OABBSOLKl3K9KYBBQ0aKKi49GnUqU2zakWowMGCrQ0cOLCp9KvAA2JbkkyQQCAEBwd/InzwQGADCEmLRoggkACEukr3DkQAQS1QuguXslUaEAAh+QQFBwAWACwNAAgAEwAYAAAIpAAtCBwoQMDAgwgRDhhw0GBChAQIDBxg4CFEiQINVLQ4kaGFAgY8crRQMGOBhgBGBsBogQACBCMPAjjwkmVMAwgMOIzJs6dPgQUQKFCA4CTPoEOL/lzKVCCCBglE9lTQoMFGgQEaSLWgYKCBBQ0OPohg8KVAB2EfJojg4GxbCwscHHgIIYJRCBAEDnDw9mCBCAkG4h14wMHWAFct8D1o06LZkQEBACH5BAUHABYALAkACQAXABcAAAioAC0IHEiwoIUABhMqFEAAocKHBwkQgAhxAAEBFBUCIDAg48OOAgcYMIDRI8ECI0GaFEjAQIGVMGPKtEDgAAIEBybCrHkz58yFJRUGcFiwgIMIDSAeUICgYIIIER4QVYhAgYKXFgxEgJBg4IKCApoKLGC1YwCsAh1AEHjgwMEGCjIigJDUQoO6CRoYoPgAgk4HDgY2+PqQAASxFgAPNFD3IVq7jWW2pRgQACH5BAUHABYALAgADQAYABMAAAibAC0IHEiwoMEABhMqFECAAEKFEC0MaCggIsSJAx5aTAgAwMaPBBM8iBDhQYKNAwoYMFBggEiSJlGqZDkApM2bBgk0gLAgogEEBioSRAABggOLAA4gQEBgYAEIDxAMVGDwwEACSwk2HdjgqIWVAhVIHSjAY1UHPS0ooGoBgYICGx04qGmhQYOpbC86sCrQrtO8ELeGBUzXJtiIAQEAIfkEBQcAFgAsCAANABgAEwAACJsALQQoYKGgwYMIE1owEAFCAoUQEyaIEOFBgIgYLRRwEKFBxowCBHwcSbIgAgcQIDhA8FHAAAIEBgg4mXJly5cxRZbcydPgAgcKMBIwQBDhAQcOPGYsYMDAAIMEkB4wiECnQQMACg5oavWpQQUNLhYoimDqRwMNHlpAwHIhAgIfFyi1oCCohZltMTYw8NWuBQJVd7JFmLXk2IwBAQAh+QQJBwAWACwIAAkAFwAXAAAIqAAtCBQYwMDAgwgTDiwQIYHChwkhRCgAsaKFBBEcWERI4OCDCAI2CiwA4QECgg0GiBSIAAIEjSs5NoCwIKbNmysPNHDgoMGBmzp5+sRJtCgAAAoHJGhwEuIAAgMCHDTQoIGCjU8JhBTYYIFBgT8PBugoUAABAlITIrhq4axAAxQHpkVYQEHTA2ELGFBZUQFbCwiaWjDwFaKCuIAFDyj8kC/YsGVtuoUYEAA7"" />
                    <div id=""a"">Не удается подключится к серверу. Для первого запуска приложения нужен интернет.<br><br><a href=""{0}"" 
                        onclick='document.getElementById(""a"").style.display=""none"";document.getElementById(""img"").style.display=""inherit"";return true;'>Повторить</a></div>
                </span>
            </td>
        </tr>
    </table>
</body>
</html>
";


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Stored before any background work, so the static reference exists by the time posted
            // callbacks or the clients use it.
            tilesActivity = this;

            SetContentView(Resource.Layout.Main);

            // The dialog is non-cancelable, so the user cannot dismiss it; only the final UI post
            // of the startup thread closes it.
            var pd = new Android.App.ProgressDialog(this);
            pd.SetCancelable(false);
            pd.SetTitle("Пожалуйста, подождите");
            pd.SetMessage("Приложение запускается...");
            pd.SetProgressStyle(Android.App.ProgressDialogStyle.Spinner);
            pd.Show();

            // Network and file work run here so the UI thread is not blocked; every view change is
            // posted back with RunOnUiThread.
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {

                // Posted first, so the UI thread creates webView before any later post from this
                // thread runs against it, including the error page and OnNewIntent.
                RunOnUiThread(() =>
                {
                    webView = new WebView(this);
                    FindViewById<RelativeLayout>(Resource.Id.webviewCont).AddView(webView, new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent));
                    try
                    {
                        // Software rendering is requested; if the call throws, the exception is
                        // ignored and the default layer stays.
                        webView.SetLayerType(LayerType.Software, null);
                    }
                    catch (Exception e)
                    {
                    }

                    webView.Settings.JavaScriptEnabled = true;
                    webView.Settings.DomStorageEnabled = true;
                    webView.Settings.SetSupportMultipleWindows(true);
                    webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;

                    try
                    {
                        webView.Settings.SetRenderPriority(Android.Webkit.WebSettings.RenderPriority.High);
                    }
                    catch { }

                    // Cached resources are used even when stale; the network is used only when
                    // nothing is cached.
                    webView.Settings.CacheMode = CacheModes.CacheElseNetwork;
                    webView.Settings.SetSupportZoom(false);
                    webView.ClearHistory();

                    // MainWebViewClient handles page navigation, and MainWebChromeClient handles
                    // window and alert requests.
                    webView.SetWebViewClient(new MainWebViewClient(this));
                    webView.SetWebChromeClient(new MainWebChromeClient(this));
                });

                // A config is fetched only when MainApp.AppUrl is blank. With a fixed URL the
                // thread goes straight to the analytics event and the loading page.
                if (string.IsNullOrWhiteSpace(MainApp.AppUrl))
                {
                    using (WebClient wc = new WebClient())
                    {
                        try
                        {
                            wc.Headers.Add(HttpRequestHeader.UserAgent, MainApp.GetUserAgentString());
                            // The request carries the app name and, when readable, the device's
                            // Android ID from GetInfoUrlParams; if that is empty, the URL ends
                            // with a bare "&".
                            var url = "http://" + MainApp.AppHost + "/Data/GetConfig?appname=" + MainApp.AppName + "&" + GetInfoUrlParams();
                            var json = wc.DownloadString(url);
                            if (!string.IsNullOrWhiteSpace(json))
                            {
                                JObject o = JObject.Parse(json);
                                try
                                {
                                    // A missing adId or adBottom key, or an adBottom other than
                                    // "true" or "false" in any case, throws here. The exception is
                                    // swallowed, leaving ads off, while the cache cleanup and save
                                    // still run.
                                    string adId = o["adId"].ToString();
                                    if (!string.IsNullOrEmpty(adId))
                                    {
                                        TurnAdsOn(adId, bool.Parse(o["adBottom"].ToString()));
                                    }
                                }
                                catch { }
                                // Deletes each top-level file in the cache directory whose full
                                // path contains none of the KeptCacheFiles names. For example,
                                // ".../shaders_cache" stays, while the previous "Config" is
                                // removed and rewritten below.
                                var oldCacheFiles = Directory.EnumerateFiles(CacheDir.AbsolutePath).Where(f => KeptCacheFiles.Count(f.Contains) == 0).ToArray();
                                foreach (var c in oldCacheFiles)
                                {
                                    File.Delete(c);
                                }
                                
                                // Written only after a non-blank response that parsed as JSON; the
                                // outer catch swallows any download, parse or file error, and then
                                // no Config is written.
                                File.WriteAllText(Path.Combine(CacheDir.AbsolutePath, "Config"), json);
                            }
                            else
                            {
                                // A blank response shows an error message, but the later
                                // OnNewIntent post loads the loading page over it.
                                RunOnUiThread(() =>
                                {
                                    webView.LoadDataWithBaseURL("file:///android_asset/", "<html><body>Error loading config. Please try later.</body></html>", "text/html", "UTF-8", null);
                                });
                            }

                        }
                        catch { }
                    }
                }


                // Reports an event named after the package to the analytics SDK each time startup
                // runs.
                Com.Yandex.Metrica.YandexMetrica.ReportEvent(Application.PackageName);

                RunOnUiThread(() =>
                {
                    pd.Dismiss();
                    // Runs last in the UI queue, so webView exists. Passing the activity's Intent
                    // sends startup down the same page-loading path as later intents.
                    OnNewIntent(tilesActivity.Intent);
                });
            })).Start();
        }

        /// <summary>
        /// Substrings of cache file paths that survive the pruning in OnCreate; matching uses
        /// case-sensitive String.Contains.
        /// </summary>
        private static readonly string[] KeptCacheFiles = 
        {
            "PermanentContent",
            "favicon",
            "shaders_cache"
        };

        /// <summary>
        /// Returns "aid=" plus the Settings.Secure Android ID, or an empty string if reading it
        /// throws.
        /// </summary>
        public string GetInfoUrlParams()
        {
            string res = "";
            try
            {
                res = "aid=" + Android.Provider.Settings.Secure.GetString(ApplicationContext.ContentResolver, Android.Provider.Settings.Secure.AndroidId); //android id
            }
            catch { }

            return res;
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Every intent, including the launch one, reloads the loading page, and the intent
            // itself is not read. Without a fixed AppUrl, the target is the host root with the app
            // name and device parameters.
            string url = string.IsNullOrWhiteSpace(MainApp.AppUrl) ? "http://" + MainApp.AppHost + "/?appname=" + MainApp.AppName + "&" + GetInfoUrlParams() : MainApp.AppUrl;
            var html = LoadHtml.Replace("{0}", url);
            // The page is loaded from a string with an asset base URL, and its meta refresh then
            // moves the WebView to the real target after one second.
            webView.LoadDataWithBaseURL("file:///android_asset/", html, "text/html", "UTF-8", null);
        }

        /// <summary>
        /// Back is always consumed, so it never closes the activity, and Menu is swallowed too;
        /// other keys go to the base handler.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                // On app host pages, matched by a substring test on the lowercased URL, or on
                // about:blank, the page's JavaScript back() decides what Back does. Elsewhere the
                // WebView history is used.
                if (webView.Url.ToLower().Contains(MainApp.AppHost) || webView.Url == "about:blank")
                {
                    webView.LoadUrl("javascript:back()");
                }
                else
                {
                    if (webView.CanGoBack())
                    {
                        webView.GoBack();
                    }
                }
                return true;
            }

            if (keyCode == Keycode.Menu)
                return true;
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Adds one banner ad with the given unit ID to the bottom or top container, then requests
        /// an ad; any failure during creation is swallowed.
        /// </summary>
        public void TurnAdsOn(string pub, bool bottom = false)
        {
            // Once adView is set, later calls do nothing, so the first chosen position stays.
            if (adView == null)
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        var newAdView = new AdView(this);
                        newAdView.AdUnitId = pub;
                        newAdView.AdSize = AdSize.Banner;
                        adView = newAdView;
                        // bottom true selects adContainer and false selects adContainerTop; the
                        // banner wraps its content size.
                        FindViewById<RelativeLayout>(bottom ? Resource.Id.adContainer : Resource.Id.adContainerTop).AddView(adView, new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent));

                        adView.LoadAd(new AdRequest.Builder().Build());
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }
        /// <summary>
        /// Set inside TurnAdsOn's UI action; null until a banner has been created.
        /// </summary>
        public AdView adView = null;

        protected override void OnResume()
        {
            base.OnResume();
            // Each resume and pause is forwarded to the analytics SDK after the base call.
            Com.Yandex.Metrica.YandexMetrica.OnResumeActivity(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            Com.Yandex.Metrica.YandexMetrica.OnPauseActivity(this);
        }

    }
}
