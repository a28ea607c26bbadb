// Stands in for Java.Lang.Long: a boxed Java long.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed class Long : Object
    {
        public Long(long value)
        {
            Value = value;
        }

        /// <summary>
        /// Value stays zero here; Android reads it from the Java object.
        /// </summary>
        public Long(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public long Value { get; }

        public override string ToString() => Value.ToString();
    }
}
