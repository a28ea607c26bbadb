// Stands in for Java.Lang.Double: a boxed Java double.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed class Double : Object
    {
        public Double(double value)
        {
            Value = value;
        }

        /// <summary>
        /// Value stays zero here; Android reads it from the Java object.
        /// </summary>
        public Double(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public double Value { get; }

        public override string ToString() => Value.ToString();
    }
}
