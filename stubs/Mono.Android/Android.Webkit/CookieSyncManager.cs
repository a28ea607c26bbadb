// Stands in for Android.Webkit.CookieSyncManager: cookies are kept in memory, so there is nothing to sync.
using Android.Content;

namespace Android.Webkit
{
    public sealed class CookieSyncManager : Java.Lang.Object
    {
        private static readonly CookieSyncManager _instance = new CookieSyncManager();

        public static CookieSyncManager CreateInstance(Context context) => _instance;

        public void StartSync()
        {
        }

        public void StopSync()
        {
        }

        public void Sync()
        {
        }
    }
}
