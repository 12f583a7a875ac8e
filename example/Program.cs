// The host's part, which Android does on a phone: starts the app on the Android stand-in and takes typed commands.
// dotnet run --project example -- [HOST]
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Gms.Ads;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace com.dalvanix.Example
{
    static class Program
    {
        /// <summary>
        /// Number of "I/Toast: " log lines already printed, so each PrintScreen prints only the
        /// newer ones: with five toast lines logged and toastsShown at 3, Skip(3) prints the last
        /// two and the count becomes 5.
        /// </summary>
        static int toastsShown;

        static void Main(string[] args)
        {
            // An optional first argument replaces MainApp.AppHost before the application is
            // created, so every later load and request uses that host.
            if (args.Length > 0)
            {
                MainApp.AppHost = args[0];
            }
            // The application is created and its OnCreate run before the activity exists, in that
            // order.
            new MainApp(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            var activity = new TilesActivity { Intent = new Intent(Intent.ActionMain) };
            activity.PerformCreate(null);
            activity.PerformResume();
            // Blocks with no timeout until no dialog shown through this activity is still showing,
            // so the first screen is printed only after that.
            SpinWait.SpinUntil(() => !activity.HasShowingDialog);
            activity.RunOnUiThread(() => PrintScreen(activity));
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                // Splits at the first space only: "alert a b" gives command "alert" and argument
                // "a b", and a bare word leaves the argument "".
                string[] command = line.Trim().Split(' ', 2);
                string argument = command.Length > 1 ? command[1] : "";
                // Each command runs under the same UI lock that the activity's own callbacks take,
                // so it never interleaves with them.
                activity.RunOnUiThread(() =>
                {
                    WebView webView = WebViewOf(activity);
                    switch (command[0])
                    {
                        case "back":
                        case "menu":
                            Keycode key = command[0] == "back" ? Keycode.Back : Keycode.Menu;
                            // Prints what the activity's OnKeyDown returned; the base Activity
                            // returns false, so true can only come from the app's override.
                            Console.WriteLine("key handled: " + activity.OnKeyDown(key, new KeyEvent(KeyEventActions.Down, key)));
                            break;
                        case "load":
                            webView.LoadUrl(argument);
                            break;
                        case "alert":
                            // Cancelled is true only when the app's WebChromeClient called Cancel
                            // on the JsResult it was handed.
                            Console.WriteLine("alert cancelled: " + webView.Alert(argument).Cancelled);
                            break;
                        case "open":
                            webView.OpenWindow(argument);
                            break;
                        case "intent":
                            activity.PerformNewIntent(new Intent(Intent.ActionMain));
                            break;
                        default:
                            Console.WriteLine("commands: back, menu, load URL, alert TEXT, open URL, intent, quit");
                            break;
                    }
                    // The screen is printed after every command, including an unknown one that
                    // only printed the help line.
                    PrintScreen(activity);
                });
            }
            // Runs the activity's OnPause once input ends or "quit" is typed.
            activity.PerformPause();
        }

        static WebView WebViewOf(TilesActivity activity)
        {
            // Takes child 0 of the webviewCont container as the WebView: the cast throws if that
            // child is another view, and an empty container throws from the list index.
            return (WebView)activity.FindViewById<RelativeLayout>(Resource.Id.webviewCont).GetChildAt(0);
        }

        static void PrintScreen(TilesActivity activity)
        {
            WebView webView = WebViewOf(activity);
            // Collapses each whitespace run to one space, then cuts each base64 payload up to the
            // next double quote, so src="data:image/png;base64,xyz" prints as
            // src="data:image/png;base64,…".
            string page = Regex.Replace(Regex.Replace(webView.Page ?? "", @"\s+", " "), "base64,[^\"]*", "base64,…");
            Console.WriteLine("== screen ==");
            Console.WriteLine("url: " + webView.Url);
            // Pages longer than 900 characters are cut to their first 900 plus an ellipsis.
            Console.WriteLine("page: " + (page.Length > 900 ? page.Substring(0, 900) + "…" : page));
            // Every child of both ad containers is cast to AdView to print its unit id, so any
            // other view placed there would throw.
            foreach (int id in new[] { Resource.Id.adContainerTop, Resource.Id.adContainer })
            {
                var container = activity.FindViewById<RelativeLayout>(id);
                for (int i = 0; i < container.ChildCount; i++)
                {
                    Console.WriteLine("banner " + ((AdView)container.GetChildAt(i)).AdUnitId + " in " + (id == Resource.Id.adContainer ? "adContainer" : "adContainerTop"));
                }
            }
            string[] toasts = Log.Lines.Where(l => l.StartsWith("I/Toast: ")).ToArray();
            foreach (string toast in toasts.Skip(toastsShown))
            {
                Console.WriteLine("toast: " + toast.Substring("I/Toast: ".Length));
            }
            toastsShown = toasts.Length;
            Console.WriteLine("============");
        }
    }
}
