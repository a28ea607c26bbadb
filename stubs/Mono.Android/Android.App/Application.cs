// Stands in for Android.App.Application: the app's context. The host takes the activities started
// through a Context from PendingIntents and runs them.
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private static Application _current;
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public static Context Context => _current ??= new Application();

        /// <summary>Activities started and not yet run by the host, oldest first.</summary>
        public static ConcurrentQueue<Intent> PendingIntents { get; } = new ConcurrentQueue<Intent>();

        internal static Application Current => (Application)Context;

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            _callbacks.Add(callback);
        }

        internal IEnumerable<IActivityLifecycleCallbacks> ActivityLifecycleCallbacks => _callbacks.ToArray();

        public interface IActivityLifecycleCallbacks : Android.Runtime.IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }
    }
}
