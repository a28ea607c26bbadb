// Stands in for the Sumo SDK's Java enum SumoComponentType (not in the SDK's binding,
// Com.Jalvavia.Platform.Mobile.Push).
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoComponentType", DoNotGenerateAcw = true)]
    public sealed class SumoComponentType : Java.Lang.Enum
    {
        private SumoComponentType()
        {
        }
    }
}
