using System.Collections.Generic;
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Handles two sets of data: notifications and notification action logs. Save methods return an
    /// int. DeleteAllNotificationActionLogs takes no filter and removes every log, so call it only
    /// after the logs have been sent, or unsent entries are lost.
    /// </summary>
    public interface INotificationDataService
    {
        /// <summary>
        /// Fetch the list of notification entries which is updated locally not available in API response.
        /// </summary>
        /// <returns>List of notification entries</returns>
        List<Entities.Notification> FetchAllNotifications();

        /// <summary>
        /// Saves/Updates the information about specific notification item for which the data is received.
        /// </summary>
        /// <param name="notification">Notification object</param>
        int SaveNotification(Models.Notification notification);

        /// <summary>
        /// Deletes the information about specific notification item for which the data is received.
        /// </summary>
        /// <param name="notification">Notification object</param>
        void DeleteNotification(Models.Notification notification);

        /// <summary>
        /// Deletes all the unused notification entries.
        /// </summary>
        void CleanupNotificationEntries();
        /// <summary>
        /// Fetches the information of all notification records.
        /// </summary>
        /// <returns>
        /// List of notification action logs
        /// </returns>
        List<Entities.NotificationActionLog> FetchAllNotificationActionLogs();

        /// <summary>
        /// Saves the information of notification action including the response to the server.
        /// </summary>
        /// <param name="notificationActionLog">Notification action log information</param>
        int SaveNotificationActionLog(Models.NotificationActionLog notificationActionLog);

        /// <summary>
        /// Deletes all the notification action log information sent to the server.
        /// </summary>
        void DeleteAllNotificationActionLogs();
    }
}
