// Stands in for Android.Gms.Common.ConnectionResult: the result codes of Google Play services.
namespace Android.Gms.Common
{
    public sealed class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }
}
