// Stand-in of the device's side of Android: the context with its data folder and shared preferences, the device itself
// (Build, android_id), and the small types the app names from Android.Content, Android.OS, Android.Runtime, Android.Provider and Java.IO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public class Context
    {
        static string packageName;

        // The stand-in device's data folder: ANDROID_DATA, else a folder in the temp dir.
        static string DataFolder
        {
            get { return Environment.GetEnvironmentVariable("ANDROID_DATA") ?? Path.Combine(Path.GetTempPath(), "android-data"); }
        }

        // The folder of the app's assembly, beside which its manifest and resources lie.
        internal string AppFolder
        {
            get { return Path.GetDirectoryName(GetType().Assembly.Location); }
        }

        // The package of the manifest, read once.
        public string PackageName
        {
            get { return packageName ??= (string)XDocument.Load(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml")).Root.Attribute("package"); }
        }

        public Context ApplicationContext
        {
            get { return Android.App.Application.Context; }
        }

        public ContentResolver ContentResolver
        {
            get { return new ContentResolver(); }
        }

        public Java.IO.File CacheDir
        {
            get { return new Java.IO.File(Directory.CreateDirectory(Path.Combine(DataFolder, PackageName, "cache")).FullName); }
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(Path.Combine(DataFolder, PackageName, "shared_prefs", name + ".xml"));
        }
    }

    public class ContentResolver
    {
    }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences : IDisposable
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // Shared preferences kept as <map><string name="…">value</string></map> in a file, as Android keeps them.
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string file;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                foreach (XElement e in XDocument.Load(file).Root.Elements("string"))
                {
                    values[(string)e.Attribute("name")] = e.Value;
                }
            }
        }

        public string GetString(string key, string defValue)
        {
            return values.TryGetValue(key, out string value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            // Edit returns the preferences object itself, so PutString changes what GetString
            // returns even before Commit, unlike Android, where an editor's changes show only once
            // committed or applied.
            return this;
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            values[key] = value;
            return this;
        }

        public bool Commit()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new XDocument(new XElement("map", values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(file);
            // Commit returns true after any write that completes, and a failed write throws, where
            // Android's Commit returns false when the write fails.
            return true;
        }

        public void Dispose()
        {
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        Orientation = 128
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public class Message
    {
        readonly Action target;

        internal Message(Action target)
        {
            this.target = target;
        }

        public object Obj { get; set; }

        public void SendToTarget()
        {
            target();
        }
    }

    public enum BuildVersionCodes
    {
        Tiramisu = 33
    }

    // The stand-in device.
    public static class Build
    {
        public static string Manufacturer = "samsung";
        public static string Model = "SM-A525F";

        public static class VERSION
        {
            public static string Release = "13";
            public static BuildVersionCodes SdkInt = BuildVersionCodes.Tiramisu;
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                // One fixed value is returned for android_id and null for every other name, where
                // Android gives a value per device and user and reads other settings too.
                return name == AndroidId ? "3f9c2e7a51d04b86" : null;
            }
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        public string AbsolutePath { get; }
    }
}
