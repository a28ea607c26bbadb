using Android.Webkit;

namespace RalmeMex.Droid
{
    /// <summary>
    /// Overriding OnPageFinished only to do the UpdateWebCookies since we don't have
    /// any way to find out what page changed in OnProgressChanged.
    /// </summary>
    class HybridWebViewClient : WebViewClient
    {

        /// <summary>
        /// Captures cookies once the page is complete, in addition to the progress callbacks.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            HybridWebChromeClient.UpdateWebCookies(view);
        }
    }
}
