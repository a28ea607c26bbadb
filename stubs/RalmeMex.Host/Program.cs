// Stands in for Android's launcher and activity manager: starts the activity marked MainLauncher in the
// app's Droid assembly, runs each activity's lifecycle (OnCreate, OnStart, OnResume; OnPause, OnStop,
// OnDestroy) as StartActivity, Back and NoHistory call for, on one main thread, gives the app its own
// folder, delivers the push messages typed to the app's receivers, and hands the device's screen to the
// text screen: it is printed after each step and when it changes while the user has not typed yet, and
// a line of standard input is one touch. It also plays the home key, the device's settings screens (the
// app goes to the background until the user returns), the device's time zone, its airplane mode
// ("network off"/"network on") and its user certificates.
using System;
using System.Collections.Generic;
using System.IO;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Android.App;
using Android.Content;

namespace RalmeMex.Host
{
    internal static class Program
    {
        private static readonly MainLooper _looper = new MainLooper();
        private static readonly List<Activity> _activities = new List<Activity>();
        private static readonly TextScreen _screen = new TextScreen();
        private static readonly InputLines _input = new InputLines(Console.In);
        private static string _away;

        private static int Main()
        {
            // Android gives the app a folder of its own: its data folder (RALMEMEX_DATA, else the user's
            // local data folder/RalmeMex), whose files folder is the app's Personal (MyDocuments) folder.
            var data = System.Environment.GetEnvironmentVariable("RALMEMEX_DATA");
            if (string.IsNullOrEmpty(data))
            {
                data = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "RalmeMex");
            }

