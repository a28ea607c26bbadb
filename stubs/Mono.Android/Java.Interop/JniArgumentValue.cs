// Stands in for Java.Interop.JniArgumentValue: one argument of a JNI call, kept as given.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)]
        private readonly long _j;

        [FieldOffset(0)]
        private readonly double _d;

        [FieldOffset(0)]
        private readonly IntPtr _l;

        public JniArgumentValue(bool value) : this() { _j = value ? 1 : 0; }

        public JniArgumentValue(sbyte value) : this() { _j = value; }

        public JniArgumentValue(char value) : this() { _j = value; }

        public JniArgumentValue(short value) : this() { _j = value; }

        public JniArgumentValue(int value) : this() { _j = value; }

        public JniArgumentValue(long value) : this() { _j = value; }

        /// <summary>
        /// Widens the float into the double slot, unlike Java.Interop, which keeps the float's own
        /// four bytes, so the slot's bits differ.
        /// </summary>
        public JniArgumentValue(float value) : this() { _d = value; }

        public JniArgumentValue(double value) : this() { _d = value; }

        public JniArgumentValue(IntPtr value) : this() { _l = value; }

        public JniArgumentValue(JniObjectReference value) : this() { _l = value.Handle; }
    }
}
