/*
 * Lets pages in the activity's WebView open extra windows and show JavaScript alerts. A window
 * request gets a fresh WebView, and alert text becomes a short toast instead of a dialog.
 */
using Android.Net;
using Android.Webkit;
using Android.Widget;

namespace com.dalvanix
{
    public class MainWebChromeClient : WebChromeClient
    {
        private readonly TilesActivity _activity;
        public MainWebChromeClient(TilesActivity activity)
        {
            _activity = activity;
        }

        public override bool OnCreateWindow(WebView view, bool dialog, bool userGesture, Android.OS.Message resultMsg)
        {
            var transport = (WebView.WebViewTransport)resultMsg.Obj;

            var newView = new WebView(_activity);

            // Sending the message hands the new view, which is never added to a layout, back to
            // WebView; returning true confirms the window was created.
            transport.WebView = newView;
            resultMsg.SendToTarget();
            return true;
        }

        public override bool OnJsAlert(WebView view, string url, string message, JsResult result)
        {
            TilesActivity.tilesActivity.RunOnUiThread(() =>
            {
                Toast.MakeText(TilesActivity.tilesActivity, message, ToastLength.Short).Show();
            });
            // Cancel ends the alert so the script resumes, and returning true suppresses the
            // default dialog.
            result.Cancel();
            return true;
        }
    }
}
