using Android.Content;
using RalmeMex.Controls;
using RalmeMex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomWebView), typeof(CustomWebViewRenderer))]
namespace RalmeMex.Droid
{
    /// <summary>
    /// Renders CustomWebView: an address that is a bare file name is one of the app's assets, and a page
    /// that uses the Power BI script is handed its report once it has loaded.
    /// </summary>
    public class CustomWebViewRenderer : WebViewRenderer
    {
        public CustomWebViewRenderer(Context context) : base(context)
        {
        }

        public override void LoadUrl(string url)
        {
            base.LoadUrl(url.IndexOfAny(new[] { ':', '/' }) < 0 ? AssetBaseUrl + url : url);
        }

        protected override FormsWebViewClient GetWebViewClient()
        {
            return new CustomWebViewClient(this);
        }
    }
}
