/*
 * Maps the clock-status fields from the nested punch object; all four stay strings, so callers
 * parse or compare codes themselves.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models.JalvaviaClockStatusModels
{
    public class Punch
    {
        [JsonProperty("clockStatus")]
        public string ClockStatus { get; set; }
        [JsonProperty("clockStatusDesc")]
        public string ClockStatusDesc { get; set; }
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("lastPunchType")]
        public string LastPunchType { get; set; }
    }
}