            System.Environment.SetEnvironmentVariable("RALMEMEX_DATA", Path.GetFullPath(data));
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(Path.GetFullPath(data), "files")).FullName);
            InstallUserCertificate();
            SynchronizationContext.SetSynchronizationContext(_looper);
            Console.SetIn(_input);
            var droid = Assembly.Load("RalmeMex.Droid");
            var launcher = LoadableTypes(droid).First(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Application.PendingIntents.Enqueue(new Intent(Application.Context, launcher));
            Settle();

            string line;
            while (_activities.Count > 0 && (line = NextLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }

                if (Console.IsInputRedirected)
                {
                    Console.WriteLine($"> {line}");
                }

                if (line == "quit")
                {
                    break;
                }

                try
                {
                    if (RunDeviceCommand(line))
                    {
                    }
                    else if (line == "back" && !_screen.Back())
                    {
                        // Nothing on the screen took Back: the activity finishes, as Android's Back does.
                        Finish(_activities[_activities.Count - 1]);
                        _activities.LastOrDefault()?.PerformStart();
                        _activities.LastOrDefault()?.PerformResume();
                    }
                    else if (line.StartsWith("push ", StringComparison.Ordinal))
                    {
                        Push(line.Substring(5).Trim());
                    }
                    else if (line != "back" && !SetNetwork(line))
                    {
                        _screen.Run(line);
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"[android] uncaught on the main thread: {ex}");
                }

                if (_activities.Count > 0)
                {
                    Settle();
                }
            }

            while (_activities.Count > 0)
            {
                Finish(_activities[_activities.Count - 1]);
            }

            return 0;
        }

        /// <summary>
        /// Runs the main thread's work and the activities started until the app has been quiet for a
        /// moment (or a while has passed), printing each page the screen comes to and the last state.
        /// </summary>
        private static void Settle()
        {
            var total = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            _screen.Forget();
            while (quiet.ElapsedMilliseconds < 1000 && total.ElapsedMilliseconds < 10000)
            {
                if (Turn())
                {
                    quiet.Restart();
                }
            }

            if (_away == null)
            {
                _screen.Print();
            }
        }

        /// <summary>
        /// Waits for the next line of input as Android's main thread waits for a touch: the app's work
        /// goes on meanwhile, and the screen is printed when it changed. Null at the end of input.
        /// </summary>
        private static string NextLine()
        {
            var busy = false;
            string line;
            while (!_input.TryReadLine(out line))
            {
                if (_input.Ended)
                {
                    return null;
                }

                if (Turn())
                {
                    busy = true;
                }
                else if (busy && _away == null)
                {
                    busy = false;
                    _screen.Print();
                }
            }

            return line;
        }

        /// <summary>
        /// One turn of the main thread: a piece of posted work (waited for a moment) and the activities
        /// started, else the pages followed, printed when they changed. False when nothing happened.
        /// </summary>
        private static bool Turn()
        {
            try
            {
                if (_looper.RunOne(50) | StartPendingActivities())
                {
                    return true;
                }

                if (_away == null && _screen.Update())
                {
                    _screen.Print();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"[android] uncaught on the main thread: {ex}");
            }

            return false;
        }

        private static bool StartPendingActivities()
        {
            var started = false;
            while (Application.PendingIntents.TryDequeue(out var intent))
            {
                if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
                {
                    if (_away == null && intent.Action?.StartsWith("android.settings.") == true)
                    {
                        GoAway($"the device's settings ({intent.Action})");
                    }
                    else
                    {
                        Console.WriteLine($"[android] no activity here for {intent.Action ?? intent.ComponentType?.Name}");
                    }

                    continue;
                }

                started = true;
                var previous = _activities.LastOrDefault();
                previous?.PerformPause();
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                _activities.Add(activity);
                Console.WriteLine($"[android] start {intent.ComponentType.Name}");
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
                if (previous != null)
                {
                    previous.PerformStop();
                    if (previous.IsFinishing || previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    {
                        _activities.Remove(previous);
                        previous.PerformDestroy();
                    }
                }
            }

            return started;
        }

        /// <summary>
        /// The device's own keys and settings: home sends the app to the background, open (or back
        /// from a settings screen) brings it to the front again, timezone sets the device's time
        /// zone as its date settings do. False when the line is none of these.
        /// </summary>
        private static bool RunDeviceCommand(string line)
        {
            if (line.StartsWith("timezone "))
            {
                System.Environment.SetEnvironmentVariable("TZ", line.Substring(9).Trim());
                TimeZoneInfo.ClearCachedData();
                Console.WriteLine($"[android] the device's time zone is {TimeZoneInfo.Local.Id}");
            }
            else if (line == "home" && _away == null)
            {
                GoAway("the home screen");
            }
            else if ((line == "open" || line == "back") && _away != null)
            {
                Console.WriteLine($"[android] back from {_away}");
                _away = null;
                _activities.LastOrDefault()?.PerformStart();
                _activities.LastOrDefault()?.PerformResume();
            }
            else if (_away != null)
            {
                Console.WriteLine($"[android] {_away} is on top: open (or back) returns to the app, timezone <id> sets the zone");
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Another screen covers the app: its activity pauses and stops, and its pages disappear.
        /// </summary>
        private static void GoAway(string what)
        {
            Console.WriteLine($"[android] {what} is on top; the app is in the background");
            _away = what;
            _activities.LastOrDefault()?.PerformPause();
            _activities.LastOrDefault()?.PerformStop();
            _screen.Hide();
        }

        /// <summary>
        /// Delivers a push message as Android broadcasts one to a receiver of the app's manifest:
        /// "push &lt;receiver&gt; &lt;customData&gt;" names the receiver (by class or manifest name, e.g.
        /// GcmReceiver or MQTTReceiver) and the text of the intent's "customData" extra, and the receiver
        /// runs on the main thread.
        /// </summary>
        private static void Push(string rest)
        {
            var space = rest.IndexOf(' ');
            var name = space < 0 ? rest : rest.Substring(0, space);
            var receiver = LoadableTypes(Assembly.Load("RalmeMex.Droid")).FirstOrDefault(t => typeof(BroadcastReceiver).IsAssignableFrom(t)
                && t.GetCustomAttribute<BroadcastReceiverAttribute>() is BroadcastReceiverAttribute manifest
                && (string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(manifest.Name, name, StringComparison.OrdinalIgnoreCase)));
            if (receiver == null)
            {
                Console.WriteLine($"[android] no receiver named \"{name}\" in the app");
                return;
            }

            Console.WriteLine($"[android] broadcast to {receiver.Name}");
            var intent = new Intent().PutExtra("customData", space < 0 ? null : rest.Substring(space + 1).Trim());
            ((BroadcastReceiver)Activator.CreateInstance(receiver)).OnReceive(Application.Context, intent);
        }

        /// <summary>
        /// The device's network switch (airplane mode): "network off" and "network on" set what the
        /// Essentials stand-in reads as the connectivity. False for any other line.
        /// </summary>
        private static bool SetNetwork(string line)
        {
            if (line != "network off" && line != "network on")
            {
                return false;
            }

            System.Environment.SetEnvironmentVariable("RALMEMEX_OFFLINE", line == "network off" ? "1" : null);
            Console.WriteLine($"[android] {line}");
            return true;
        }

        /// <summary>
        /// A certificate the user installed on the device (the file RALMEMEX_USER_CERTIFICATE names) is
        /// trusted as the user's, as Android trusts user certificates.
        /// </summary>
        private static void InstallUserCertificate()
        {
            var file = System.Environment.GetEnvironmentVariable("RALMEMEX_USER_CERTIFICATE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return;
            }

            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(X509CertificateLoader.LoadCertificateFromFile(file));
            }
        }

        private static void Finish(Activity activity)
        {
            Console.WriteLine($"[android] finish {activity.GetType().Name}");
            _activities.Remove(activity);
            activity.Finish();
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
