// Stands in for the Sumo SDK's Java SumoMessage (not in the SDK's binding,
// Com.Jalvavia.Platform.Mobile.Push): a message the SDK lists.
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/model/SumoMessage", DoNotGenerateAcw = true)]
    public class SumoMessage : Java.Lang.Object
    {
    }
}
