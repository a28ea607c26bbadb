/*
 * Posts a device's store and user details to the server's location-check endpoint and reports
 * whether the check returned HTTP OK, returning false without a request when either detail is
 * missing.
 */
using System.Net;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Interfaces.Services;
using DeviceLocationCheck = Bratero.CustomerAuditApplication.SharedModels.API.DeviceLocationCheck;

namespace RalmeMex.DataServices
{
    public class EBXDataService : IEBXDataService
    {
        public async Task<bool> DeviceLocationCheck(DeviceLocationCheck deviceLocationCheck)
        {
            // Both the store identifier and the user name are required; if either is missing, the
            // result is false and no request is made.
            if (string.IsNullOrEmpty(deviceLocationCheck.StoreIdentifier) || string.IsNullOrEmpty(deviceLocationCheck.UserName))
            {
                return false;
            }

            var url = ServiceConfig.DeviceLocationCheck;

            // Only the success action sets this flag, and only to true when the status is exactly
            // OK, so any other response or outcome leaves it false.
            var bOk = false;
            await Rest.Post<string, DeviceLocationCheck>(url, deviceLocationCheck)
                .WithTrackingIndicator("R1002")
                .WithStatusResponse(HttpStatusCode.Forbidden, null)
                .WithSuccessAction(res => { bOk = res.ResponseMessage.StatusCode == HttpStatusCode.OK; })
                .ExecuteAsync();

            return bOk;
        }
    }
}
