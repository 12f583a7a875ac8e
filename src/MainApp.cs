/*
 * Android application class that starts the metrics library when the process launches and builds a
 * user-agent string from the device's manufacturer, model and Android version. The web client in
 * this program adds that string to each download it makes.
 */
namespace com.dalvanix
{
    [Android.App.Application]
    public class MainApp : Android.App.Application
    {

        internal static string AppHost = "sample-site.example"; //<== domain without www
        internal static string AppName = "onovnetrinasvixodi"; //<== app name without space and special characters
        internal static string AppUrl = "";

        public MainApp(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
          : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // The library is activated before auto-tracking is turned on. Both calls run after
            // base.OnCreate, so the application context is already set.
            Com.Yandex.Metrica.YandexMetrica.Activate(this.ApplicationContext, "YOUR_APPMETRICA_API_KEY");
            Com.Yandex.Metrica.YandexMetrica.EnableActivityAutoTracking(this);
        }

        internal static string GetUserAgentString()
        {
            // For a manufacturer "google" and a model "Pixel 5", the device part of the string is
            // "Google Pixel 5".
            return "Android; " + GetDeviceName() + "; " + GetAndroidVersion();
        }

        private static string GetAndroidVersion()
        {
            string release = Android.OS.Build.VERSION.Release;
            var sdkVersion = Android.OS.Build.VERSION.SdkInt;
            return sdkVersion + " (" + release + ")";
        }

        private static string GetDeviceName()
        {
            string manufacturer = Android.OS.Build.Manufacturer;
            string model = Android.OS.Build.Model;
            // The check is case-sensitive. With manufacturer "Google" and model "Google Pixel",
            // the model alone is returned, which avoids writing the maker twice.
            if (model.StartsWith(manufacturer))
            {
                return Capitalize(model);
            }

            return Capitalize(manufacturer) + " " + model;
        }

        private static string Capitalize(string s)
        {
            // A null or empty string returns "", so neither s[0] nor Substring(1) runs on empty
            // input.
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            char first = s[0];
            if (char.IsUpper(first))
            {
                return s;
            }
            // Only the first character changes, so "xiaomi" becomes "Xiaomi" and "samsung" becomes
            // "Samsung".
            return char.ToUpper(first) + s.Substring(1);
        }

    }
}
