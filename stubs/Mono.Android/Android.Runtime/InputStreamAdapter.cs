// Stands in for Android.Runtime.InputStreamAdapter: a .NET stream handed to Java, which passes as a
// zero handle with no Java VM.
using System;
using System.IO;

namespace Android.Runtime
{
    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream stream) => IntPtr.Zero;
    }
}
