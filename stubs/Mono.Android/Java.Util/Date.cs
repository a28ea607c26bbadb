// Stands in for Java.Util.Date: a point in time, kept as milliseconds since 1970 (UTC).
using System;
using Android.Runtime;

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        public Date()
            : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
        {
        }

        public Date(long milliseconds)
        {
            Time = milliseconds;
        }

        public Date(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public long Time { get; set; }
    }
}
