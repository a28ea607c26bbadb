/*
 * Maps snake_case JSON keys from an authorization response onto token properties, and defines a
 * separate holder for a user name.
 */
using Newtonsoft.Json;
using System;

namespace RalmeMex.Models
{
    public class AuthorizeResponse
    {
        [JsonProperty("id_token")]
        public String IdToken { get; set; }
        [JsonProperty("session_id")]
        public String SessionId { get; set; }
        [JsonProperty("refresh_token")]
        public String RefreshToken { get; set; }
        [JsonProperty("access_token")]
        public String AccessToken { get; set; }
        /// <summary>
        /// This key is camelCase rather than snake_case; if it is missing, the long stays 0.
        /// </summary>
        [JsonProperty("accessTokenExpiresIn")]
        public long AccessTokenExpiresIn { get; set; }
    }
    public class AutoCompletionModel
    {
        public string UserName { get; set; }
    }
}
