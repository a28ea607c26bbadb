// Stands in for Android.Webkit.WebSettings: a web view's settings, kept as set.
namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public CacheModes CacheMode { get; set; } = CacheModes.Default;

        public bool AppCacheEnabled { get; private set; }

        public void SetAppCacheEnabled(bool flag)
        {
            AppCacheEnabled = flag;
        }
    }
}
