// Stands in for Java.Lang.Boolean: a boxed Java bool.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed class Boolean : Object
    {
        public Boolean(bool value)
        {
            Value = value;
        }

        /// <summary>
        /// Value stays false here; Android reads it from the Java object.
        /// </summary>
        public Boolean(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public bool Value { get; }

        public override string ToString() => Value.ToString();
    }
}
