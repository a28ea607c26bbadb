// Stands in for Android.Content.PM.ApplicationInfo: the app's manifest data; its icon is a resource id.
namespace Android.Content.PM
{
    public class ApplicationInfo : Java.Lang.Object
    {
        public int Icon { get; set; }
    }
}
