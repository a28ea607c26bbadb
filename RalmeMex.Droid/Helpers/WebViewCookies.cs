/*
 * Clears web state on a background thread: all WebStorage data, persistent and session cookies,
 * then a flush of the cookie store. A temporary WebView is created on the main thread, as Android
 * requires, to clear the cache, form data, history and SSL preferences. The returned task does not
 * wait for that main-thread work.
 */
using Android.OS;
using Android.Webkit;
using RalmeMex.Interfaces;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.Droid.Helpers
{
    public class WebViewCookies : IWebViewCookies
    {
        public async Task RemoveCookiesAsync()
        {
            await Task.Run(() =>
            {
                CookieManager myCookieJar = CookieManager.Instance;

                WebStorage.Instance.DeleteAllData();

                // API level 21 added the callback-based removal methods. Older versions use
                // RemoveAllCookie instead.
                if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)
                {
                    CookieManager.Instance.RemoveAllCookies(null);
                    CookieManager.Instance.RemoveSessionCookies(null);
                }
                else
                {
                    CookieManager.Instance.RemoveAllCookie();
                }

                CookieManager.Instance.RemoveSessionCookie();
                CookieManager.Instance.Flush();
                Device.BeginInvokeOnMainThread(() =>
                {
                    var WebView = new global::Android.Webkit.WebView(global::Android.App.Application.Context);

                    if (WebView != null)
                    {
                        WebView.ClearCache(true);
                        WebView.ClearFormData();
                        WebView.ClearHistory();
                        WebView.ClearSslPreferences();
                    }
                });


                CookieManager.Instance.Dispose();
            });
        }
    }
}
