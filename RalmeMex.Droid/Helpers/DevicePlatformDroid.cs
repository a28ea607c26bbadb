/*
 * Supplies Android device and app facts for IDevicePlatform: the Android ID from secure settings,
 * the build serial, the first install time as a UTC DateTime, the package version name, and total
 * RAM divided by MemoryUnits.GB and rounded. Each method queries the system again and keeps no
 * state.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using RalmeMex.Common;
using RalmeMex.Interfaces;
using Xamarin.Forms;

namespace RalmeMex.Droid.Helpers
{
	public class DevicePlatformDroid : IDevicePlatform
	{
		public string GetDeviceID()
		{
            return Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
        }

        public string GetDeviceSerialNumber()
        {
            return Build.Serial;
        }

        public DateTime GetAppInstalledDate()
        {
            var context = Forms.Context;
            var packageInfo = context.PackageManager.GetPackageInfo(
               context.PackageName, Android.Content.PM.PackageInfoFlags.MetaData);

            var millis = packageInfo.FirstInstallTime;
            // FirstInstallTime counts milliseconds since the Unix epoch, so it is turned into
            // ticks (10,000 per millisecond) and added to 1970-01-01 UTC; for example, 86,400,000
            // ms gives 1970-01-02 00:00 UTC.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var day = new DateTime(startTime.Ticks + millis * TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
            return day;   
        }

        public string GetAppVersion()
        {
            var context = Forms.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }

        public double GetRamMemorySize()
        {
            var context = Android.App.Application.Context;
            var activityManager = (ActivityManager)context.GetSystemService(Context.ActivityService);
            var memoryInfo = new ActivityManager.MemoryInfo();
            activityManager.GetMemoryInfo(memoryInfo);
            return Math.Round(memoryInfo.TotalMem/MemoryUnits.GB); 
        }
	}
}
