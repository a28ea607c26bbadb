// Stands in for Android.Content.Context: what the app reaches of its environment. Its folders sit under
// the user's data folder, its services are the plain stand-ins of this assembly, and broadcasts go to the
// receivers registered here.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// Every permission counts as granted here, unlike Android, which gives Denied for one not
    /// granted. Broadcasts reach matching receivers at once on the sender's thread, not later on
    /// the main thread as on Android. Receivers and services are static, so all contexts share
    /// them, and each service name makes one object, which is kept even when it is null.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string BluetoothService = "bluetooth";
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";

        private static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> _receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        private static readonly Dictionary<string, object> _services = new Dictionary<string, object>();

        public virtual Context ApplicationContext => Application.Context;

        public virtual string PackageName => "com.bratero.apps.melvivik";

        public virtual PackageManager PackageManager => new PackageManager();

        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo();

        public virtual ContentResolver ContentResolver => new ContentResolver();

        public virtual Resources Resources => Resources.System;

        public virtual AssetManager Assets => new AssetManager();

        public virtual Java.IO.File FilesDir => new Java.IO.File(AndroidDataFolder.Get("files"));

        public virtual Java.IO.File CacheDir => new Java.IO.File(AndroidDataFolder.Get("cache"));

        public virtual object GetSystemService(string name)
        {
            lock (_services)
            {
                if (!_services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        ActivityService => new ActivityManager(),
                        BluetoothService => new Android.Bluetooth.BluetoothManager(),
                        NotificationService => new NotificationManager(),
                        InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        _ => null,
                    };
                    _services[name] = service;
                }

                return service;
            }
        }

        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;

        /// <summary>Starts the activity the intent names: the host runs it (see Application.PendingIntents).</summary>
        public virtual void StartActivity(Intent intent)
        {
            Application.PendingIntents.Enqueue(intent);
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (_receivers)
            {
                _receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            }

            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (_receivers)
            {
                _receivers.RemoveAll(r => r.Key == receiver);
            }
        }

        public virtual void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> receivers;
            lock (_receivers)
            {
                receivers = _receivers.Where(r => r.Value.HasAction(intent.Action)).Select(r => r.Key).ToList();
            }

            foreach (var receiver in receivers)
            {
                receiver.OnReceive(this, intent);
            }
        }
    }
}
