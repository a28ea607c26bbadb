/*
 * Keeps a static per-host cache of the cookie strings Android's CookieManager reports for pages a
 * WebView loads, and can write them back into CookieManager later. UpdateWebCookies runs on every
 * progress change and is also called from HybridWebViewClient's page-finished callback. SetCookies
 * replays each cached cookie under the URL it was captured from.
 */
using Android.OS;
using Android.Webkit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalmeMex.Droid
{
    /// <summary>
    /// This class only exists to override OnProgressChanged with the purpose to update
    /// cookies for the current URL.
    /// </summary>
    class HybridWebChromeClient : WebChromeClient
    {

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            UpdateWebCookies(view);
        }

        /// <summary>
        /// Keyed by upper-cased host. Each value is a two-element array holding the last URL seen
        /// for that host and its raw cookie string, e.g. "A=1; B=2".
        /// </summary>
        static Dictionary<string, string[]> webCookies = new Dictionary<string, string[]>();

        internal static void UpdateWebCookies(Android.Webkit.WebView view)
        {
            if ((int)Build.VERSION.SdkInt < 21 && CookieManager.Instance == null)
            {
                CookieSyncManager.CreateInstance(view.Context);
            }

            if (string.IsNullOrEmpty(view.Url))
            {
                return;
            }

            string rcookies = CookieManager.Instance.GetCookie(view.Url);
            Uri uri = new Uri(view.Url);
            // Upper-casing makes keys case-insensitive, so "Foo.Bar" and "FOO.BAR" share one
            // entry.
            string urlhost = uri.Host.ToUpperInvariant();

            if (!string.IsNullOrWhiteSpace(rcookies))
            {
                // An entry is rewritten only when the host is new or its cookie string changed. An
                // empty or whitespace cookie string never overwrites or removes a stored entry.
                if (!webCookies.ContainsKey(urlhost) || webCookies[urlhost][1] != rcookies)
                {
                    webCookies[urlhost] = new string[] { view.Url, rcookies };
                }
            }
        }

        /// <summary>
        /// Gets any previously stored cookie and applies it to their corresponding domain in CookieManager.
        /// </summary>
        internal static void SetCookies()
        {
            foreach (var v in webCookies.Values)
            {
                if (!string.IsNullOrWhiteSpace(v[1]))
                {
                    // Splitting on ';' sets each name=value pair separately; pieces keep their
                    // leading space, e.g. "A=1; B=2" yields "A=1" and " B=2".
                    string[] cookieArray = v[1].Split(';').ToArray();
                    foreach (string s in cookieArray)
                    {
                        CookieManager.Instance.SetCookie(v[0], s);
                    }
                }
            }
        }
    }
}
