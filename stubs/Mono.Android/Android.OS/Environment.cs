// Stands in for Android.OS.Environment: the shared storage is a folder under the app's data folder.
using Android.App;

namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(AndroidDataFolder.Get("storage"));
    }
}
