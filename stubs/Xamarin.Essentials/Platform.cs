// Stands in for Xamarin.Essentials.Platform (its Android entry points): off a device there is no
// activity to hold and no permission dialog to answer; Init only marks the calling thread as the
// main thread.
using System;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(object activity, object bundle)
        {
            MainThread.SetMainThread();
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
        }
    }
}
