// Stands in for Android.Provider.Settings: the device id (ANDROID_ID) is made once, at random, and kept
// in the app's data folder; the date settings page's intent action.
using System;
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionDateSettings = "android.settings.DATE_SETTINGS";

        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                var path = Path.Combine(AndroidDataFolder.Get(), name);
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, Convert.ToHexString(Guid.NewGuid().ToByteArray(), 0, 8).ToLowerInvariant());
                }

                return File.ReadAllText(path).Trim();
            }
        }
    }
}
