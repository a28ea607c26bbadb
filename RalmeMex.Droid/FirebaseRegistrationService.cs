/*
 * Registers the device for push notifications through an Azure Notification Hub. When the Firebase
 * token refreshes, OnTokenRefresh keeps the new token in a static field and marks the stored token
 * as not synced. SendRegistrationTokenToAzureNotificationHub later stores that token and, if it
 * replaced a different earlier token, removes the old one from the server and the hub. It then
 * registers the current ID with the given categories as tags and saves the resulting hub
 * registration ID to the server through an INotificationService resolved from the Prism container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Util;
using Bratero.CustomerAuditApplication;
using Firebase.Iid;
using RalmeMex.Interfaces.Services;
using WindowsAzure.Messaging;
using Prism;
using Prism.Ioc;
using Settings = RalmeMex.Common.Core.Settings;
using AppConfig = RalmeMex.Common.AppConfig;

namespace RalmeMex.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseRegistrationService : FirebaseInstanceIdService, IFirebaseRegistrationService
    {
        private const string TAG = "FirebaseRegistrationService";

        private NotificationHub hub;
        // Static so a token captured by whichever service instance handled the refresh is visible
        // to the instance that later sends the registration; null until a refresh happens in this
        // process.
        private static string refreshedToken;
        public override async void OnTokenRefresh()
        {
            // Only marks the token unsynced; nothing is registered until
            // SendRegistrationTokenToAzureNotificationHub runs.
            Settings.NotificationTokenSynced = false;
            refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug(TAG, "Refreshed token: " + refreshedToken);
        }

        public async Task SendRegistrationTokenToAzureNotificationHub(List<string> categories)
        {
            await Task.Run(async () =>
            {
                // A new hub client is built on every call from the current platform settings.
                hub = new NotificationHub(App.PlatformSettings.NotificationHubName, App.PlatformSettings.ListenConnectionString, Application.Context);

                try
                {
                    // Register for push notifications.

                    string oldToken = AppConfig.PushNotificationRegisterationId;

                    // With no refresh seen, the previously stored ID is kept and registered again
                    // below.
                    if (!string.IsNullOrEmpty(refreshedToken))
                    {
                        AppConfig.PushNotificationRegisterationId = refreshedToken;
                    }

                    // Delete old token, if different.
                    if (!string.IsNullOrEmpty(oldToken) && !string.IsNullOrEmpty(refreshedToken) && refreshedToken != oldToken)
                    {
                        // Example: stored "A", refreshed "B" deletes "A" on the server, then
                        // unregisters it from the hub, and the registration below uses "B".
                        await DeleteDevicePnsDetailsFromServer(oldToken).ConfigureAwait(false);
                        hub.UnregisterAll(oldToken);

                    }

                    // Register new token.
                    var regID = hub.Register(AppConfig.PushNotificationRegisterationId, categories.ToArray()).RegistrationId;

                    // The server receives the hub's registration ID, not the raw Firebase token.
                    await SaveDevicePnsDetailsToServer(regID, categories);
                    Log.Debug(TAG, $"Successful registration of ID {regID}");
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the returned task completes normally
                    // even when registration failed.
                    ex.Log();
                }
            });
        }

        private async Task<bool> SaveDevicePnsDetailsToServer(string devicePnsValue, List<string> tagLists)
        {
            var notificationService = (PrismApplicationBase.Current.Container.Resolve<INotificationService>());
            if (notificationService != null)
            {
                await notificationService.SaveDevicePNSDetailsToServer(devicePnsValue, tagLists);
            }
            // Returns true in every case, including when no notification service was resolved.
            return true;
        }

        private async Task DeleteDevicePnsDetailsFromServer(string devicePnsValue)
        {
            var notificationService = (PrismApplicationBase.Current.Container.Resolve<INotificationService>());

            if (notificationService != null)
            {
                await notificationService.DeleteDevicePNSDetailsFromServer(devicePnsValue);
            }
        }

        // Empty body; all three arguments are ignored.
        public void InitializeNotificationService(string hubConnectionString, string hubName, string deviceToken)
        {
        }
    }
}
