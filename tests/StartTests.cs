/*
 * Checks what a start leaves behind: the analytics log lines, the config request and its stored
 * copy, the cache cleanup, the banner placement and the first pages in the WebView. Each test
 * builds a Phone with a chosen config body, which selects the banner position, no ads, or the
 * empty-config error.
 */
using System.IO;
using Android.Gms.Ads;
using Android.Provider;
using Android.Widget;
using com.dalvanix;
using Xunit;

namespace Tests
{
    // Jobs 1 to 3: start, launch screen, ads.
    public class StartTests
    {
        [Fact]
        public void Start_ReportsToAppMetrica_StoresConfig_ShowsBannerAndSite()
        {
            using var phone = new Phone();
            // A stale file and favicon.ico are put in the cache before Start; the start deletes
            // the first and keeps the second.
            File.WriteAllText(phone.Cache("stale"), "old");
            File.WriteAllText(phone.Cache("favicon.ico"), "icon");
            phone.Start();
            // The query that site requests carry: the app name plus the Android ID, read the same
            // way the app reads it.
            string query = "?appname=onovnetrinasvixodi&aid=" + Settings.Secure.GetString(null, Settings.Secure.AndroidId);

            Assert.Contains("I/AppMetrica: activate YOUR_APPMETRICA_API_KEY", phone.Logcat);
            Assert.Contains("I/AppMetrica: enableActivityAutoTracking MainApp", phone.Logcat);
            Assert.Contains("I/AppMetrica: reportEvent com.dalvanix", phone.Logcat);
            Assert.Contains("GET /Data/GetConfig" + query + " User-Agent: " + MainApp.GetUserAgentString(), phone.Site.Requests);
            Assert.False(File.Exists(phone.Cache("stale")));
            Assert.True(File.Exists(phone.Cache("favicon.ico")));
            // The config body is stored verbatim in the cache as Config.
            Assert.Equal(Phone.Config, File.ReadAllText(phone.Cache("Config")));

            // With adBottom true, the banner goes into adContainer and the top container stays
            // empty.
            Assert.Equal("unit-1", ((AdView)phone.Activity.FindViewById<RelativeLayout>(Resource.Id.adContainer).GetChildAt(0)).AdUnitId);
            Assert.Equal(0, phone.Activity.FindViewById<RelativeLayout>(Resource.Id.adContainerTop).ChildCount);
            Assert.Contains("I/Ads: banner requested for unit-1", phone.Logcat);

            Assert.False(phone.Activity.HasShowingDialog);
            Assert.IsType<MainWebViewClient>(phone.WebView.WebViewClient);
            Assert.IsType<MainWebChromeClient>(phone.WebView.WebChromeClient);
            Assert.True(phone.WebView.Settings.JavaScriptEnabled);
            // Start leaves two history entries: the loading page, whose refresh url is the site
            // with the query, and then the site's index page.
            Assert.Equal(2, phone.WebView.History.Count);
            Assert.Contains("url=" + phone.SiteUrl + query + "\"", phone.WebView.History[0].Page);
            Assert.Equal(phone.SiteUrl + query, phone.WebView.Url);
            Assert.Equal("<html>index</html>", phone.WebView.Page);
        }

        [Fact]
        public void Banner_GoesOnTopWithoutAdBottom_AndIsMissingWithoutAdId()
        {
            // With adBottom false, the banner moves to adContainerTop.
            using (var phone = new Phone("{\"adId\": \"unit-2\", \"adBottom\": false}").Start())
            {
                Assert.Equal("unit-2", ((AdView)phone.Activity.FindViewById<RelativeLayout>(Resource.Id.adContainerTop).GetChildAt(0)).AdUnitId);
                Assert.Equal(0, phone.Activity.FindViewById<RelativeLayout>(Resource.Id.adContainer).ChildCount);
            }
            // A config without adId requests no banner, but the config is still stored.
            using (var phone = new Phone("{}").Start())
            {
                Assert.DoesNotContain(phone.Logcat, line => line.StartsWith("I/Ads: "));
                Assert.True(File.Exists(phone.Cache("Config")));
            }
        }

        [Fact]
        public void EmptyConfig_ShowsErrorLoadingConfig_AndStoresNone()
        {
            // An empty body counts as a failed config: an error page enters history and no Config
            // file is cached.
            using var phone = new Phone("").Start();

            Assert.Contains(phone.WebView.History, entry => entry.Page.Contains("Error loading config"));
            Assert.False(File.Exists(phone.Cache("Config")));
        }
    }
}
