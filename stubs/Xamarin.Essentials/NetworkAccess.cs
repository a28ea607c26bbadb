// Stands in for Xamarin.Essentials.NetworkAccess.
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Internet
    }
}
