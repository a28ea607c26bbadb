// Stands in for the Sumo SDK's Java enum SumoComponentType (not in the binding of part 014).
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
