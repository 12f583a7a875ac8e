/*
 * Keeps named strings across restarts in the private shared-preferences file "config_acc2".
 * SaveData writes a pair, and GetData reads it back by the same name.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace com.dalvanix
{
    public static class ApplSettings
    {
        public static void SaveData(string name, string val)
        {
            using (var pref = Application.Context.GetSharedPreferences("config_acc2", FileCreationMode.Private))
            using (var editor = pref.Edit())
            {
                editor.PutString(name, val);
                // Commit writes synchronously, so a following GetData sees the new value.
                editor.Commit();
            }
        }
        public static string GetData(string name, string def = null)
        {
            using (var pref = Application.Context.GetSharedPreferences("config_acc2", FileCreationMode.Private))
            {
                // Returns def, which is null unless given, when the name was never saved.
                return pref.GetString(name, def);
            }
        }
    }
}
