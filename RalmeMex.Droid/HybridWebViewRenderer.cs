/*
 * Renders the shared HybridWebView control as a native Android WebView with a JavaScript bridge,
 * its cache turned off, and cookie handling. The constructor builds the WebView and attaches the
 * cookie-tracking clients. OnElementChanged configures the WebView once, wires RefreshCommand, and
 * subscribes to property changes, so each Uri change loads the page. When CookieManager has no
 * cookies for that address, the cached ones are replayed first. OnViewRemoved clears the cache and
 * all cookies, then disposes the removed child.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RalmeMex.Controls;
using RalmeMex.Droid.Helpers;
using HybridWebView = RalmeMex.Controls.HybridWebView;


namespace RalmeMex.Droid
{
    public class HybridWebViewRenderer : ViewRenderer<HybridWebView, Android.Webkit.WebView>
    {
        /// <summary>
        /// Defines invokeCSharpAction in the page, which forwards its argument to the "jsBridge"
        /// object. The string is handed to JavascriptWebViewClient with a "javascript: " prefix.
        /// </summary>
        private const string JavascriptFunction = "function invokeCSharpAction(data){jsBridge.invokeAction(data);}";
        readonly Context _context;
        readonly Android.Webkit.WebView _webView;
        

        public HybridWebViewRenderer(Context context) : base(context)
        {
            _context = context;
            _webView = new Android.Webkit.WebView(_context);
            _webView.SetWebChromeClient(new HybridWebChromeClient());
            // This client is replaced by a JavascriptWebViewClient in OnElementChanged when the
            // native control is first set.
            _webView.SetWebViewClient(new HybridWebViewClient());
        }
        protected override void OnElementChanged(ElementChangedEventArgs<HybridWebView> e)
        {
            base.OnElementChanged(e);

            // Control is null only until SetNativeControl runs, so this setup happens once per
            // renderer.
            if (Control == null)
            {
                if (_webView != null)
                {
                    _webView.ClearCache(true);
                    _webView.Settings.SetAppCacheEnabled(false);
                    _webView.Settings.CacheMode = CacheModes.NoCache;
                    InitializeCommands(e.NewElement);
                }

                _webView.Settings.JavaScriptEnabled = true;
                _webView.SetWebViewClient(new JavascriptWebViewClient("javascript: " + JavascriptFunction));
                SetNativeControl(_webView);
            }

            if (e.OldElement != null)
            {
                // Removing the bridge and unsubscribing stop the old element from driving this
                // WebView after it is swapped out.
                Control.RemoveJavascriptInterface("jsBridge");
                var hybridWebView = e.OldElement;
                hybridWebView.Cleanup();
                e.OldElement.PropertyChanged -= HybridWebView_PropertyChanged;
            }

            if (e.NewElement != null)
            {
                e.NewElement.PropertyChanged += HybridWebView_PropertyChanged;
                // A synthetic "Uri" change loads the new element's current address at once instead
                // of waiting for its next change.
                HybridWebView_PropertyChanged(e.NewElement, new PropertyChangedEventArgs("Uri"));
            }
        }

        public override void OnViewRemoved(Android.Views.View child)
        {
            if (_webView != null)
            {
                _webView.ClearCache(true);
                _webView.Settings.SetAppCacheEnabled(false);
                _webView.Settings.CacheMode = CacheModes.NoCache;
            }
            base.OnViewRemoved(child);
            
            // This wipes CookieManager's store but not the static cache in HybridWebChromeClient,
            // so SetCookies can still replay those cookies later.
            ClearCookies(base.Context);
            child.Dispose();
            
        }

        public void ClearCookies(Context context)
        {
            // On API 21 and later, the removal is persisted with Flush. Older levels wrap it in a
            // CookieSyncManager start, stop and sync.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                var cookieManager = CookieManager.Instance;
                if (cookieManager != null)
                {
                    cookieManager.RemoveAllCookie();
                    cookieManager.RemoveSessionCookie();
                    cookieManager.Flush();
                }
            }
            else
            {
                CookieSyncManager cookieSyncManager = CookieSyncManager.CreateInstance(context);
                cookieSyncManager.StartSync();

                CookieManager cookieManager = CookieManager.Instance;
                cookieManager.RemoveAllCookie();
                cookieManager.RemoveSessionCookie();

                cookieSyncManager.StopSync();
                cookieSyncManager.Sync();
            }
        }

        /// <summary>
        /// Load the Xamarin.Forms HybridWebView's Uri in this WebView and if there is any cookie in WebChromeClient to be injected.
        /// </summary>
        void HybridWebView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Uri" && Control != null && !string.IsNullOrWhiteSpace(Element.Uri))
            {
                // Cached cookies are replayed only when CookieManager has none for the target URL,
                // e.g. right after ClearCookies emptied it.
                string c = CookieManager.Instance.GetCookie(Element.Uri);
                if (string.IsNullOrWhiteSpace(c))
                {
                    HybridWebChromeClient.SetCookies();
                }
                Control.LoadUrl(Element.Uri);
            }
        }

        void InitializeCommands(HybridWebView element)
        {
            element.RefreshCommand = new Action(() =>
            {
                // The null check makes the command do nothing once there is no native control.
                Control?.Reload();
            });
        }
    }
}
