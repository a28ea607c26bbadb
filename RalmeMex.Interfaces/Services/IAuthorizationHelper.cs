using RalmeMex.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Two token sets are kept, spark tokens and B2C tokens, and each has its own update method.
    /// UserSessionStillValid is synchronous, while the token presence checks are asynchronous.
    /// GetClient adds a JSON accept header by default and an authorization header unless
    /// allowAnonymous is true. The password is read from and written to secure storage, never
    /// passed through settings.
    /// </summary>
    public interface IAuthorizationHelper
    {
        /// <summary>
        /// A method to determine on if an access token is present in the local settings.
        /// </summary>
        /// <returns>Whether an access token is present</returns>
        Task<bool> HasAccessToken();

        /// <summary>
        /// A method to determine on if an spark access token is present in the local settings.
        /// </summary>
        /// <returns> true or false</returns>
        Task<bool> HasSparkAccessToken();

        /// <summary>
        /// Returns a flag indicating whether the the current user's session is still valid.
        /// </summary>
        bool UserSessionStillValid();

        /// <summary>
        /// Updates the spark tokens.
        /// </summary>
        /// <param name="code">Access token response</param>
        /// <param name="CompanyPolicyName">The policy name.</param>
        Task UpdateSparkTokens(string code, string CompanyPolicyName = null);

        /// <summary>
        /// Gets the user password from the secure storage.
        /// </summary>
        /// <returns>User Password</returns>
        Task<string> UserPassword();

        /// <summary>
        /// Sets the user password in the secure storage.
        /// </summary>
        /// <param name="password">User Password</param>
        Task UpdateUserPassword(string password);

        /// <summary>
        /// Method to create and return client object that can be used to make RestCalls.
        /// </summary>
        /// <param name="addJSONAccept">Flag to indicate whether to add application/json accept header.</param>
        /// <param name="allowAnonymous">Whether to add authorization header.</param>
        /// <returns>
        /// HttpClient object with added headers and timeouts.
        /// </returns>
        Task<HttpClient> GetClient(
            bool addJSONAccept = true,
            bool allowAnonymous = false);

        /// <summary>
        /// Return Client With authentication Header.
        /// </summary>
        void InitAuthenticationClient();

        /// <summary>
        /// Updates the B2C tokens.
        /// </summary>
        /// <param name="aAzureADCodeResponse">Response model.</param>
        Task UpdateKPMGB2CTokens(AzureADCodeResponse aAzureADCodeResponse);

        /// <summary>
        /// Converts the UNIX time to date time.
        /// </summary>
        /// <param name="unixtime">UNIX time.</param>
        /// <returns>Returns the date time version of UNIX time.</returns>
        DateTime UnixTimeToDateTime(long unixtime);
    }
}
