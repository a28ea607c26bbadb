/*
 * A service location with country, state and city names and identifiers for country and state,
 * each mapped from a JSON key of the same name; there is no city identifier.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class NotificationLocationSelect
    {
        [JsonProperty("ServiceLocationKey")]
        public string ServiceLocationKey { get; set; }
        [JsonProperty("Country")]
        public string Country { get; set; }
        [JsonProperty("CountryIdentifier")]
        public string CountryIdentifier { get; set; }
        [JsonProperty("State")]
        public string State { get; set; }
        [JsonProperty("StateIdentifier")]
        public string StateIdentifier { get; set; }
        [JsonProperty("City")]
        public string City { get; set; }
    }
}
