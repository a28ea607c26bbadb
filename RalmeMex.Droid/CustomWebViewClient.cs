using RalmeMex.Controls;
using Xamarin.Forms.Platform.Android;
using WebView = Android.Webkit.WebView;

namespace RalmeMex.Droid
{
    /// <summary>
    /// Once a page has loaded, hands a Power BI page its report's embedding (PowerBIData) through the
    /// page's loadReport function.
    /// </summary>
    class CustomWebViewClient : FormsWebViewClient
    {
        private readonly WebViewRenderer _renderer;

        public CustomWebViewClient(WebViewRenderer renderer) : base(renderer)
        {
            _renderer = renderer;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            if (_renderer.Element is CustomWebView customWebView && customWebView.UsePowerBIJavaScript)
            {
                view.EvaluateJavascript($"loadReport({customWebView.PowerBIData});", null);
            }
        }
    }
}
