// Stands in for Xamarin.Essentials.DevicePlatform.
namespace Xamarin.Essentials
{
    public enum DevicePlatform
    {
        Android,
        iOS
    }
}
