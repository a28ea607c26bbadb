// Stands in for ZXing.Net.Mobile.Android.PermissionsHandler: the camera asks no permission off a device.
using Android.Content.PM;

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
