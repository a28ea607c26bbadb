// Stands in for Android.OS.Build: the device this runs on, a plain one (API level 29, no maker's
// scanner; RALMEMEX_MANUFACTURER names another maker).
namespace Android.OS
{
    public static class Build
    {
        public static string Manufacturer => System.Environment.GetEnvironmentVariable("RALMEMEX_MANUFACTURER") ?? "Generic";

        public static string Model => "RalmeMex host";

        public static string Serial => "unknown";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;

            public static string Sdk => ((int)SdkInt).ToString();

            public static string Release => "10";
        }
    }
}
