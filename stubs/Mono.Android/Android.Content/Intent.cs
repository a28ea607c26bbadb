// Stands in for Android.Content.Intent: an action or an activity to start, with its extras.
using System;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; set; }

        /// <summary>The activity (or service) type this intent starts.</summary>
        public Type ComponentType { get; }

        public Bundle Extras { get; private set; }

        public Intent PutExtra(string name, string value)
        {
            (Extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.Object value)
        {
            (Extras ??= new Bundle()).PutParcelable(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public Java.Lang.Object GetParcelableExtra(string name) => Extras?.GetParcelable(name);
    }
}
