// Stands in for Org.Json.JSONObject: a JSON object handed to bound Java code.
using System;
using Android.Runtime;

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
        public JSONObject(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
