namespace RalmeMex.Models
{
    /// <summary>
    /// Body of the sign-out call that ends the session of the given access token.
    /// </summary>
    public class OktaDeleteSessionRequest
    {
        public OktaDeleteSessionRequest(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; set; }
    }
}
