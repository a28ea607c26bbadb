// Stands in for Android.Runtime.JavaDictionary<K, V>: a map shared with Java. With no Java VM a handle
// holds no map, so it reads as null and a map passes as a zero handle.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public class JavaDictionary<K, V> : Dictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items) => IntPtr.Zero;
    }
}
