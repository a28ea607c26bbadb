// Stands in for Android.Content.BroadcastReceiver: hears the broadcasts sent through a Context.
namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver()
        {
        }

        protected BroadcastReceiver(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public abstract void OnReceive(Context context, Intent intent);
    }
}
