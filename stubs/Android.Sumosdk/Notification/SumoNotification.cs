// Stands in for the Sumo SDK's Java SumoNotification (not in the SDK's binding,
// Com.Jalvavia.Platform.Mobile.Push): a push message read from the extras of the intent that brought it
// (extras "message" and "customData").
using Android.OS;
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification", DoNotGenerateAcw = true)]
    public class SumoNotification : Java.Lang.Object
    {
        public string Message { get; private set; }

        public string CustomData { get; private set; }

        public static SumoNotification ParseGCMNotification(Bundle extras) => Parse(extras);

        public static SumoNotification ParseMQTTNotification(Bundle extras) => Parse(extras);

        private static SumoNotification Parse(Bundle extras)
        {
            return new SumoNotification
            {
                Message = extras?.GetString("message"),
                CustomData = extras?.GetString("customData"),
            };
        }
    }
}
