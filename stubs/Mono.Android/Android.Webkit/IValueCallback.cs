// Stands in for Android.Webkit.IValueCallback: a callback that receives one value.
using Android.Runtime;

namespace Android.Webkit
{
    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
