// Stands in for the Sumo SDK's Java SumoActivityMonitor (not in the SDK's binding,
// Com.Jalvavia.Platform.Mobile.Push): it follows which activity is in front, for the SDK's notifications.
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/SumoActivityMonitor", DoNotGenerateAcw = true)]
    public class SumoActivityMonitor : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public static Activity ForegroundActivity { get; private set; }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            ForegroundActivity = activity;
        }

        public void OnActivityPaused(Activity activity)
        {
            if (ForegroundActivity == activity)
            {
                ForegroundActivity = null;
            }
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }
    }
}
