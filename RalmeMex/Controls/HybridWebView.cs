using System;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A view that the platform shows as a native web view loading Uri; the platform part sets
    /// RefreshCommand so the page can be reloaded.
    /// </summary>
    public class HybridWebView : View
    {
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(nameof(Uri), typeof(string), typeof(HybridWebView), default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public Action RefreshCommand { get; set; }

        /// <summary>
        /// Drops the platform's reload action when the view is detached.
        /// </summary>
        public void Cleanup()
        {
            RefreshCommand = null;
        }
    }
}
