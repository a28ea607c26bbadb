/*
 * Defines the JSON shapes exchanged with an Okta identity service: a token response, a username
 * and password request with its response, the embedded user and profile, a session, page
 * permissions and a JWT wrapper. Newtonsoft maps each property to the key in its attribute.
 * AuthNResponse nests OktaEmbeddedUser, which holds an OktaUser, which holds an OktaProfile. A
 * profile is reached through Embedded.User.Profile, and any link in that chain is null when the
 * JSON omits it.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    /// <summary>
    /// Field names follow an OAuth 2.0 token response. ExpiresIn is a long, so a missing expires_in
    /// reads as 0.
    /// </summary>
    public class OktaCodeResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("token_type")]
        public string TokenType { get; set; }
        [JsonProperty("expires_in")]
        public long ExpiresIn { get; set; }
        [JsonProperty("scope")]
        public string Scope { get; set; }
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
        [JsonProperty("id_token")]
        public string IdToken { get; set; }
    }

    public class AuthNRequestBody
    {
        [JsonProperty("username")]
        public string Username { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
    }

    public class AuthNResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("sessionToken")]
        public string SessionToken { get; set; }
        [JsonProperty("_embedded")]
        public OktaEmbeddedUser Embedded { get; set; }
        /// <summary>
        /// ExpiresAt is a nullable DateTimeOffset, so it keeps the offset from the JSON and stays
        /// null when the key is absent. OktaSession.SessionExpiration reads a key of the same name
        /// into a plain DateTime.
        /// </summary>
        [JsonProperty("expiresAt")]
        public System.DateTimeOffset? ExpiresAt { get; set; }
    }

    public class OktaEmbeddedUser
    {
        [JsonProperty("user")]
        public OktaUser User { get; set; }
    }

    public class OktaUser
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("profile")]
        public OktaProfile Profile { get; set; }
    }

    /// <summary>
    /// With DefaultValueHandling.Ignore, a property left at its default (null strings, or 0 for
    /// EcoCountryCode) is left out when serializing, so a profile sends only the fields that were
    /// set. CountryCode and the five bool flags lack this setting and are always written, including
    /// false and null.
    /// </summary>
    public class OktaProfile
    {
        [JsonProperty("firstName", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string FirstName { get; set; }
        [JsonProperty("lastName", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string LastName { get; set; }
        [JsonProperty("login", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Login { get; set; }
        [JsonProperty("locale", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Locale { get; set; }
        [JsonProperty("ECAA_CorporateCustomer", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ECAA_CorporateCustomer { get; set; }
        /// <summary>
        /// Password, Email and EcoCountryCode give no key name, so the member names themselves
        /// become their JSON keys.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Password { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Email { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int EcoCountryCode { get; set; }
        [JsonProperty("countryCode")]
        public string CountryCode { get; set; }
        [JsonProperty("ECAA_ServiceLocation", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ECAA_ServiceLocation { get; set; }
        [JsonProperty("ECAA_Role", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ECAA_Role { get; set; }
        [JsonProperty("storenumber", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string StoreNumber { get; set; }
        /// <summary>
        /// Store is JsonIgnore, so only app code sets it and it is never sent, unlike StoreNumber.
        /// </summary>
        [JsonIgnore]
        public string Store { get; set; }
        /// <summary>
        /// FullName is derived and not serialized. string.Format turns a null part into empty text,
        /// so FirstName "Ana" with a null LastName gives "Ana " with a trailing space.
        /// </summary>
        [JsonIgnore]
        public string FullName { get { return string.Format("{0} {1}", FirstName, LastName); } }

        [JsonProperty("userLogin", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string UserLogin { get; set; }
        [JsonProperty("sessionToken", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SessionToken { get; set; }
        [JsonProperty("sessionId", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SessionId { get; set; }
        [JsonProperty("serviceName", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ServiceName { get; set; }
        [JsonProperty("sessionIds", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string[] SessionIds { get; set; }
        [JsonProperty("useAuthorizationWorkFlow", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string UseAuthorizationWorkFlow { get; set; }
        [JsonProperty("IsPasswordChange")]
        public bool IsPasswordChange { get; set; }
        [JsonProperty("IsRoleChange")]
        public bool IsRoleChange { get; set; }
        [JsonProperty("DisableRoles")]
        public bool DisableRoles { get; set; }
        [JsonProperty("IsRemoveLocation")]
        public bool IsRemoveLocation { get; set; }
        [JsonProperty("IsAddLocation")]
        public bool IsAddLocation { get; set; }
    }

    public class OktaSession
    {
        [JsonProperty("login")]
        public string Login { get; set; }
        [JsonProperty("expiresAt")]
        public System.DateTime SessionExpiration { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// Pairs a page name with an access string and a group name, all kept as raw strings.
    /// </summary>
    public class OKtaPermissions
    {
        [JsonProperty("PageName")]
        public string PageName { get; set; }
        [JsonProperty("Access")]
        public string Access { get; set; }
        [JsonProperty("GroupName")]
        public string GroupName { get; set; }
    }

    public class OktaJWTToken
    {
        [JsonProperty("jwtToken")]
        public string JWTToken { get; set; }
    }
}
