/*
 * Deserialization wrapper whose only content is the object found under the JSON key "data".
 */
using Newtonsoft.Json;
namespace RalmeMex.Models.JalvaviaClockStatusModels {
    public class ClockStatusDetails {
        [JsonProperty("data")]
        public Data Data { get; set; }
    }
}
