// Stands in for WindowsAzure.Messaging.NotificationHub: no hub is reached from this machine, so the
// registrations of this process are kept in memory, one per device token.
using System;
using System.Collections.Generic;
using Android.Content;

namespace WindowsAzure.Messaging
{
    public class NotificationHub : Java.Lang.Object
    {
        private static readonly Dictionary<string, Registration> _registrations = new Dictionary<string, Registration>();

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            NotificationHubPath = notificationHubPath;
        }

        public string NotificationHubPath { get; }

        public Registration Register(string pnsHandle, params string[] tags)
        {
            lock (_registrations)
            {
                return _registrations[pnsHandle ?? string.Empty] = new Registration(Guid.NewGuid().ToString("N"), pnsHandle, tags);
            }
        }

        public void UnregisterAll(string pnsHandle)
        {
            lock (_registrations)
            {
                _registrations.Remove(pnsHandle ?? string.Empty);
            }
        }
    }
}
