// Stands in for Android.Content.PM.PackageManager: the app counts as installed when its data folder was
// made, and its version is the version of the program that runs it.
using System;
using System.IO;
using System.Reflection;
using Android.App;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var installed = Directory.GetCreationTimeUtc(AndroidDataFolder.Get());
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = assembly.GetName().Version?.ToString(3) ?? "1.0.0",
                FirstInstallTime = new DateTimeOffset(installed).ToUnixTimeMilliseconds(),
            };
        }

        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
    }
}
