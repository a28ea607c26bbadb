using Newtonsoft.Json;
using RalmeMex.Common;

namespace RalmeMex.Models
{
    /// <summary>
    /// Token response of the Azure AD sign-in and of its refresh call; on failure the service
    /// answers with a message only.
    /// </summary>
    public class AzureADCodeResponse
    {
        [JsonProperty(OktaCodeResponseJSONPropertyMapper.AccessToken)]
        public string AccessToken { get; set; }

        /// <summary>
        /// Seconds from the refresh service; the sign-in stores the token's expiry time here.
        /// </summary>
        [JsonProperty(OktaCodeResponseJSONPropertyMapper.ExpiresIn)]
        public long ExpiresIn { get; set; }

        [JsonProperty(OktaCodeResponseJSONPropertyMapper.RefershToken)]
        public string RefreshToken { get; set; }

        [JsonProperty(OktaCodeResponseJSONPropertyMapper.IdToken)]
        public string IdToken { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
