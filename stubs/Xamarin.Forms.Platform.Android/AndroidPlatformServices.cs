// Part of the Xamarin.Forms.Platform.Android stand-in: Xamarin.Forms' platform services on a machine
// without a device. The screen thread is the one whose synchronization context (its looper) is the one
// Forms.Init ran on: work for it is queued there. Timers run on the thread pool, the app's
// store is a folder under the app's data folder, sizes are Android's named sizes.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        private readonly SynchronizationContext _mainContext = SynchronizationContext.Current;

        public bool IsInvokeRequired => _mainContext != null && SynchronizationContext.Current != _mainContext;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            // As Android's handler does, the action is queued even when the main thread asks.
            if (_mainContext != null)
            {
                _mainContext.Post(_ => action(), null);
            }
            else
            {
                action();
            }
        }

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await _httpClient.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AndroidIsolatedStorageFile();

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine($"[open] {uri}");
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Run(async () =>
            {
                do
                {
                    await Task.Delay(interval).ConfigureAwait(false);
                }
                while (callback());
            });
        }

        public void QuitApplication()
        {
            System.Environment.Exit(0);
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(Math.Min(widthConstraint, 200), Math.Min(heightConstraint, 40)));
        }
    }
}
