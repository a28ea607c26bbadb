// Stands in for Android.App.ActivityManager: the memory figures are this machine's.
using System;

namespace Android.App
{
    public class ActivityManager : Java.Lang.Object
    {
        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            var info = GC.GetGCMemoryInfo();
            outInfo.TotalMem = info.TotalAvailableMemoryBytes;
            outInfo.AvailMem = Math.Max(0, info.TotalAvailableMemoryBytes - info.MemoryLoadBytes);
        }

        public class MemoryInfo : Java.Lang.Object
        {
            public long TotalMem { get; set; }

            public long AvailMem { get; set; }
        }
    }
}
