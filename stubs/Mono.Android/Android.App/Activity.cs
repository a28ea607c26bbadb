// Stands in for Android.App.Activity: a screen of the app. The host calls the Perform* methods to run its
// lifecycle, as Android does.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; } = new Intent();

        public Application Application => Application.Current;

        public bool IsFinishing { get; private set; }

        public int ThemeResourceId { get; private set; }

        /// <summary>The native view with the focus: none here, where the screen is text.</summary>
        public Android.Views.View CurrentFocus => null;

        public virtual void SetTheme(int resId)
        {
            ThemeResourceId = resId;
        }

        /// <summary>
        /// This only sets IsFinishing, while on Android finishing also leads the system to pause,
        /// stop and destroy the activity.
        /// </summary>
        public virtual void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// Answers at once with the current permission states and shows no prompt, while Android
        /// asks the user and calls OnRequestPermissionsResult later.
        /// </summary>
        public virtual void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = Array.ConvertAll(permissions, p => CheckSelfPermission(p));
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            foreach (var callback in Application.ActivityLifecycleCallbacks)
            {
                callback.OnActivityCreated(this, savedInstanceState);
            }
        }

        public void PerformStart()
        {
            OnStart();
            foreach (var callback in Application.ActivityLifecycleCallbacks)
            {
                callback.OnActivityStarted(this);
            }
        }

        public void PerformResume()
        {
            OnResume();
            foreach (var callback in Application.ActivityLifecycleCallbacks)
            {
                callback.OnActivityResumed(this);
            }
        }

        public void PerformPause()
        {
            OnPause();
            foreach (var callback in Application.ActivityLifecycleCallbacks)
            {
                callback.OnActivityPaused(this);
            }
        }

        public void PerformStop()
        {
            OnStop();
            foreach (var callback in Application.ActivityLifecycleCallbacks)
            {
                callback.OnActivityStopped(this);
            }
        }

        public void PerformDestroy()
        {
            OnDestroy();
            foreach (var callback in Application.ActivityLifecycleCallbacks)
            {
                callback.OnActivityDestroyed(this);
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }
}
