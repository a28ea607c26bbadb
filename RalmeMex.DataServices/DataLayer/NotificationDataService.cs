/*
 * Reads and writes notifications and their action logs in the local SQLite database through the
 * shared MGMDatabase.DbConnection, mapping Models types to entity types before each write. Saving
 * a notification first gives it the next message id when it has none. It then updates or inserts
 * the row by that id, queues an "Opened" action log on a background task and, when RTM detail is
 * present, stores that detail through DbHelper. An action log is inserted unless exactly one row
 * already matches its message id, user and action. Every method except the notification cleanup is
 * bracketed by PerfLogger start and end entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces.DataLayer;
using Prism.Ioc;
using Xamarin.Forms;

namespace RalmeMex.DataServices.DataLayer
{
    public class NotificationDataService : INotificationDataService
    {

        public List<Notification> FetchAllNotifications()
        {
            PerfLogger.StartLog("DbHelper.FetchAllNotifications", "Start FetchAllNotifications");

            // Select(i => i) reads the whole Notification table into memory, with no filter or
            // ordering.
            var notifications = MGMDatabase.DbConnection.Table<Notification>().Select(i => i).ToList();

            PerfLogger.EndLog("DbHelper.FetchAllNotifications", "End FetchAllNotifications");

            return notifications;
        }

        public int SaveNotification(Models.Notification notification)
        {
            PerfLogger.StartLog("DbHelper.SaveNotification", "Start SaveNotification");

            // A zero MessageId means the notification has never been numbered, so it gets the
            // current maximum plus one; for example, if the stored maximum is 7 it becomes 8.
            if (notification.MessageId == 0)
            {
                var tableQuery = MGMDatabase.DbConnection.Table<Notification>();
                int nextMessageId = 0;

                // Max is skipped when the table is empty, so the first notification is numbered 1.
                if (tableQuery.Count() > 0)
                {
                    nextMessageId = tableQuery.Max(n => n.MessageId);
                }
                

                notification.MessageId = nextMessageId + 1;
            }

            // The id is final at this point, so this lookup decides between update and insert: an
            // update when exactly one stored row has that id, otherwise an insert.
            var notifications = MGMDatabase.DbConnection.Table<Notification>().Where(i => i.MessageId == notification.MessageId).ToList();

            var notificationMapped = NotificationMapper.Map(notification);

            if (notifications.Count == 1)
            {
                // update
                MGMDatabase.DbConnection.Update(notificationMapped);
            }
            else
            {
                // insert
                MGMDatabase.DbConnection.Insert(notificationMapped);
            }

            // Saving notification action log for opened action.
            var notificationActionLog = new Models.NotificationActionLog
            {
                LocationIdentifier = DeviceConfigurationsManager.Configuration.LocationId,
                User = AppConfig.LoggedInUser,
                Action = NotificationAction.Opened.ToString(),
                ActionTimestamp = System.DateTime.Now                
            };
            // On Android the log is tied to the notification's MessageIdentifier; on other
            // platforms it uses the numeric MessageId as text.
            if (Device.RuntimePlatform == "Android")
            {
                notificationActionLog.NotificationMessageId = notification.MessageIdentifier;
            }
            else
            {
                notificationActionLog.NotificationMessageId = notification.MessageId.ToString();
            }
            // The action log is saved through a container-resolved service on a separate task, and
            // SaveNotification returns without waiting for that save to finish.
            Task.Run(() => Settings.Container.Resolve<INotificationDataService>().SaveNotificationActionLog(notificationActionLog));

            // The check uses the mapped entity, but the row written comes from mapping the model's
            // own RtmDetail.
            if (notificationMapped?.RtmDetail != null)
            {

                //insert into the DB
                DbHelper.RTMTransaction(new List<RtmDetails>() { RtmDetailsMapper.MapRtmDetailsEntity(notification.RtmDetail) });
            }

            PerfLogger.EndLog("DbHelper.SaveNotification", "End SaveNotification");

            // This returns the id assigned above when the incoming MessageId was zero, because the
            // id was set on the model before mapping.
            return notificationMapped.MessageId;
        }

        public void DeleteNotification(Models.Notification notification)
        {
            PerfLogger.StartLog("DbHelper.DeleteNotification", "Start DeleteNotification");

            var notificationEntity = NotificationMapper.Map(notification);

            MGMDatabase.DbConnection.Delete(notificationEntity);

            PerfLogger.EndLog("DbHelper.DeleteNotification", "End DeleteNotification");

        }

        public void CleanupNotificationEntries()
        {
            // This removes every row of the Notification table in a single call and leaves the
            // action logs in place.
            MGMDatabase.DbConnection.DeleteAll<Notification>();
        }

        public List<NotificationActionLog> FetchAllNotificationActionLogs()
        {
            PerfLogger.StartLog("DbHelper.FetchAllNotificationActionLogs", "Start FetchAllNotificationActionLogs");

            var notificationActionLogs = MGMDatabase.DbConnection.Table<NotificationActionLog>().Select(i => i).ToList();

            PerfLogger.EndLog("DbHelper.FetchAllNotificationActionLogs", "End FetchAllNotificationActionLogs");

            return notificationActionLogs;
        }

        public int SaveNotificationActionLog(Models.NotificationActionLog notificationActionLog)
        {
            PerfLogger.StartLog("DbHelper.SaveNotificationActionLog", "Start SaveNotificationActionLog");

            var notificationActionLogs = MGMDatabase.DbConnection.Table<NotificationActionLog>()
                .Where(i => i.NotificationMessageId == notificationActionLog.NotificationMessageId 
                    && i.User == notificationActionLog.User && i.Action == notificationActionLog.Action).ToList();

            var notificationActionLogMapped = NotificationActionLogMapper.Map(notificationActionLog);

            // A log is inserted when no matching row exists. It is also inserted when two or more
            // already match. Only exactly one match prevents the insert.
            if (notificationActionLogs.Count != 1)
            {
                MGMDatabase.DbConnection.Insert(notificationActionLogMapped);
            }

            PerfLogger.EndLog("DbHelper.SaveNotificationActionLog", "End SaveNotificationActionLog");

            // The returned Key comes from the mapped entity whether or not an insert happened.
            return notificationActionLogMapped.Key;
        }

        public void DeleteAllNotificationActionLogs()
        {
            PerfLogger.StartLog("DbHelper.DeleteAllNotificationActionLogs", "Start DeleteAllNotificationActionLogs");

            List<NotificationActionLog> notificationActionLogs = null;

            notificationActionLogs = MGMDatabase.DbConnection.Table<NotificationActionLog>().Select(i => i).ToList();

            if (notificationActionLogs != null)
            {
                var logKeys = new List<string>();

                foreach (var actionLog in notificationActionLogs)
                {
                    logKeys.Add(actionLog.Key.ToString());
                }

                // One "?" is built per collected key; for keys 3, 5 and 9 this gives "?,?,?", and
                // the key strings are bound as parameters.
                var placeholders = string.Join(",", Enumerable.Repeat("?", logKeys.Count));

                var DELETE_SQL = string.Format("DELETE FROM [NotificationActionLog] WHERE [Key] IN ({0})", placeholders);

                MGMDatabase.DbConnection.Execute(DELETE_SQL, logKeys.ToArray());
            }

            PerfLogger.EndLog("DbHelper.DeleteAllNotificationActionLogs", "End DeleteAllNotificationActionLogs");
        }
    }
}
