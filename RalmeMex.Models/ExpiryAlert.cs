/*
 * Pairs an integer ordinal with an integer lead time, both carried under their own names.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class ExpiryAlert
    {
        [JsonProperty("ExpiryAlertOrdinal")]
        public int ExpiryAlertOrdinal { get; set; }

        [JsonProperty("ExpiryAlertLeadTime")]
        public int ExpiryAlertLeadTime { get; set; }
    }
}
