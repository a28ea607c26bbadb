using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;
using RalmeMex.Models.JalvaviaClockStatusModels;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Defines the <see cref="ILoginService" />
    /// </summary>
    public interface ILoginService : IBaseDataService
    {
        /// <summary>
        /// The IsAuthenticated
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        Task<bool> IsAuthenticated();

        /// <summary>
        /// The LoginAsync
        /// </summary>
        /// <param name="username">The username<see cref="string"/></param>
        /// <param name="password">The password<see cref="string"/></param>
        /// <returns>The <see cref="Task{UserProfileData}"/></returns>
        Task<UserProfileData> LoginAsync(string username, string password, bool IsValidSessionRelogin = false);

        /// <summary>
        /// Refresh user security token.
        /// </summary>
        Task RefreshSessionTokenAsync();

        /// <summary>
        /// Gets the current user <see cref="UserProfileData"/>
        /// </summary>
        /// <param name="userName">User email</param>
        /// <returns>The <see cref="UserProfileData"/></returns>
        Task<UserProfileData> GetB2CCurrentUser(string userName);

        /// <summary>
        /// Gets list of permissions assigned to user
        /// </summary>
        /// <param name="user"></param>
        /// <returns>List of permissions</returns>
        Task<List<OKtaPermissions>> GetUserPermissions(UserProfileData user);

        /// <summary>
        /// Supports password, auth code or Azure AD code response login; pass only the fields the
        /// chosen flow needs.
        /// </summary>
        Task<UserProfileData> AuthenticateUser(string username = null, string password = null, string code = null, AzureADCodeResponse azureADCodeResponse = null, string aPolicyname = null);

        /// <summary>
        /// Log Out user from external application. Returns success response whether user logout request is accepted.
        /// </summary>
        Task LogOutAsync();

        /// <summary>
        /// Set when the user has logged out.
        /// </summary>
        bool IsLoggedOut { get; set; }

        /// <summary>
        /// Returns whether the language code was applied.
        /// </summary>
        bool AssignSelectedLanguageConfig(string code);

        /// <summary>
        /// Switches the app to the environment described by the stream file.
        /// </summary>
        void RedirectToNewEnv(string aStreamFileName);

        /// <summary>
        /// Records report details for the corporate account and user.
        /// </summary>
        Task InsertReportDetails(string AssignedCorporateIdentifier, string userName, string lanaugeCode);

        /// <summary>
        /// Clears stored settings before the user is logged out.
        /// </summary>
        Task ClearSettingsAndLogoutUser();

        /// <summary>
        /// Fetches the user's clock-in status from the Jalvavia service.
        /// </summary>
        Task<ClockStatusDetails> GetJalvaviaUserClockStatusAsync(string userName);
    }
}
