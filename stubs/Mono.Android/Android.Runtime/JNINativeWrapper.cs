// Stands in for Android.Runtime.JNINativeWrapper: wraps a managed callback for Java; with no Java VM the
// callback is handed on as it is.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}
