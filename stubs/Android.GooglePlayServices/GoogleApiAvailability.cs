// Stands in for Android.Gms.Common.GoogleApiAvailability: Google Play services are not on this machine,
// unless RALMEMEX_PUSH_TOKEN gives the token their Firebase handed this device.
using Android.Content;

namespace Android.Gms.Common
{
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) =>
            string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("RALMEMEX_PUSH_TOKEN")) ? ConnectionResult.ServiceMissing : ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => false;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.ServiceMissing ? "SERVICE_MISSING" : "UNKNOWN_ERROR_CODE";
    }
}
