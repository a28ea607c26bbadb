// Stands in for Xamarin.Essentials.Platform (its Android entry points): off a device there is no
// activity to hold and no permission dialog to answer, so both calls have nothing to do.
using System;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(object activity, object bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
        }
    }
}
