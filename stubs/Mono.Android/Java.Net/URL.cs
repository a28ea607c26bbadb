// Stands in for Java.Net.URL: an address, kept as text.
using System;
using Android.Runtime;

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
        private readonly string _spec;

        public URL(string spec)
        {
            _spec = new Uri(spec).ToString();
        }

        public URL(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override string ToString() => _spec;
    }
}
