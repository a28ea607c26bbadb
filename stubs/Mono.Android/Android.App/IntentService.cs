// Stands in for Android.App.IntentService: a service that handles one intent at a time.
using Android.Content;

namespace Android.App
{
    public abstract class IntentService : Service
    {
        protected IntentService()
        {
        }

        protected IntentService(string name)
        {
        }

        protected abstract void OnHandleIntent(Intent intent);
    }
}
