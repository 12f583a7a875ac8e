// Stand-in of Android.App: the application, the activity with its layout, views and UI thread, and the spinner dialog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : Context
    {
        // The one application of the process, made by the host.
        public static Context Context { get; private set; }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            Context = this;
        }

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : Context
    {
        // The UI thread: RunOnUiThread and the host's own actions run one at a time under this lock.
        static readonly object uiThread = new object();
        internal readonly List<ProgressDialog> Dialogs = new List<ProgressDialog>();
        View content;

        public Intent Intent { get; set; }

        public Application Application
        {
            get { return (Application)Application.Context; }
        }

        public bool HasShowingDialog
        {
            get { lock (Dialogs) return Dialogs.Any(d => d.IsShowing); }
        }

        public void RunOnUiThread(Action action)
        {
            // Runs the action at once on the calling thread, under one lock shared by every
            // activity, whereas Android's RunOnUiThread posts it to the main thread's queue when
            // called from another thread.
            lock (uiThread)
            {
                action();
            }
        }

        // Inflates Resources/layout/<name>.axml beside the app, the name and the ids taken from the app's Resource class.
        public void SetContentView(int layoutResID)
        {
            // The layout is read at run time from the .axml source beside the assembly and matched
            // by reflection on the app's Resource class, where Android inflates compiled resources
            // from the package.
            Type resource = GetType().Assembly.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
            string name = resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID).Name;
            content = Inflate(XDocument.Load(Path.Combine(AppFolder, "Resources", "layout", name + ".axml")).Root, resource.GetNestedType("Id"));
        }

        View Inflate(XElement element, Type ids)
        {
            Type type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
                .Select(ns => typeof(View).Assembly.GetType(ns + element.Name.LocalName)).First(t => t != null);
            var view = (View)Activator.CreateInstance(type, this);
            string id = (string)element.Attribute(XName.Get("id", "http://schemas.android.com/apk/res/android"));
            if (id != null)
            {
                view.Id = (int)ids.GetField(id.Substring(id.IndexOf('/') + 1)).GetValue(null);
            }
            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).AddView(Inflate(child, ids));
            }
            return view;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)content?.FindViewById(id);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        // What the host calls, on the UI thread, as Android does.
        public void PerformCreate(Bundle savedInstanceState)
        {
            RunOnUiThread(() => OnCreate(savedInstanceState));
        }

        public void PerformResume()
        {
            RunOnUiThread(OnResume);
        }

        public void PerformPause()
        {
            RunOnUiThread(OnPause);
        }

        public void PerformNewIntent(Intent intent)
        {
            RunOnUiThread(() => OnNewIntent(intent));
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0
    }

    public class ProgressDialog
    {
        readonly Context context;
        string title, message;

        public ProgressDialog(Context context)
        {
            this.context = context;
        }

        public bool IsShowing { get; private set; }

        /// <summary>
        /// The flag is ignored, unlike Android, where it decides whether the back key can cancel
        /// the dialog.
        /// </summary>
        public void SetCancelable(bool flag)
        {
        }

        public void SetTitle(string title)
        {
            this.title = title;
        }

        public void SetMessage(string message)
        {
            this.message = message;
        }

        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }

        public void Show()
        {
            var activity = (Activity)context;
            lock (activity.Dialogs)
            {
                activity.Dialogs.Add(this);
                IsShowing = true;
            }
            Android.Util.Log.Info("ProgressDialog", "shows " + title + ": " + message);
        }

        public void Dismiss()
        {
            IsShowing = false;
            Android.Util.Log.Info("ProgressDialog", "dismissed");
        }
    }
}
