// Stands in for Android.Webkit.WebViewClient: hears a web view's page loads.
namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }
}
