// Stands in for Javax.Net.Ssl.HttpsURLConnection: an HTTPS connection; bound Java code opens it, so none is made here.
using System;
using Android.Runtime;

namespace Javax.Net.Ssl
{
    public abstract class HttpsURLConnection : Java.Net.HttpURLConnection
    {
        protected HttpsURLConnection(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
