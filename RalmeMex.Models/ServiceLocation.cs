/*
 * Maps a service location from JSON, renaming several keys to shorter property names, and builds a
 * one-line city, state and postal string for display.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class ServiceLocation : BindableBase {
        [JsonProperty("LocationIdentifier")]
        public string LocationIdentifier { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore on these non-nullable numbers makes Json.NET skip a JSON null
        /// instead of failing to convert it, which leaves the value at 0; Longitude, Latitude and
        /// MilesAway behave the same.
        /// </summary>
        [JsonProperty("CorporateAccountId", NullValueHandling = NullValueHandling.Ignore)]
        public int CorporateId { get; set; }

        [JsonProperty("LocationName")]
        public string Name { get; set; }

        [JsonProperty("LocationNumber")]
        public string LocationNumber { get; set; }

        [JsonProperty("StreetAddress1")]
        public string StreetAddress1 { get; set; }

        [JsonProperty("StreetAddress2")]
        public string StreetAddress2 { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        /// <summary>
        /// The JSON key is spelled StateProviceName, and the attribute must match incoming data
        /// exactly as spelled.
        /// </summary>
        [JsonProperty("StateProviceName")]
        public string State { get; set; }

        [JsonProperty("PostalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("Longitude", NullValueHandling = NullValueHandling.Ignore)]
        public double Longitude { get; set; }

        [JsonProperty("Latitude", NullValueHandling = NullValueHandling.Ignore)]
        public double Latitude { get; set; }

        [JsonProperty("MilesAway", NullValueHandling = NullValueHandling.Ignore)]
        public double MilesAway { get; set; }

        [JsonIgnore]
        public string CityStatePostal {
            get {
                // Formats the line when any part is present, so missing parts leave gaps: City
                // Springfield, an empty State and PostalCode 12345 give "Springfield,  12345". The
                // result is an empty string only when all three parts are empty.
                if (!string.IsNullOrEmpty(City) || !string.IsNullOrEmpty(State) || !string.IsNullOrEmpty(PostalCode)) {
                    return string.Format("{0}, {1} {2}", City, State, PostalCode);
                }
                return string.Empty;
            }
        }
    }
}
