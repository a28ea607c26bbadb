// Stands in for Xamarin.Forms.Platform.Android.FormsWebViewClient: the client that Forms' WebViewRenderer
// gives its Android web view. The host raises the view's Navigating and Navigated itself.
namespace Xamarin.Forms.Platform.Android
{
    public class FormsWebViewClient : global::Android.Webkit.WebViewClient
    {
        public FormsWebViewClient(WebViewRenderer renderer)
        {
        }
    }
}
