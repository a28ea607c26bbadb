// Stands in for Android's WebView under Xamarin.Forms' WebViewRenderer: when a web view's address is set
// it raises Navigating (a handler's Cancel stops the load), loads the address with an HTTP GET, follows
// each redirect itself with a Navigating for the new address, and raises Navigated for the page it ends
// on. A file: address or a local path is read from disk, an asset (file:///android_asset/) from the
// Assets folder beside the program. A view whose renderer the app exports gets it, as Forms' platform
// gives it, and the address loaded is the one that renderer gives its Android web view. The text screen
// shows the address, an HTTP error status, the page's text with its tags stripped, and the scripts the
// app runs on the page (none of them runs).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using AppWebViewRenderer = Xamarin.Forms.Platform.Android.WebViewRenderer;

namespace RalmeMex.Host
{
    internal sealed class WebViewRenderer
    {
        private static readonly HttpClient _http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        private static readonly ConditionalWeakTable<WebView, WebViewRenderer> _renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
        private readonly WebView _view;
        private readonly AppWebViewRenderer _appRenderer;
        private int _loads;
        private string _address;
        private string _status;
        private string _text;

        private WebViewRenderer(WebView view)
        {
            _view = view;
            var export = Assembly.Load("RalmeMex.Droid").GetCustomAttributesData().FirstOrDefault(a => a.AttributeType == typeof(ExportRendererAttribute) && (Type)a.ConstructorArguments[0].Value == view.GetType());
            if (export != null)
            {
                // Made before this renderer hears the view, so it has loaded an address when this one loads.
                _appRenderer = (AppWebViewRenderer)Activator.CreateInstance((Type)export.ConstructorArguments[1].Value, Android.App.Application.Context);
                _appRenderer.SetElement(view);
            }

            view.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                {
                    // The renderer acts on the main thread, as Android's web view must.
                    if (SynchronizationContext.Current is MainLooper)
                    {
                        Load();
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(Load);
                    }
                }
            };
            Load();
        }

        /// <summary>
        /// The view as the screen shows it; the first time, its renderer is made and loads its address.
        /// </summary>
        public static string Show(WebView view)
        {
            var renderer = _renderers.GetValue(view, v => new WebViewRenderer(v));
            var status = renderer._status == null ? string.Empty : $" ({renderer._status})";
            var text = string.IsNullOrEmpty(renderer._text) ? string.Empty : System.Environment.NewLine + "    " + renderer._text.Replace("\n", System.Environment.NewLine + "    ");
            // The scripts run once the page has loaded.
            var scripts = renderer._status == "loading" || renderer._appRenderer == null ? string.Empty
                : string.Concat(renderer._appRenderer.Control.Scripts.Select(script => System.Environment.NewLine + "    [web script] " + script));
            return $"  [web {renderer._address ?? (view.Source as UrlWebViewSource)?.Url}]{status}{text}{scripts}";
        }

        private async void Load()
        {
            var url = (_view.Source as UrlWebViewSource)?.Url;
            if (!string.IsNullOrEmpty(url) && _appRenderer != null)
            {
                url = _appRenderer.Control.Url;
            }

            if (string.IsNullOrEmpty(url) || Cancelled(url))
            {
                return;
            }

            // A new load stops the one under way.
            var load = ++_loads;
            (_address, _status, _text) = (url, "loading", null);
            var result = WebNavigationResult.Success;
            try
            {
                for (var redirects = 0; ; redirects++)
                {
                    var local = url.StartsWith(AppWebViewRenderer.AssetBaseUrl) ? Path.Combine(AppContext.BaseDirectory, "Assets", url.Substring(AppWebViewRenderer.AssetBaseUrl.Length))
                        : url.StartsWith("/") ? url : url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : null;
                    if (local != null)
                    {
                        var bytes = await File.ReadAllBytesAsync(local);
                        _status = null;
                        _text = Regex.IsMatch(local, @"\.(html?|txt|xml|json)$", RegexOptions.IgnoreCase) ? Strip(System.Text.Encoding.UTF8.GetString(bytes)) : $"({Path.GetFileName(local)}, {bytes.Length} bytes)";
                        break;
                    }

                    using (var response = await _http.GetAsync(url))
                    {
                        if (load != _loads)
                        {
                            return;
                        }

                        var location = response.Headers.Location;
                        Console.WriteLine($"[web] GET {url} -> {(int)response.StatusCode}{(location == null ? string.Empty : " " + location)}");
                        if (location != null && (int)response.StatusCode / 100 == 3 && redirects < 20)
                        {
                            url = new Uri(new Uri(url), location).ToString();
                            if (Cancelled(url))
                            {
                                _status = "stopped";
                                return;
                            }

                            _address = url;
                            continue;
                        }

                        var type = response.Content.Headers.ContentType?.MediaType ?? "text/plain";
                        _status = response.IsSuccessStatusCode ? null : $"{(int)response.StatusCode} {response.ReasonPhrase}";
                        _text = type.StartsWith("text/") || type.Contains("json") || type.Contains("xml")
                            ? Strip(await response.Content.ReadAsStringAsync())
                            : $"({type}, {(await response.Content.ReadAsByteArrayAsync()).Length} bytes)";
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // As Android's error page: the address could not be loaded.
                (_status, _text, result) = ("webpage not available", ex.Message, WebNavigationResult.Failure);
            }

            if (load == _loads)
            {
                ((IWebViewController)_view).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, result));
            }
        }

        /// <summary>Raises Navigating for the address, as the renderer does before it goes there; true when a handler cancelled.</summary>
        private bool Cancelled(string url)
        {
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            ((IWebViewController)_view).SendNavigating(args);
            return args.Cancel;
        }

        /// <summary>The page's text: scripts, styles and tags dropped, entities decoded, one line a block.</summary>
        private static string Strip(string html)
        {
            var text = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/?(p|div|h\d|li|tr|table|ul|ol|title))\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", " "));
            return Regex.Replace(Regex.Replace(text, @"[ \t\r\f\v]+", " "), @"\s*\n\s*", "\n").Trim();
        }
    }
}
