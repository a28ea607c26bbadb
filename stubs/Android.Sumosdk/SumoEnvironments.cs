// Stands in for the Sumo SDK's Java enum SumoEnvironments (not in the SDK's binding,
// Com.Jalvavia.Platform.Mobile.Push).
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk
{
    [Register("com/jalvavia/platform/mobile/push/sumosdk/SumoEnvironments", DoNotGenerateAcw = true)]
    public sealed class SumoEnvironments : Java.Lang.Enum
    {
        private readonly string _name;

        private SumoEnvironments(string name)
        {
            _name = name;
        }

        public static SumoEnvironments Prod { get; } = new SumoEnvironments("prod");

        public static SumoEnvironments Qa { get; } = new SumoEnvironments("qa");

        public override string ToString() => _name;
    }
}
