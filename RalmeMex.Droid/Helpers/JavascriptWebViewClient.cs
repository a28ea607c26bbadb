/*
 * Runs a fixed JavaScript snippet, given at construction, in each page the WebView finishes
 * loading, and ignores the script's result.
 */
using Android.Webkit;

namespace RalmeMex.Droid.Helpers
{
    public class JavascriptWebViewClient : WebViewClient
    {
        string _javascript;

        public JavascriptWebViewClient(string javascript)
        {
            _javascript = javascript;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            view.EvaluateJavascript(_javascript, null);
        }
    }
}
