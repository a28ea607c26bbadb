// Stands in for Xamarin.FormsMaps (Android): no map service to set up off a device.
using Android.App;
using Android.OS;

namespace Xamarin
{
    public static class FormsMaps
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
