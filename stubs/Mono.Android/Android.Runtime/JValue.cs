// Stands in for Android.Runtime.JValue: one argument of a JNI call, kept as given.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)]
        private readonly long _j;

        [FieldOffset(0)]
        private readonly double _d;

        [FieldOffset(0)]
        private readonly IntPtr _l;

        public JValue(bool value) : this() { _j = value ? 1 : 0; }

        public JValue(int value) : this() { _j = value; }

        public JValue(long value) : this() { _j = value; }

        public JValue(double value) : this() { _d = value; }

        public JValue(IntPtr value) : this() { _l = value; }

        public JValue(IJavaObject value) : this() { _l = value == null ? IntPtr.Zero : value.Handle; }
    }
}
