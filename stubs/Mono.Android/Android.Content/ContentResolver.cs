// Stands in for Android.Content.ContentResolver: the way to the system's settings (see Android.Provider.Settings).
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
    }
}
