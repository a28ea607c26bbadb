// Stands in for Android.Webkit.WebView: a web page. Nothing renders it off a device: loading a URL makes
// it the page's address and tells the clients the load is done. No script runs: the scripts the app
// evaluates on the page are kept for the host to show.
using System.Collections.Generic;
using Android.Content;

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        private readonly Dictionary<string, Java.Lang.Object> _interfaces = new Dictionary<string, Java.Lang.Object>();
        private WebViewClient _webViewClient = new WebViewClient();
        private WebChromeClient _webChromeClient = new WebChromeClient();

        public WebView(Context context)
            : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        /// <summary>The scripts evaluated on the page now loaded, oldest first.</summary>
        public List<string> Scripts { get; } = new List<string>();

        public void SetWebViewClient(WebViewClient client)
        {
            _webViewClient = client ?? new WebViewClient();
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            _webChromeClient = client ?? new WebChromeClient();
        }

        public void LoadUrl(string url)
        {
            Url = url;
            Scripts.Clear();
            _webChromeClient.OnProgressChanged(this, 100);
            _webViewClient.OnPageFinished(this, url);
        }

        public void Reload()
        {
            if (Url != null)
            {
                LoadUrl(Url);
            }
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            Scripts.Add(script);
            resultCallback?.OnReceiveValue(null);
        }

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName)
        {
            _interfaces[interfaceName] = obj;
        }

        public void RemoveJavascriptInterface(string name)
        {
            _interfaces.Remove(name);
        }

        public void ClearCache(bool includeDiskFiles)
        {
        }

        public void ClearFormData()
        {
        }

        public void ClearHistory()
        {
        }

        public void ClearSslPreferences()
        {
        }
    }
}
