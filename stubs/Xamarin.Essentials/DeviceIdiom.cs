// Stands in for Xamarin.Essentials.DeviceIdiom.
namespace Xamarin.Essentials
{
    public enum DeviceIdiom
    {
        Phone,
        Tablet
    }
}
