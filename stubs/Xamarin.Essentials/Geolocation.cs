// Stands in for Xamarin.Essentials.Geolocation: the device's position comes from the setting
// RALMEMEX_LOCATION (environment, "latitude,longitude" in invariant culture); without it there is
// no fix and the lookups give null, as a device without a fix does.
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(ReadLocation());

        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();
            return Task.FromResult(ReadLocation());
        }

        private static Location ReadLocation()
        {
            var parts = (System.Environment.GetEnvironmentVariable("RALMEMEX_LOCATION") ?? string.Empty).Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
            {
                return new Location(latitude, longitude);
            }

            return null;
        }
    }
}
