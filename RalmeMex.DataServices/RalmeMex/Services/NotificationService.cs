/*
 * Connects callers to two stores. A local data service holds notifications and their action logs,
 * and a REST service handles the device's push registration and tags. The local data-service calls
 * are made inside Task.Run and awaited, while the REST calls are awaited directly. Entities read
 * from the local store are converted to models by the mappers and returned newest first by message
 * id. Each data or REST operation brackets its work with a StartLog and an EndLog call under the
 * same key, and NotificationChanged is raised only after a new notification has been saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Xamarin.Forms;

namespace RalmeMex.Services
{
    /// <summary>
    /// Notification service.
    /// </summary>
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// The _notificatin data service.
        /// </summary>
        private readonly INotificationDataService _notificatinDataService;

        /// <summary>
        /// The _notification rest service.
        /// </summary>
        private readonly INotificationRestService _notificationRestService;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationService"/> class.
        /// </summary>
        /// <param name="notificationDataService">Notification data service.</param>
        /// <param name="notiifcationRestService">Notiifcation rest service.</param>
        public NotificationService(INotificationDataService notificationDataService, INotificationRestService notiifcationRestService)
        {
            // Both dependencies are stored as given; the data service serves every local operation
            // and the REST service every server call.
            _notificatinDataService = notificationDataService;
            _notificationRestService = notiifcationRestService;
        }

        /// <summary>
        /// Gets all notifications.
        /// </summary>
        /// <returns>The all notifications.</returns>
        public async Task<List<Notification>> GetAllNotifications()
        {
            // StartLog runs on the caller's thread, while the matching EndLog runs inside the
            // Task.Run worker. An exception from the fetch or the mapper skips EndLog and surfaces
            // from the awaited task.
            PerfLogger.StartLog("NotificationService.GetAllNotifications", "Start GetAllNotifications");
            return await Task.Run(() =>
            {
                List<Notification> listOfNotifications = new List<Notification>();
                // A null result would make the foreach below throw; an empty one yields an empty
                // list.
                List<Entities.Notification> notifications = _notificatinDataService.FetchAllNotifications();
                foreach (Entities.Notification notification in notifications)
                {
                    // Each stored entity becomes one model, converted with the mapper's flag set
                    // to true.
                    listOfNotifications.Add(NotificationMapper.Map(notification, true));
                }

                if (listOfNotifications.IsNotNullAndCountNotZero())
                {
                    // Orders newest first by MessageId, so stored ids 3, 7 and 5 come back as 7,
                    // 5, 3; when the guard fails, the list is returned as it was built.
                    listOfNotifications = listOfNotifications.OrderByDescending(n => n.MessageId).ToList();
                }

                PerfLogger.EndLog("NotificationService.GetAllNotifications", "End GetAllNotifications");
                return listOfNotifications;
            });
        }

        /// <summary>
        /// Deletes the notification.
        /// </summary>
        /// <returns>The notification.</returns>
        /// <param name="notification">Notification.</param>
        public async Task DeleteNotification(Notification notification)
        {
            PerfLogger.StartLog("NotificationService.DeleteNotification", "Start DeleteNotification");

            // The deletion runs on a worker thread. NotificationChanged is not raised here, so
            // listeners refresh only if the caller calls RaiseNotificationChanged afterwards.
            await Task.Run(() => { _notificatinDataService.DeleteNotification(notification); });

            PerfLogger.EndLog("NotificationService.DeleteNotification", "End DeleteNotification");
        }

        /// <summary>
        /// Deletes all notification.
        /// </summary>
        /// <returns>The all notification.</returns>
        public async Task DeleteAllNotification()
        {
            PerfLogger.StartLog("NotificationService.DeleteAllNotification", "Start DeleteAllNotification");

            // Removes the stored notification entries through the data service; as with single
            // deletes, no change event follows.
            await Task.Run(() => { _notificatinDataService.CleanupNotificationEntries(); });
            PerfLogger.EndLog("NotificationService.DeleteAllNotification", "End DeleteAllNotification");
        }

        /// <summary>
        /// Occurs when notification changed.
        /// </summary>
        public event EventHandler NotificationChanged;

        /// <summary>
        /// Raises the notification changed.
        /// </summary>
        public void RaiseNotificationChanged()
        {
            // With no subscribers nothing happens; handlers run synchronously on the calling
            // thread, with this service as sender and empty arguments.
            NotificationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// New notification arrived.
        /// </summary>
        /// <returns>The notification arrived.</returns>
        /// <param name="notification">Notification.</param>
        public async Task NewNotificationArrived(Notification notification)
        {
            PerfLogger.StartLog("NotificationService.NewNotificationArrived", "Start NewNotificationArrived");

            // The save is awaited before the event is raised, so handlers that reload through
            // GetAllNotifications can already find the new row.
            await SaveNotification(notification);

            RaiseNotificationChanged();

            PerfLogger.EndLog("NotificationService.NewNotificationArrived", "End NewNotificationArrived");
        }

        /// <summary>
        /// Saves the notification.
        /// </summary>
        /// <returns>The notification.</returns>
        /// <param name="notification">Notification.</param>
        public async Task SaveNotification(Notification notification)
        {
            PerfLogger.StartLog("NotificationService.SaveNotification", "Start SaveNotification");

            // The model itself, not an entity, is handed to the data service, and the call runs on
            // a worker thread.
            await Task.Run(() => { _notificatinDataService.SaveNotification(notification); });

            PerfLogger.EndLog("NotificationService.SaveNotification", "End SaveNotification");
        }

        /// <summary>
        /// Saves the push notification channel details to  ServiceLayer.
        /// </summary>
        /// <returns>The push notification channel details to  server.</returns>
        public async Task SaveDevicePNSDetailsToServer(string devicePNSValue, List<string> tagLists)
        {
            PerfLogger.StartLog("NotificationService.SaveDevicePNSDetailsToServer", "Start SaveDevicePNSDetailsToServer");

            // Server calls are not wrapped in Task.Run; a failure propagates to the caller and
            // skips EndLog.
            await _notificationRestService.SaveDevicePNSDetailsToServer(devicePNSValue, tagLists);

            PerfLogger.EndLog("NotificationService.SaveDevicePNSDetailsToServer", "End SaveDevicePNSDetailsToServer");
        }

        /// <summary>
        /// Gets the tags.
        /// </summary>
        /// <returns>The tags.</returns>
        public async Task<IEnumerable<string>> GetTags(string locationIdentifier)
        {
            PerfLogger.StartLog("NotificationService.GetTags", "Start GetTags");
            // The tags are returned exactly as the REST layer gives them, with no mapping, sorting
            // or null check.
            IEnumerable<string> tags = await _notificationRestService.GetTags(locationIdentifier);
            PerfLogger.EndLog("NotificationService.GetTags", "End GetTags");
            return tags;
        }


        /// <summary>
        /// Deletes the push notification channel details from ServiceLayer.
        /// </summary>
        /// <returns>The push notification channel details from server.</returns>
        public async Task DeleteDevicePNSDetailsFromServer(string devicePNSValue)
        {
            PerfLogger.StartLog("NotificationService.DeleteDevicePNSDetailsFromServer", "Start DeleteDevicePNSDetailsFromServer");

            // Removes the server-side push registration for the given handle; failures propagate
            // as in the save call.
            await _notificationRestService.DeleteDevicePNSDetailsFromServer(devicePNSValue);

            PerfLogger.EndLog("NotificationService.DeleteDevicePNSDetailsFromServer", "End DeleteDevicePNSDetailsFromServer");
        }

        #region Notification Actions Log Methods

        /// <summary>
        /// Saves the notification action log.
        /// </summary>
        /// <returns>The notification action log.</returns>
        /// <param name="notificationActionLog">Notification action log.</param>
        public async Task SaveNotificationActionLog(NotificationActionLog notificationActionLog)
        {
            PerfLogger.StartLog("NotificationService.SaveNotificationActionLog", "Start SaveNotificationActionLog");

            // Action logs follow the same worker-thread pattern as notifications.
            await Task.Run(() => { _notificatinDataService.SaveNotificationActionLog(notificationActionLog); });

            PerfLogger.EndLog("NotificationService.SaveNotificationActionLog", "End SaveNotificationActionLog");
        }

        public async Task<List<NotificationActionLog>> GetAllNotificationsActionLog()
        {
            PerfLogger.StartLog("NotificationService.GetAllNotificationsActionLog", "Start GetAllNotificationsActionLog");
            return await Task.Run(() =>
            {
                List<NotificationActionLog> listOfNotificationActionLog = new List<NotificationActionLog>();
                List<Entities.NotificationActionLog> listNotificationActionLog = _notificatinDataService.FetchAllNotificationActionLogs();

                foreach (Entities.NotificationActionLog NotificationActionLogs in listNotificationActionLog)
                {
                    // Mirrors GetAllNotifications: each action log entity is mapped with the flag
                    // set to true.
                    listOfNotificationActionLog.Add(NotificationActionLogMapper.Map(NotificationActionLogs, true));
                }

                if (listOfNotificationActionLog.IsNotNullAndCountNotZero())
                {
                    // Orders newest first by NotificationMessageId, so logs for ids 2, 9 and 4
                    // come back as 9, 4, 2.
                    listOfNotificationActionLog = listOfNotificationActionLog.OrderByDescending(n => n.NotificationMessageId).ToList();
                }

                PerfLogger.EndLog("NotificationService.GetAllNotificationsActionLog", "End GetAllNotificationsActionLog");
                return listOfNotificationActionLog;
            });
        }

        #endregion
    }
}
