/*
 * Registers and unregisters this device for push notifications and reads the notification tags for
 * a location. Registration builds a request from the push handle, the runtime platform, the tags,
 * the stored device id, the registration id, the mobile application and the logged-in user, and
 * posts it. Deletion sends a DELETE keyed by the handle. Both first check connectivity and turn a
 * missing connection or a failed response into exceptions. Deletion catches and logs these with
 * the handle attached, while registration and the tag lookup let them propagate to the caller.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.RestLayer;
using Bratero.CustomerAuditApplication.ApiModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.DataServices.RestLayer
{
    public class NotificationRestService : INotificationRestService
    {
        /// <summary>
        /// Supplies the MobileApplication value sent in the registration request.
        /// </summary>
        private readonly IPlatformSettings _platformSettings;
        public NotificationRestService(IPlatformSettings platformSettings)
        {
            _platformSettings = platformSettings;
        }

        public async Task DeleteDevicePNSDetailsFromServer(string devicePNSValue)
        {
            try
            {
                await Rest.Delete(new Uri($"{AppConfig.ServiceConfig.SaveDevicePNSDetailsUrl}/api/Register/{devicePNSValue}"))
                        .WithTrackingIndicator("R1064")
                        .WithConnectivityPrecheck(true, (r) =>
                        {
                            // Thrown when offline, then caught and logged below, so an offline
                            // delete does not reach the server and does not surface to the caller.
                            throw new OfflineException("Unable to delete Device PNS from server, there is no connection to the internet.");
                        })
                        .WithFailureAction((failure) => { throw new Exception("Device Registration call failed.", failure.ResultException); })
                        .ExecuteAsync();
            }
            catch (Exception exception)
            {
                // Attaches the handle to the exception's Data so the logged entry shows which
                // registration failed.
                exception.Data.Add(nameof(devicePNSValue), devicePNSValue);
                exception.Log(GetType().FullName, "DeleteDevicePNSDetailsFromServer");
            }
        }

        public async Task SaveDevicePNSDetailsToServer(string devicePNSValue, List<string> tagLists)
        {
            // A null tagLists becomes a null TagList through the null-conditional ToArray.
            var deviceRegModel = new DeviceRegistrationRequestModel()
            {
                PNSHandle = devicePNSValue,
                Platform = Device.RuntimePlatform,
                TagList = tagLists?.ToArray(),
                DeviceName = Settings.DeviceId,
                DeviceRegistrationId = AppConfig.PushNotificationRegisterationId,
                MobileApplication = _platformSettings.MobileApplication,
                UserId = AppConfig.LoggedInUser
            };
            // There is no try/catch here, so the offline and failure exceptions reach the caller
            // and the synced flag below is left untouched.
            await Rest.Post<string, DeviceRegistrationRequestModel>(new Uri($"{AppConfig.ServiceConfig.SaveDevicePNSDetailsUrl}/api/Register/"), deviceRegModel)
                    .WithTrackingIndicator("R1063")
                    .WithConnectivityPrecheck(true, (r) =>
                    {
                        throw new OfflineException("Unable to fetch Authorization access token as there is no connection to the internet.");
                    })
                    .WithFailureAction((failure) => { throw new Exception("Device Registration call failed.", failure.ResultException); })
                    .ExecuteAsync();
            // Offline and failed posts throw above, so the token counts as synced only once the
            // server took the registration.
            Settings.NotificationTokenSynced = true;
        }

        public async Task<IEnumerable<string>> GetTags(string locationIdentifier)
        {
            string[] notificationTags = null;
            // Requests NotificationTags/locationIdentifier?version=2 and passes null as the
            // offline handler. A failed response throws to the caller.
            await Rest.Get<string[], string>($"{AppConfig.ServiceConfig.NotificationTags}/{locationIdentifier}?version=2")
                        .WithTrackingIndicator("R1081")
                        .WithConnectivityPrecheck(true, null)
                        .WithSuccessAction(res => { if (res.ResultObject != null) { notificationTags = res.ResultObject; } })
                        .WithFailureAction((failure) => { throw new Exception("All Notificaiton Tags call failed.", failure.ResultException); })
                        .ExecuteAsync();
            // Null when the call succeeds without a deserialized object.
            return notificationTags;
        }
    }
}
