// Stands in for Java.Net.HttpURLConnection: an HTTP connection; bound Java code opens it, so none is made here.
using System;
using Android.Runtime;

namespace Java.Net
{
    public abstract class HttpURLConnection : URLConnection
    {
        protected HttpURLConnection(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
