/*
 * Calls the store-location REST endpoints. It lists nearby stores for the device's position, reads
 * and writes a location's timezone, resolves a location identifier from an account and store
 * number, and removes the device's store assignment. Each method builds a URL from ServiceConfig
 * and runs a Rest request with a tracking indicator. The success and failure callbacks set
 * captured locals, which become the plain return value. HasLocationTimezone also stores the
 * fetched zone name in Settings.StoreTimeZone. DeleteStoreAssignment clears local database entries
 * and icon folders before it calls the server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Prism.Ioc;
using TimeZone = RalmeMex.Entities.Timezone;

namespace RalmeMex.DataServices
{
    public class StoreSelectionService : IStoreSelectionService
    {
        public async Task<List<ServiceLocation>> GetNearestStores(string corporateAccountIdentifier, string userName)
        {
            // Invariant culture keeps a dot as the decimal separator whatever the device locale,
            // so a latitude of 12.5 goes into the query as "12.5" rather than "12,5".
            string latitude = Settings.DeviceLatitude.ToString(CultureInfo.InvariantCulture);
            string longitude = Settings.DeviceLongitude.ToString(CultureInfo.InvariantCulture);
            StringBuilder storesUrl = new StringBuilder($"{ServiceConfig.ServiceLocationUrl}?corporateAccountIdentifier=" +
                corporateAccountIdentifier + "&" +
                $"userName={userName}&latitude=" + latitude +
                $"&longitude={longitude}");

            RestResult<List<ServiceLocation>, List<ServiceLocation>> result = await Rest.Get<List<ServiceLocation>>(new Uri(storesUrl.ToString()))
            .WithTrackingIndicator("R1036")
            .WithConnectivityPrecheck(true)
            .WithSuccessAction(res =>
            {
                // Locations with a null or empty LocationNumber are removed from the list before
                // it is returned, so callers only see stores that have a number.
                res.ResultObject.RemoveAll(x => string.IsNullOrEmpty(x.LocationNumber));
            })
            .ExecuteAsync(true, 100);
            storesUrl.Clear();
            return result.ResultObject;
        }

        public async Task<Tuple<Models.TimezoneInformation, bool>> HasLocationTimezone(string locationIdentifier)
        {
            StringBuilder url = new StringBuilder($"{ServiceConfig.LocationTimezoneUrl}/{locationIdentifier}/timezone");
            var requestUri = new Uri(url.ToString());
            // Starts as an empty instance, so a failed call still returns a non-null object
            // alongside false.
            Models.TimezoneInformation timezoneSet = new Models.TimezoneInformation();
            bool isApiScucceeded = false;
            await Rest.Get<Models.TimezoneInformation>(requestUri).WithTrackingIndicator("R1066")
            .WithSuccessAction(res =>
            {
                isApiScucceeded = true;
                timezoneSet = JsonConvert.DeserializeObject<Models.TimezoneInformation>(res.ResultContent);
                // As a side effect, the fetched zone name becomes the store timezone in Settings
                // for other code to read.
                Settings.StoreTimeZone = timezoneSet.TimezoneName;
            })

            .WithFailureAction(res =>
            {
                // A 404 whose body deserializes to a null or empty string counts as a completed
                // call, so callers get the empty object paired with true; any other failure leaves
                // the flag false.
                if (res.StatusCode == HttpStatusCode.NotFound && string.IsNullOrEmpty(JsonConvert.DeserializeObject<string>(res.ResultContent)))
                {
                    isApiScucceeded = true;
                }
            })
            .ExecuteAsync(false, 5);
            url.Clear();
            return new Tuple<Models.TimezoneInformation, bool>(timezoneSet, isApiScucceeded);
        }

        public async Task<bool> PostLocationTimezone(string locationIdentifier, string timezone)
        {
            StringBuilder url = new StringBuilder($"{ServiceConfig.LocationTimezoneUrl}/{locationIdentifier}/timezone");
            var requestUri = new Uri(url.ToString());
            // True only when the success callback runs; any failure leaves the result false.
            bool success = false;

            await Rest.Post<string, TimeZone>(requestUri, new TimeZone(timezone)).WithTrackingIndicator("R1067")
            .WithSuccessAction(res =>
            {
                success = true;
            })
            .ExecuteAsync(false, 5);
            url.Clear();
            return success;
        }

        public async Task<string> GetLocationIdentifier(string corporateAccountIdentifier, string serviceLocationNumber)
        {
            StringBuilder url = new StringBuilder($"{ServiceConfig.ServiceLocationUrl}/{corporateAccountIdentifier}/{serviceLocationNumber}");
            var requestUri = new Uri(url.ToString());
            // Stays an empty string when the body is empty, when it lacks
            // ServiceLocationIdentifier, or when the request fails for any reason other than the
            // case below.
            string locationIdentifier = string.Empty;
            await Rest.Get<string>(requestUri)
            .WithTrackingIndicator("R1001")
            .WithSuccessAction(res =>
            {
                if (!string.IsNullOrEmpty(res.ResultContent))
                {
                    JToken token = JObject.Parse(res.ResultContent)["ServiceLocationIdentifier"];
                    if (token != null)
                    {
                        locationIdentifier = token.ToString();
                    }
                }
            })
            .WithFailureAction(res =>
            {
                // A 403 for which an alert was already shown yields "-1", which lets callers tell
                // that case apart from the empty-string result.
                if (res.ResponseMessage.StatusCode == System.Net.HttpStatusCode.Forbidden && res.AlertMessageDisplayed)
                {
                    locationIdentifier = "-1";
                }
            }).ExecuteAsync(false, 5);
            url.Clear();
            return locationIdentifier;
        }

        public async Task<bool> DeleteStoreAssignment(String deviceId)
        {
            bool retval = false;
            try
            {
                // Local cleanup runs first, so the database entries and both icon folders are gone
                // even if the server call below fails or throws.
                MGMDatabase.CleanupDatabaseEntries();
                var imageFileManager = Settings.Container.Resolve<IImageFileManager>();
                imageFileManager.DeleteImagesFolder("CustomDepartmentIcons");
                imageFileManager.DeleteImagesFolder("CustomChecklistsIcons");


                StringBuilder deviceAssignmentResetUrl = new StringBuilder($"{ServiceConfig.RemoveDeviceStoreAssignmentUrl}/{deviceId}");

                var response = await Rest.Delete(new Uri(deviceAssignmentResetUrl.ToString()))
                     .WithTrackingIndicator("R1037")
                .WithConnectivityPrecheck(true)
                   .ExecuteAsync(retryOnFail: false, retryCount: 5);
                deviceAssignmentResetUrl.Clear();

                // Only HTTP 200 counts as success; other status codes return false, and any
                // exception is logged and also returns false.
                retval = response.StatusCode == System.Net.HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
            return retval;
        }
    }
}
