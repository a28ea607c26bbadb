// Stands in for Xamarin.Essentials.DeviceDisplay: the screen of a landscape store tablet, in pixels.
namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1920, 1200);
    }
}
