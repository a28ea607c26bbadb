// Part of the Xamarin.Forms.Platform.Android stand-in: the screen's size, from the activity's display metrics.
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class AndroidDeviceInfo : DeviceInfo
    {
        private readonly global::Android.Util.DisplayMetrics _metrics;

        public AndroidDeviceInfo(Context context)
        {
            _metrics = context.Resources.DisplayMetrics;
            CurrentOrientation = _metrics.WidthPixels >= _metrics.HeightPixels ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(_metrics.WidthPixels, _metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(_metrics.WidthPixels / _metrics.Density, _metrics.HeightPixels / _metrics.Density);

        public override double ScalingFactor => _metrics.Density;
    }
}
