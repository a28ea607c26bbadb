/*
 * Records one action a user took on a notification at a location and time. Every property is
 * JsonIgnore, so Newtonsoft serializes it as an empty object.
 */
using System;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class NotificationActionLog
    {
        [JsonIgnore]
        public int Key { get; set; }
        [JsonIgnore]
        public string NotificationMessageId { get; set; }
        [JsonIgnore]
        public string LocationIdentifier { get; set; }
        [JsonIgnore]
        public string User { get; set; }
        [JsonIgnore]
        public string Action { get; set; }
        [JsonIgnore]
        public DateTime ActionTimestamp { get; set; }
    }
}
