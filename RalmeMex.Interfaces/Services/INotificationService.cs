/*
 * Stores, lists and deletes local notifications and their action log. It also saves or removes the
 * device's push-notification details on the server together with a list of tags. GetTags supplies
 * the tags for a location, and NotificationChanged lets listeners react to changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface INotificationService : IBaseDataService
    {
        event EventHandler NotificationChanged;

        Task SaveNotification(Notification notification);

        Task<List<Notification>> GetAllNotifications();

        Task DeleteNotification(Notification notification);

        Task NewNotificationArrived(Notification notification);

        Task DeleteAllNotification();

        Task SaveDevicePNSDetailsToServer(string devicePNSValue, List<string> tagLists);

        Task<IEnumerable<string>> GetTags(string locationIdentifier);

        Task DeleteDevicePNSDetailsFromServer(string devicePNSValue);

        Task<List<NotificationActionLog>> GetAllNotificationsActionLog();

        Task SaveNotificationActionLog(NotificationActionLog notificationActionLog);
    }
}
