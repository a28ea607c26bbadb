// Stands in for Xamarin.Essentials.DeviceInfo: the program plays the Android store tablet it ships for.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Tablet;
    }
}
