// Stands in for the Sumo SDK's Java enum SumoLogLevel (not in the SDK's binding,
// Com.Jalvavia.Platform.Mobile.Push).
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel", DoNotGenerateAcw = true)]
    public sealed class SumoLogLevel : Java.Lang.Enum
    {
        private readonly string _name;

        private SumoLogLevel(string name)
        {
            _name = name;
        }

        public static SumoLogLevel Info { get; } = new SumoLogLevel("info");

        public override string ToString() => _name;
    }
}
