// Stands in for Java.Net.URLConnection: a connection to a URL; bound Java code opens it, so none is made here.
using System;
using Android.Runtime;

namespace Java.Net
{
    public abstract class URLConnection : Java.Lang.Object
    {
        protected URLConnection(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
