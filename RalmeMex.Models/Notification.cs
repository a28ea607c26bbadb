/*
 * A message read from JSON, with a local read flag and optional RtmDetail data whose presence
 * marks it as an Rtm notification.
 */
using System;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class Notification : BindableBase
    {
        private bool _isRead;

        [JsonProperty("MessageId")]
        public int MessageId { get; set; }
        [JsonProperty("MessageIdentifier")]
        public string MessageIdentifier { get; set; }
        [JsonProperty("MessageTitle")]
        public string MessageTitle { get; set; }
        [JsonProperty("MessagePriority")]
        public string MessagePriority { get; set; }
        [JsonProperty("MessageDateTime")]
        public DateTime MessageDateTime { get; set; }
        [JsonProperty("MessageDateUtc")]
        public DateTime MessageDateUtc { get; set; }
        [JsonIgnore]
        public string MessageDateTimeString { get { return MessageDateTime.ToString(); } }
        [JsonProperty("MessageText")]
        public string MessageText { get; set; }
        [JsonIgnore]
        public bool IsRead { get { return _isRead; } set { _isRead = value; RaisePropertyChanged("IsRead"); } }
        /// <summary>
        /// The &amp;&amp; chain short-circuits: when RtmDetail is null, IsRtmNotification is false
        /// and RtmDetail is never dereferenced. Otherwise AlarmType must equal 1 and SensorType
        /// must be non-null.
        /// </summary>
        [JsonIgnore]
        public bool IsRtmTypeTemperature { get { return IsRtmNotification && RtmDetail.AlarmType == 1 && RtmDetail.SensorType != null; } }
        [JsonProperty("RtmDetail")]
        public RtmDetails RtmDetail { get; set; }
        /// <summary>
        /// IsRtmNotification and RtmDetailId have no attribute, so Newtonsoft writes them under
        /// their member names. The get-only IsRtmNotification is never read back.
        /// </summary>
        public bool IsRtmNotification { get { return RtmDetail != null; } }
        public int? RtmDetailId { get; set; }
    }
}
