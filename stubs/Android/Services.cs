// Stand-ins of the two outside services the app binds: Google Mobile Ads (no ad is served; a requested banner is logged)
// and AppMetrica (each call is logged; nothing leaves the machine).
using Android.App;
using Android.Content;
using Android.Util;

namespace Android.Gms.Ads
{
    public class AdSize
    {
        /// <summary>
        /// This Banner holds no width or height, where the library's banner size is 320 by 50.
        /// </summary>
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdView : Android.Views.View
    {
        public AdView(Context context) : base(context)
        {
        }

        public string AdUnitId { get; set; }

        public AdSize AdSize { get; set; }

        public void LoadAd(AdRequest request)
        {
            Log.Info("Ads", "banner requested for " + AdUnitId);
        }
    }
}

namespace Com.Yandex.Metrica
{
    public static class YandexMetrica
    {
        public static void Activate(Context context, string apiKey)
        {
            Log.Info("AppMetrica", "activate " + apiKey);
        }

        public static void EnableActivityAutoTracking(Application application)
        {
            Log.Info("AppMetrica", "enableActivityAutoTracking " + application.GetType().Name);
        }

        public static void ReportEvent(string eventName)
        {
            Log.Info("AppMetrica", "reportEvent " + eventName);
        }

        public static void OnResumeActivity(Activity activity)
        {
            Log.Info("AppMetrica", "resumeSession " + activity.GetType().Name);
        }

        public static void OnPauseActivity(Activity activity)
        {
            Log.Info("AppMetrica", "pauseSession " + activity.GetType().Name);
        }
    }
}
