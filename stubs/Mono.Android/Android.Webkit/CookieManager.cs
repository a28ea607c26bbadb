// Stands in for Android.Webkit.CookieManager: the web views' cookies, kept per host in memory. A cookie
// with an expiry (Expires or Max-Age) outlives the session; the others are session cookies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Webkit
{
    /// <summary>
    /// Cookies are kept by host alone, so path, domain and secure attributes are dropped; unlike
    /// Android, an expired cookie is still sent and is never removed.
    /// </summary>
    public class CookieManager : Java.Lang.Object
    {
        private readonly Dictionary<string, Dictionary<string, (string Value, bool Persistent)>> _cookies =
            new Dictionary<string, Dictionary<string, (string Value, bool Persistent)>>(StringComparer.OrdinalIgnoreCase);

        public static CookieManager Instance { get; } = new CookieManager();

        public string GetCookie(string url)
        {
            lock (_cookies)
            {
                if (!_cookies.TryGetValue(HostOf(url), out var cookies) || cookies.Count == 0)
                {
                    return null;
                }

                return string.Join("; ", cookies.Select(c => c.Key + "=" + c.Value.Value));
            }
        }

        public void SetCookie(string url, string value)
        {
            var parts = value.Split(';');
            var pair = parts[0].Split(new[] { '=' }, 2);
            var name = pair[0].Trim();
            if (name.Length == 0)
            {
                return;
            }

            var persistent = parts.Skip(1).Any(p => p.Trim().StartsWith("expires", StringComparison.OrdinalIgnoreCase) || p.Trim().StartsWith("max-age", StringComparison.OrdinalIgnoreCase));
            lock (_cookies)
            {
                var host = HostOf(url);
                if (!_cookies.TryGetValue(host, out var cookies))
                {
                    _cookies[host] = cookies = new Dictionary<string, (string Value, bool Persistent)>();
                }

                cookies[name] = (pair.Length > 1 ? pair[1].Trim() : string.Empty, persistent);
            }
        }

        public void RemoveAllCookie()
        {
            lock (_cookies)
            {
                _cookies.Clear();
            }
        }

        /// <summary>
        /// Runs the callback at once with true even when nothing was removed, where Android reports
        /// whether any cookie was.
        /// </summary>
        public void RemoveAllCookies(IValueCallback callback)
        {
            RemoveAllCookie();
            callback?.OnReceiveValue(new Java.Lang.Boolean(true));
        }

        public void RemoveSessionCookie()
        {
            lock (_cookies)
            {
                foreach (var cookies in _cookies.Values)
                {
                    foreach (var name in cookies.Where(c => !c.Value.Persistent).Select(c => c.Key).ToList())
                    {
                        cookies.Remove(name);
                    }
                }
            }
        }

        public void RemoveSessionCookies(IValueCallback callback)
        {
            RemoveSessionCookie();
            callback?.OnReceiveValue(new Java.Lang.Boolean(true));
        }

        public void Flush()
        {
        }

        private static string HostOf(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host : url ?? string.Empty;
        }
    }
}
