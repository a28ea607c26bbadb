// Stands in for Android.Content.PM.PackageInfo: the installed app's version and install time.
namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        /// <summary>Milliseconds since 1970 (UTC).</summary>
        public long FirstInstallTime { get; set; }
    }
}
