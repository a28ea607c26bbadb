/*
 * Removes this device's push registration. DeleteFireBaseId takes a token, or the current Firebase
 * token when none is given. It asks the server, through the INotificationService resolved from the
 * Prism container, to delete the stored PNS details. It then unregisters every Azure Notification
 * Hub registration for that token. This work runs in a thread-pool task, and exceptions are
 * logged, not thrown. As an IntentService, OnHandleIntent separately deletes the Firebase instance
 * ID on its worker thread.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xamarin.Forms;
using RalmeMex.Common;
using RalmeMex.Interfaces;
using Prism;
using Prism.Ioc;
using WindowsAzure.Messaging;
using Firebase.Iid;
using Bratero.CustomerAuditApplication;
using RalmeMex.Droid.Services;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Droid.Services
{
    public class FirebaseDeleteIdService : IntentService, IFirebaseDeleteService
    {
        const string TAG = "FirebaseRegistrationService";
        NotificationHub hub;

        public async Task DeleteFireBaseId(string oldToken)
        {
            // The given token is used; when none is given, the current Firebase token is read.
            string token = string.IsNullOrEmpty(oldToken) ? FirebaseInstanceId.Instance.Token : oldToken;
            await SendRegistrationTokenToAzureNotificationHub(token);
        }

        async Task<bool> SaveDevicePnsDetailsToServer(string devicePnsValue)
        {
            var notificationService = PrismApplicationBase.Current.Container.Resolve<INotificationService>();

            return true;
        }

        async Task SendRegistrationTokenToAzureNotificationHub(string token)
        {
            await Task.Run(async () =>
            {
                hub = new NotificationHub(App.PlatformSettings.NotificationHubName, App.PlatformSettings.ListenConnectionString, this);
                hub = new NotificationHub(App.PlatformSettings.NotificationHubName, App.PlatformSettings.ListenConnectionString, Android.App.Application.Context);
                try
                {
                    // A null or empty token skips both the server deletion and the hub
                    // unregistration.
                    if (!string.IsNullOrEmpty(token))
                    {
                        // The server deletion runs first. If it throws, UnregisterAll is not
                        // reached and the exception goes to the log.
                        await DeleteDevicePnsDetailsFromServer(token).ConfigureAwait(false);
                        hub.UnregisterAll(token);
                    }
                }
                catch (Exception exception)
                {
                    exception.Log(GetType().FullName, "SendRegistrationTokenToAzureNotificationHub");
                }
            });
        }

        async Task DeleteDevicePnsDetailsFromServer(string devicePnsValue)
        {
            var notificationService = PrismApplicationBase.Current.Container.Resolve<INotificationService>();

            // A null service skips the server step without error.
            if (notificationService != null)
            {
                await notificationService.DeleteDevicePNSDetailsFromServer(devicePnsValue);
            }
        }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                // DeleteInstanceId discards the instance ID and its tokens. It is a blocking call,
                // which is acceptable here because OnHandleIntent runs off the main thread.
                FirebaseInstanceId.Instance.DeleteInstanceId();
                string token = FirebaseInstanceId.Instance.Token;
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, "OnHandleIntent");
            }
        }
    }
}
