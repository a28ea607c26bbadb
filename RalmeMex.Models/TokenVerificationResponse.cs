/*
 * Deserializes a token check reply whose JSON uses lower-case and snake_case keys, and renames
 * them to .NET-style properties such as TokenType and UserId.
 */
using Newtonsoft.Json;
namespace RalmeMex.Models {
    public class TokenVerificationResponse {
        /// <summary>
        /// Active defaults to false, so a reply without this key reads as inactive.
        /// </summary>
        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        /// <summary>
        /// Exp and Iat are kept as the raw long numbers sent; nothing here converts them to dates
        /// or compares them with the clock.
        /// </summary>
        [JsonProperty("exp")]
        public long Exp { get; set; }

        [JsonProperty("iat")]
        public long Iat { get; set; }

        [JsonProperty("sub")]
        public string Sub { get; set; }

        [JsonProperty("aud")]
        public string Aud { get; set; }

        [JsonProperty("iss")]
        public string Iss { get; set; }

        [JsonProperty("jti")]
        public string Jti { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("uid")]
        public string UserId { get; set; }
    }
}
