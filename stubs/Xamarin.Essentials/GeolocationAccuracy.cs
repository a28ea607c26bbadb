// Stands in for Xamarin.Essentials.GeolocationAccuracy.
namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Medium
    }
}
