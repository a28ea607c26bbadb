// Stands in for Xamarin.Essentials.Connectivity: the network is there unless the setting
// RALMEMEX_OFFLINE=1 (environment) says it is not. While someone listens, the setting is looked at
// once a second and a change raises ConnectivityChanged.
using System;
using System.Threading;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        private static readonly object Lock = new object();
        private static EventHandler<ConnectivityChangedEventArgs> _connectivityChanged;
        private static Timer _timer;
        private static NetworkAccess _lastAccess;

        public static NetworkAccess NetworkAccess =>
            System.Environment.GetEnvironmentVariable("RALMEMEX_OFFLINE") == "1" ? NetworkAccess.None : NetworkAccess.Internet;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                lock (Lock)
                {
                    if (_connectivityChanged == null)
                    {
                        _lastAccess = NetworkAccess;
                        _timer = new Timer(_ => CheckForChange(), null, 1000, 1000);
                    }

                    _connectivityChanged += value;
                }
            }
            remove
            {
                lock (Lock)
                {
                    _connectivityChanged -= value;
                    if (_connectivityChanged == null)
                    {
                        _timer?.Dispose();
                        _timer = null;
                    }
                }
            }
        }

        private static void CheckForChange()
        {
            EventHandler<ConnectivityChangedEventArgs> handlers;
            var access = NetworkAccess;
            lock (Lock)
            {
                if (access == _lastAccess)
                {
                    return;
                }

                _lastAccess = access;
                handlers = _connectivityChanged;
            }

            handlers?.Invoke(null, new ConnectivityChangedEventArgs(access));
        }
    }
}
