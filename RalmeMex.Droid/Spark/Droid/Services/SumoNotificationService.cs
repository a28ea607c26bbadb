/*
 * Turns a Sumo SDK push notification into the app's Notification model, hands it to the shared
 * INotificationService from the Prism container, and shows an Android status-bar notification for
 * it. ProcessSumoMessage parses the JSON custom data, passes the model to the app first, and then
 * posts the local notification. Any exception on that path is logged and reported as false.
 */
using Prism;
using Android.App;
using Android.Content;
using Android.Util;
using RalmeMex.Models;
using RalmeMex.Interfaces.Services;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Prism.Ioc;
using Notification = RalmeMex.Models.Notification;

namespace Spark.Droid.Services
{
    [Service]
    public class SumoNotificationService
    {
        /// <summary>
        /// Used to build and post the Android notification and to read the app icon.
        /// </summary>
        private readonly Context _context;
        private const string TAG = "SumoNotificationService";

        public SumoNotificationService(Context context)
        {
            _context = context;
        }

        public async Task<bool> ProcessSumoMessage(Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification sumoNotification)
        {
            try
            {
                Log.Debug(TAG, "Notification Message Body: " + sumoNotification.Message);

                DateTime messageTimeDate;
                
                CustomPayload customPayload = JsonConvert.DeserializeObject<CustomPayload>(sumoNotification.CustomData);
                
                // An unparseable or missing date falls back to the current UTC time. On success
                // the string is parsed a second time under the same culture rules, which gives the
                // same value.
                bool isDateParsed = DateTime.TryParse(customPayload.MessageDateTime, out messageTimeDate);

                // If any field conversion here throws, the catch below runs, so nothing reaches
                // the app and no status-bar notification is shown.
                Notification notification = new Notification
                {

                    MessageId = Convert.ToInt32(customPayload.MessageId),
                    MessageIdentifier = customPayload.MessageIdentifier,
                    MessageTitle = customPayload.MessageTitle,
                    MessagePriority = customPayload.MessagePriority,
                    MessageText = customPayload.MessageText,
                    MessageDateTime = isDateParsed ? DateTime.Parse(customPayload.MessageDateTime) : DateTime.UtcNow,
                    IsRead = false

                };

                // This is awaited before the local notification, so a failure while handing off to
                // the app also skips the status-bar notification.
                await NewSumoNotificationArrived(notification);
                PublishLocalNotification(notification);

                return true;
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, ex.ToString());
                return false;
            }
        }

        private async Task NewSumoNotificationArrived(Notification notification)
        {
            // Resolves from the running Prism application's container. When that yields null, the
            // app is not told, but ProcessSumoMessage still posts the local notification and
            // returns true.
            var notificationService = Prism.Ioc.IContainerProviderExtensions.Resolve<INotificationService>(PrismApplicationBase.Current.Container);

            if (notificationService == null)
            {
                return;
            }

            await notificationService.NewNotificationArrived(notification).ConfigureAwait(false);
        }

        /// <summary>
        /// Each post uses id 0, so a new message replaces the one already shown instead of
        /// stacking. A null title falls back to "New Message".
        /// </summary>
        private void PublishLocalNotification(Notification notification)
        {
            // Build the notification

            Android.App.Notification.Builder builder = new Android.App.Notification.Builder(_context)
              .SetSmallIcon(_context.ApplicationInfo.Icon)
              .SetContentTitle(notification.MessageTitle ?? "New Message")
              .SetContentText(notification.MessageText)
              // Remove the notification when it is clicked
              .SetAutoCancel(true);
              
            // Get the notification manager
            NotificationManager notificationManager =
              (NotificationManager)NotificationManager.FromContext(_context);

            // Publish the notification
            notificationManager.Notify(0, builder.Build());
        }
    }
}
