// Stands in for Android.Runtime.JavaList<T>: a list shared with Java. With no Java VM a handle holds no
// list, so it reads as null and a list passes as a zero handle.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public class JavaList<T> : List<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;

        public static IntPtr ToLocalJniHandle(IList<T> items) => IntPtr.Zero;
    }
}
