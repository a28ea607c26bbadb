// Stands in for Android.Content.Res.Resources: the screen is a plain landscape tablet screen.
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1280, HeightPixels = 800, Density = 1.0f };
    }
}
