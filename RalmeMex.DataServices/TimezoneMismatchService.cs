/*
 * Reports the device's timezone to the server. It POSTs to the UpdateDeviceTimezone endpoint with
 * deviceId, timeZone and locationIdentifier in the query string. It returns true only if the REST
 * call's success action runs, and returns false without any request when either argument is null
 * or empty.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using RalmeMex.Common.Core;

namespace RalmeMex.DataServices
{
    public class TimezoneMismatchService : ITimezoneMismatchService
    {
        public async Task<bool> UpdateDeviceTimezoneAsync(string deviceId, string deviceTimezone)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(deviceTimezone))
                return false;

            // The values are inserted as given. For example, deviceId "abc" and timezone "UTC"
            // give "...?deviceId=abc&timeZone=UTC&locationIdentifier=" followed by
            // Settings.AssignedStoreIdentifier.
            var serviceURL = new Uri(string.Format("{0}?{1}={2}&{3}={4}&{5}={6}", 
            AppConfig.ServiceConfig.UpdateDeviceTimezone, "deviceId", deviceId, "timeZone", deviceTimezone, "locationIdentifier", Settings.AssignedStoreIdentifier));
            var content = new StringContent("application/json");
            // Only the success callback sets this, so any outcome that does not reach that
            // callback returns false.
            var success = false;
            await Rest.Post<string, StringContent>(serviceURL, content).WithTrackingIndicator("R1113").WithSuccessAction(res =>
            {
                success = true;
            }).ExecuteAsync(false, 5);
            return success;
        }
    }
}
