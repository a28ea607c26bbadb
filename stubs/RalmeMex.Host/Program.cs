// Stands in for Android's launcher and activity manager: starts the activity marked MainLauncher in the
// app's Droid assembly, runs each activity's lifecycle (OnCreate, OnStart, OnResume; OnPause, OnStop,
// OnDestroy) as StartActivity, Back and NoHistory call for, on one main thread, gives the app its own
// folder, delivers the push messages typed to the app's receivers, and hands the device's screen to the
// text screen: it is printed after each step, and a line of standard input is one touch.
using System;
using System.Collections.Generic;
using System.IO;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Linq;
using System.Reflection;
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
            SynchronizationContext.SetSynchronizationContext(_looper);
            var droid = Assembly.Load("RalmeMex.Droid");
            var launcher = LoadableTypes(droid).First(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Application.PendingIntents.Enqueue(new Intent(Application.Context, launcher));
            Settle();

            string line;
            while (_activities.Count > 0 && (line = Console.ReadLine()) != null)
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
                    if (line == "back" && !_screen.Back())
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
                    else if (line != "back")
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
                try
                {
                    if (_looper.RunOne(50) | StartPendingActivities())
                    {
                        quiet.Restart();
                    }
                    else if (_screen.Update())
                    {
                        quiet.Restart();
                        _screen.Print();
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"[android] uncaught on the main thread: {ex}");
                }
            }

            _screen.Print();
        }

        private static bool StartPendingActivities()
        {
            var started = false;
            while (Application.PendingIntents.TryDequeue(out var intent))
            {
                if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
                {
                    Console.WriteLine($"[android] no activity here for {intent.Action ?? intent.ComponentType?.Name}");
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
