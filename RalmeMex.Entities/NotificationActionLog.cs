/*
 * Logs one action taken on a notification per row under an auto-incremented key; the message id
 * and timestamp are kept as strings.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
    public class NotificationActionLog
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public string NotificationMessageId { get; set; }
        public string LocationIdentifier { get; set; }
        public string User { get; set; }
        public string Action { get; set; }
        public string ActionTimestamp { get; set; }
    }
}
