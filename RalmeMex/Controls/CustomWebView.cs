/*
 * A WebView whose Source follows a bindable Uri string, with a two-way IsLoading flag that tracks
 * navigation so a bound view model can show a busy state. UriType, FileName, IsEmbeddedResource,
 * UseAuthorization, UsePowerBIJavaScript, PowerBIData and SSOUseCookies are stored as bindable
 * values but this class does not act on them. Only Uri changes what the control loads.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A web view whose page is given by a bound Uri; it reports through IsLoading while a page
    /// loads.
    /// </summary>
    public class CustomWebView : WebView
    {
        /// <summary>
        /// Every change to this value replaces Source through OnUriChanged, so binding a new
        /// address is enough to navigate.
        /// </summary>
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(nameof(Uri), typeof(string), typeof(CustomWebView), default(string), propertyChanged: OnUriChanged);

        public static readonly BindableProperty UriTypeProperty =
            BindableProperty.Create(nameof(UriType), typeof(string), typeof(CustomWebView), default(string));

        public static readonly BindableProperty FileNameProperty =
            BindableProperty.Create(nameof(FileName), typeof(string), typeof(CustomWebView), default(string));

        public static readonly BindableProperty IsEmbeddedResourceProperty =
            BindableProperty.Create(nameof(IsEmbeddedResource), typeof(bool), typeof(CustomWebView), false);

        /// <summary>
        /// TwoWay by default, so the value set by the navigation handlers flows back to a bound
        /// view-model property even when the binding declares no mode.
        /// </summary>
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(CustomWebView), false, BindingMode.TwoWay);

        public static readonly BindableProperty UseAuthorizationProperty =
            BindableProperty.Create(nameof(UseAuthorization), typeof(bool), typeof(CustomWebView), false);

        public static readonly BindableProperty UsePowerBIJavaScriptProperty =
            BindableProperty.Create(nameof(UsePowerBIJavaScript), typeof(bool), typeof(CustomWebView), false);

        public static readonly BindableProperty PowerBIDataProperty =
            BindableProperty.Create(nameof(PowerBIData), typeof(string), typeof(CustomWebView), default(string));

        public static readonly BindableProperty SSOUseCookiesProperty =
            BindableProperty.Create(nameof(SSOUseCookies), typeof(bool), typeof(CustomWebView), false);

        public CustomWebView()
        {
            // Navigating sets the flag when a page request starts and Navigated clears it when the
            // request ends, so IsLoading is true between the two events. Both handlers stay
            // attached for the control's lifetime.
            Navigating += (sender, e) => IsLoading = true;
            Navigated += (sender, e) => IsLoading = false;
        }

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public string UriType
        {
            get { return (string)GetValue(UriTypeProperty); }
            set { SetValue(UriTypeProperty, value); }
        }

        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        public bool IsEmbeddedResource
        {
            get { return (bool)GetValue(IsEmbeddedResourceProperty); }
            set { SetValue(IsEmbeddedResourceProperty, value); }
        }

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        public bool UseAuthorization
        {
            get { return (bool)GetValue(UseAuthorizationProperty); }
            set { SetValue(UseAuthorizationProperty, value); }
        }

        public bool UsePowerBIJavaScript
        {
            get { return (bool)GetValue(UsePowerBIJavaScriptProperty); }
            set { SetValue(UsePowerBIJavaScriptProperty, value); }
        }

        public string PowerBIData
        {
            get { return (string)GetValue(PowerBIDataProperty); }
            set { SetValue(PowerBIDataProperty, value); }
        }

        public bool SSOUseCookies
        {
            get { return (bool)GetValue(SSOUseCookiesProperty); }
            set { SetValue(SSOUseCookiesProperty, value); }
        }

        private static void OnUriChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var webView = (CustomWebView)bindable;
            // A null or empty Uri clears Source and leaves the view blank. Any other text becomes
            // a new UrlWebViewSource, which makes the view load that address.
            webView.Source = string.IsNullOrEmpty(newValue as string) ? null : new UrlWebViewSource { Url = (string)newValue };
        }
    }
}
