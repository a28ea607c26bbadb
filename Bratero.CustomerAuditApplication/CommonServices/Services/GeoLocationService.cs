/*
 * Wraps Xamarin.Essentials geolocation behind IGeoLocationService. Each lookup first checks the
 * location-when-in-use permission and asks for it on the main thread if it is not granted. It then
 * returns either the device's cached last-known location or a fresh fix at the caller's accuracy.
 * Exceptions from either step are rethrown to the caller.
 */
using System;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bratero.CustomerAuditApplication.CommonServices.Services
{
    public class GeoLocationService : IGeoLocationService
    {
        /// <summary>
        /// Holds the token source of the most recent GetLocationAsync call; each call replaces it.
        /// </summary>
        CancellationTokenSource cts;
        public async Task<Location> GetLastKnownLocationAsync()
        {
            try
            {
                await CheckPermisson();

                var location = await Geolocation.GetLastKnownLocationAsync();

                return location;
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // Handle not supported on device exception
                throw fnsEx;
            }
            catch (FeatureNotEnabledException fneEx)
            {
                // Handle not enabled on device exception
                throw fneEx;
            }
            catch (PermissionException pEx)
            {
                // Handle permission exception
                throw pEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<Location> GetLocationAsync(GeolocationAccuracy geolocationAccuracy)
        {
            try
            {
                await CheckPermisson();

                // The fresh fix is limited to a 10-second timeout.
                var request = new GeolocationRequest(geolocationAccuracy, TimeSpan.FromSeconds(10));
                cts = new CancellationTokenSource();
                var location = await Geolocation.GetLocationAsync(request, cts.Token);

                return location;
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // Handle not supported on device exception
                throw fnsEx;
            }
            catch (FeatureNotEnabledException fneEx)
            {
                // Handle not enabled on device exception
                throw fneEx;
            }
            catch (PermissionException pEx)
            {
                // Handle permission exception
                throw pEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The result of the permission request is not checked here, so the lookup that follows
        /// runs either way.
        /// </summary>
        async Task CheckPermisson()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            if (status != PermissionStatus.Granted)
            {
                // Permission prompts show UI, so the request is moved onto the main thread.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                });
            }
        }
    }
}
