/*
 * Maps a message payload from JSON. Every field, including the date-time and the priority, stays a
 * raw string, so any parsing is left to the caller.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class CustomPayload
    {
        [JsonProperty("MessageId")]
        public string MessageId { get; set; }

        [JsonProperty("MessageIdentifier")]
        public string MessageIdentifier { get; set; }

        [JsonProperty("MessageDateTime")]
        public string MessageDateTime { get; set; }

        [JsonProperty("MessageTitle")]
        public string MessageTitle { get; set; }

        /// <summary>
        /// Message Priority
        /// </summary>
        [JsonProperty("MessagePriority")]
        public string MessagePriority { get; set; }

        [JsonProperty("MessageText")]
        public string MessageText { get; set; }

    }
}
