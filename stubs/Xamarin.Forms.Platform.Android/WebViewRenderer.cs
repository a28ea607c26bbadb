// Stands in for Xamarin.Forms.Platform.Android.WebViewRenderer: a WebView shown as an Android web view
// with Forms' web view client, which loads the view's address when the view is set and each time its
// Source changes. The host raises the view's Navigating and Navigated and shows the page.
using System.ComponentModel;
using Android.Content;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
    public class WebViewRenderer : ViewRenderer<WebView, AWebView>
    {
        public const string AssetBaseUrl = "file:///android_asset/";

        public WebViewRenderer(Context context)
            : base(context)
        {
        }

        public virtual void LoadUrl(string url)
        {
            Control.LoadUrl(url);
        }

        protected virtual FormsWebViewClient GetWebViewClient()
        {
            return new FormsWebViewClient(this);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                var webView = new AWebView(Context);
                webView.SetWebViewClient(GetWebViewClient());
                SetNativeControl(webView);
            }

            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= OnElementPropertyChanged;
            }

            if (e.NewElement != null)
            {
                e.NewElement.PropertyChanged += OnElementPropertyChanged;
                Load();
            }
        }

        private void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == WebView.SourceProperty.PropertyName)
            {
                Load();
            }
        }

        private void Load()
        {
            if (Element.Source is UrlWebViewSource source)
            {
                LoadUrl(source.Url);
            }
        }
    }
}
