/*
 * Provides the device location, either fresh at a requested accuracy or the last known one.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace RalmeMex.Interfaces.Services
{
    public interface IGeoLocationService
    {
        Task<Location> GetLocationAsync(GeolocationAccuracy geolocationAccuracy);

        Task<Location> GetLastKnownLocationAsync();
    }

}
