/*
 * Carries user records and update-call results to and from a JSON service, with Newtonsoft mapping
 * each property to the key named in its attribute. B2CUser holds identity, role and a list of
 * location identifiers, and B2CUpdateAPIResponse holds a code, a status and a content string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class B2CUser
    {
        [JsonProperty("userkey")]
        public string Userkey { get; set; }
        [JsonProperty("userid")]
        public string Userid { get; set; }
        [JsonProperty("FirstName")]
        public string FirstName { get; set; }
        [JsonProperty("LastName")]
        public string LastName { get; set; }
        [JsonProperty("Role")]
        public string Role { get; set; }
        [JsonProperty("LocationIdentifier")]
        public List<string> LocationIdentifier { get; set; }
    }

    public class B2CUpdateAPIResponse
    {
        [JsonProperty("CodeId")]
        public long CodeId { get; set; }
        [JsonProperty("statusCode")]
        public long StatusCode { get; set; }
        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
