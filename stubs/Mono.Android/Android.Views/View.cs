// Stands in for Android.Views.View: a native view; nothing draws it off a device.
using Android.Content;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Android.OS.IBinder WindowToken => null;
    }
}
