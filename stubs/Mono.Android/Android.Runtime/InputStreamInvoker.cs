// Stands in for Android.Runtime.InputStreamInvoker: a Java input stream read as a .NET stream. With no
// Java VM a handle holds no stream, so it reads as null.
using System;
using System.IO;

namespace Android.Runtime
{
    public static class InputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
    }
}
