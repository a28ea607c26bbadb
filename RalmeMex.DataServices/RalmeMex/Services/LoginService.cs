/*
 * Signs a user in by one of three paths: a credential post to the authentication URL, a Spark
 * authorization code, or an Azure AD code response handled through the MSAL client. Then it loads
 * the profile and fills in shared settings. AuthenticateUser is the entry point. It picks the path
 * from which arguments are present, then ProcessLogin, ProcessSparkLogin, LoginAsync and
 * GetB2CCurrentUser build a UserProfileData whose AuthenticationStatus drives the result.
 * UpdateUserSettings copies the profile, roles, user name and store or corporate identifiers into
 * the static Core.Settings, then fetches report data into the local database. Nearly all state
 * lives in Core.Settings and AppConfig, so call order matters: the service config and tokens must
 * be in place before the profile is read, and LogOutAsync undoes that state by stopping timers,
 * ending the remote session and clearing settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using static Bratero.CustomerAuditApplication.RestServices.RestBuilder;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using RalmeMex.Common.Localization;
using RalmeMex.Common.Resources;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using RalmeMex.Models.JalvaviaClockStatusModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Polly;
using Prism;
using Prism.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;
using Microsoft.Identity.Client;
using AuthenticationStatusEnum = RalmeMex.Common.AuthenticationStatus;
using Core = RalmeMex.Common.Core;
using DeviceLocationCheck = Bratero.CustomerAuditApplication.SharedModels.API.DeviceLocationCheck;

namespace RalmeMex.Services
{
    /// <summary>
    /// Keeps almost no user state of its own. Profile, role and store data go to Core.Settings and
    /// AppConfig, and the instance holds only the logged-out flag, the in-progress login flag and
    /// its injected services.
    /// </summary>
    public class LoginService : ILoginService, IBaseDataService
    {
        /// <summary>
        /// Status strings compared with the authentication response's Status. LoginAsync's failure
        /// action also writes UserLoginFailed into UserProfileData.Status, and AuthenticateUser
        /// matches it ignoring case.
        /// </summary>
        public const string UserLoginFailed = "FAILED";
        public const string UserLoginPasswordWarn = "PASSWORD_WARN";
        public const string UserLoginSuccess = "SUCCESS";
        /// <summary>
        /// The role checks in GetUserPermissions and SetSparkRole compare against a literal
        /// "NOT_FOUND" rather than this constant, so editing the constant alone changes nothing
        /// there.
        /// </summary>
        public const string UserLoginRoleNotFound = "NOT_FOUND";
        /// <summary>
        /// Static, so it is shared by every instance. InsertReportDetails locks on it while it
        /// writes IsReportAvailable and replaces the report rows, which keeps overlapping report
        /// downloads from interleaving their table rewrites.
        /// </summary>
        private static readonly object objLock = new object();
        private readonly IAuthorizationHelper _authorizationHelper;
        private readonly IPlatformSettings _platformSettings;
        private readonly IEBXDataService _ebxDataService;
        private readonly ISessionManager _sessionManager;
        private readonly ISvcConfigRestService _svcConfigRestService;
        /// <summary>
        /// Computed once in the constructor from the platform settings. Most branches below choose
        /// between the Spark flow and the credential or B2C flow by this flag.
        /// </summary>
        private readonly bool _isSpark;
        /// <summary>
        /// Readonly and not assigned in the constructor, so it keeps its default false.
        /// ProcessLogin passes it to LoginAsync, which therefore stores the password on that path.
        /// </summary>
        private readonly bool _isValidSessionRelogin;
        private IStoreSelectionService _storeSelectionService;
        /// <summary>
        /// Taken from the Prism helper singleton when the instance is built. Used to resolve
        /// timers, device platform, notification and configuration services at call time rather
        /// than through the constructor.
        /// </summary>
        private readonly IContainerProvider _container = PrismHelper.Instance.Container;

        private readonly ILoggingService _loggingService;

        /// <summary>
        /// Set true at the end of LogOutAsync and set back to false only when AuthenticateUser
        /// finishes a successful login whose profile carries a session token.
        /// </summary>
        public bool IsLoggedOut { get; set; } = false;

        public LoginService(
            IAuthorizationHelper authorizationHelper,
            IPlatformSettings platformSettings,
            IEBXDataService ebxDataService,
            ISessionManager sessionManager,
            ISvcConfigRestService svcConfigRestService,
            IStoreSelectionService storeSelectionService,
            ILoggingService loggingService)
        {
            _authorizationHelper = authorizationHelper;
            _platformSettings = platformSettings;
            _ebxDataService = ebxDataService;
            _sessionManager = sessionManager;
            _svcConfigRestService = svcConfigRestService;
            _isSpark = (_platformSettings.MobileApplication == MobileApplicationEnum.Spark);
            _storeSelectionService = storeSelectionService;
            _loggingService = loggingService;
        }

        public event LoginErrorEventHandler LoginError;

        /// <summary>
        /// Re-entry guard for AuthenticateUser. A second call that arrives while one is running
        /// gets InProgress back instead of starting another login. The finally block there clears
        /// it on every exit.
        /// </summary>
        private bool IsLoginProcessing { get; set; }

        /// <summary>
        /// Returns a completed false in every case without looking at tokens or settings.
        /// </summary>
        public Task<bool> IsAuthenticated()
        {
            return Task.FromResult<bool>(false);
        }

        /// <summary>
        /// Issues a GET to the configured validation URL and treats only HTTP 200 as success. The
        /// accessToken argument does not appear in the request built here.
        /// </summary>
        public async Task<string> ValidateAccessTokenGetCurrentUser(string accessToken)
        {
            RestResult<TokenVerificationResponse, TokenVerificationResponse> results = await Rest
                .Get<TokenVerificationResponse>(new Uri(AppConfig.ServiceConfig.AZUADValidateAccessToken))
                .WithTrackingIndicator("R1104")
                .WithSuccessCriteria(res => res.StatusCode == HttpStatusCode.OK)
                .ExecuteAsync();
            // Returns an empty string when there is no result or no result object.
            // ProcessSparkLogin passes that empty name on to GetB2CCurrentUser and the
            // device-location check.
            return results != null ? results.ResultObject != null ? results.ResultObject.Username : string.Empty : string.Empty;
        }

        /// <summary>
        /// The profile URL comes from config, and userName is not part of the request. On success
        /// the server profile replaces the local object, is marked Success and goes through
        /// UpdateUserSettings. On failure only the status on the pre-built object is set.
        /// </summary>
        public async Task<UserProfileData> GetB2CCurrentUser(string userName)
        {
            // Created up front so the success and failure lambdas have an object to set status on.
            // If neither runs, this object is returned with its default status.
            UserProfileData user = new UserProfileData();
            try
            {
                // Needs AppConfig.Translate to be set. LogOutAsync sets it to null, so it must be
                // restored before the next profile load.
                Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITUSERINFO")); ;
                await Rest.Get<UserProfileData, List<KeyValuePair<string, string>>>(AppConfig.ServiceConfig.B2cUserProfileUrl)
                    .WithTrackingIndicator("R1116")
                    .WithSuccessAction(async res =>
                    {
                        if (res != null && res.ResultObject != null)
                        {
                            // Reassigns the captured variable, so the method returns the server's
                            // profile object, not the one created above.
                            user = res.ResultObject;
                            user.AuthenticationStatus = AuthenticationStatusEnum.Success;
                            // UpdateUserSettings returns the same object after writing its fields
                            // into Core.Settings, so the reassignment keeps the reference
                            // unchanged.
                            user = await UpdateUserSettings(user);
                        }
                        else
                        {
                            user.AuthenticationStatus = AuthenticationStatusEnum.Failed;
                        }
                    })
                    .WithFailureAction(res =>
                        {
                            // Maps the failure status: 401 or 403 gives Failed, 504 or 408 gives
                            // TimeOut, and any other failure gives Error.
                            if (res.StatusCode == HttpStatusCode.Unauthorized || res.StatusCode == HttpStatusCode.Forbidden)
                            {
                                user.AuthenticationStatus = AuthenticationStatusEnum.Failed;
                            }
                            else if (res.StatusCode == HttpStatusCode.GatewayTimeout || res.StatusCode == HttpStatusCode.RequestTimeout)
                            {
                                user.AuthenticationStatus = AuthenticationStatusEnum.TimeOut;
                            }
                            else
                            {
                                user.AuthenticationStatus = AuthenticationStatusEnum.Error;
                            }
                        }
                    )
                    .CurrentUser_ExecuteAsync();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. The caller gets the user with whatever
                // status was set before the throw, which is the default if nothing ran.
                ex.CrashTrace(this.GetType().FullName, "Log");
                ex.Log(this.GetType().FullName, "GetB2CCurrentUser", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.DataServices\\LoginService.cs");
            }
            return user;
        }
        /// <summary>
        /// The user name is appended to the configured URL as-is, with no separator or encoding
        /// added here. Success and failure both log the status code, response and sent content
        /// under the same event name.
        /// </summary>
        public async Task<ClockStatusDetails> GetJalvaviaUserClockStatusAsync(string userName)
        {
            ClockStatusDetails associateUserClockStatusInfo = new ClockStatusDetails();

            try
            {
                // On failure or an exception the method returns the empty ClockStatusDetails
                // created above, not null.
                await Rest.Get<ClockStatusDetails>(AppConfig.ServiceConfig.GetJalvaviaClockStatusUrl + userName)
                   .WithTrackingIndicator("R1110")
                   .WithSuccessAction(res =>
                   {
                       // On success this can become null when the response has no result object,
                       // replacing the pre-built instance.
                       associateUserClockStatusInfo = res?.ResultObject;
                       // Overwrites the stored clock status only with a non-empty value. For
                       // example, a response whose Punch.ClockStatus is "" or missing leaves the
                       // previous Core.Settings value in place.
                       Core.Settings.JalvaviaClockStatus = !string.IsNullOrEmpty(res?.ResultObject?.Data?.GetAssociateById?.Punch?.ClockStatus) ? res?.ResultObject?.Data?.GetAssociateById?.Punch?.ClockStatus : Core.Settings.JalvaviaClockStatus;
                       _loggingService.SendEvent("ClockStatus complete API  response", $"API response StatusCode:{res?.StatusCode} RespContent:{res?.ResultContent} & SendContent&Url={res.SendContent}", Core.Settings.AppVersion, Core.Settings.UserRole, Core.Settings.AssignedStoreName);
                   })
                   .WithFailureAction(res =>
                   {
                       _loggingService.SendEvent("ClockStatus complete API  response", $"API response StatusCode:{res?.StatusCode} RespContent:{res?.ResultContent} & SendContent&Url={res.SendContent}", Core.Settings.AppVersion, Core.Settings.UserRole, Core.Settings.AssignedStoreName);
                   })
                   .ExecuteAsync();
            }
            catch (Exception ex)
            {
                ex.CrashTrace(this.GetType().FullName, "GetJalvaviaUserClockStatusAsync");
                ex.Log(this.GetType().FullName, "GetJalvaviaUserClockStatusAsync", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.DataServices\\LoginService.cs");
            }

            return associateUserClockStatusInfo;
        }
        /// <summary>
        /// Runs on a thread-pool task and copies the profile into Core.Settings: name, login,
        /// session token and expiry, role flags, user name, the logged-in user list and store or
        /// corporate identifiers. It then fetches reports. Exceptions are logged and the same user
        /// object is still returned.
        /// </summary>
        private async Task<UserProfileData> UpdateUserSettings(UserProfileData user)
        {
            PerfLogger.StartLog("LoginService.UpdateUserSettings", "Start UpdateUserSettings");
            return await Task.Run(async () =>
            {
                try
                {
                    Core.Settings.FullName = $"{user?.FirstName} {user?.LastName}";
                    Core.Settings.UserLogin = user?.Login;
                    Core.Settings.UserSessionToken = user?.SessionToken;
                    // With no expiry in the profile, the stored expiry becomes DateTime.MaxValue.
                    Core.Settings.UserSessionExpiresAtUtc = user?.SessionExpiresAt?.DateTime ?? DateTime.MaxValue;
                    // RoleGroups is a comma-separated list. Each role setting takes the entry
                    // equal to its configured role name compared in lower case, or null if there
                    // is none. For example, "Audit,PnP" with PnPRole "pnp" gives PnPRole "PnP".
                    // Entries are not trimmed, so " PnP" would not match.
                    List<string> roles = user?.RoleGroups?.Split(',').ToList();

                    Core.Settings.RoleGroup = roles?.Where(x => x.ToLower() == AppConfig.ServiceConfig.CorrectiveActionRole.ToLower()).FirstOrDefault();
                    Core.Settings.PnPRole = roles?.Where(x => x.ToLower() == AppConfig.ServiceConfig.PnPRole.ToLower()).FirstOrDefault();
                    Core.Settings.PellaTorRole = roles?.Where(x => x.ToLower() == AppConfig.ServiceConfig.PellaTorRole.ToLower()).FirstOrDefault();
                    Core.Settings.FoodServiceIntelRole = roles?.Where(x => x.ToLower() == AppConfig.ServiceConfig.FoodServiceIntelRole.ToLower()).FirstOrDefault();

                    if (user.Login.ToLower().Contains("@global.corp.example") && user.Login != null)
                    {
                        if (user.Login.Contains("@global.corp.example"))
                        {
                            Core.Settings.UserName = user.Login.Replace("@global.corp.example", string.Empty);
                        }
                        else if (user.Login.Contains("@global.corp.example".ToUpper()))
                        {
                            Core.Settings.UserName = user.Login.Replace("@global.corp.example".ToUpper(), string.Empty);
                        }
                    }
                    else if (user.Login.ToLower().Contains("@global.mail.example"))
                    {
                        if (user.Login.Contains("@global.mail.example"))
                        {
                            Core.Settings.UserName = user.Login.Replace("@global.mail.example", string.Empty);
                        }
                        else if (user.Login.Contains("@global.mail.example".ToUpper()))
                        {
                            Core.Settings.UserName = user.Login.Replace("@global.mail.example".ToUpper(), string.Empty);
                        }
                    }
                    else
                    {
                        // Logins with neither domain suffix are stored whole as the user name.
                        Core.Settings.UserName = user?.Login;
                    }

                    // Appends the current user name to the comma list and then removes duplicates.
                    // For example, "a,b" plus "a" becomes "a,b,a" and is stored as "a,b".
                    // LoggedInUsers must be non-null for the Length check.
                    Core.Settings.LoggedInUsers = (Core.Settings.LoggedInUsers.Length > 0) ? Core.Settings.LoggedInUsers + "," + Core.Settings.UserName : Core.Settings.UserName;
                    List<string> distinctValue = Core.Settings.LoggedInUsers.Split(',').Distinct().ToList();
                    Core.Settings.LoggedInUsers = string.Join(",", distinctValue);

                    // Spark: if the user has stores and none matches the currently assigned store,
                    // the last-check timestamps are cleared so metadata, submission and Bluetooth
                    // fetches run again for the new store.
                    if (_isSpark)
                    {
                        if (user.Stores != null && user.Stores.Count() > 0 && user.Stores.Where(X => X.LocationIdentifier == Core.Settings.AssignedStoreIdentifier).FirstOrDefault() == null)
                        {
                            Core.Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                            Core.Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
                            Core.Settings.LastFetchBluetoothCheck = null;
                        }
                        // Corporate identifiers are overwritten only when the profile carries a
                        // non-empty corporate account identifier.
                        if (user != null && !string.IsNullOrEmpty(user.CorporateAccountIdentifier))
                        {
                            Core.Settings.AssignedCorporateIdentifier = user.CorporateAccountIdentifier;
                            Core.Settings.AssignedCorporateAccountId = user.CorporateAccountId;
                        }
                    }
                    else
                    {
                        if (user != null && !string.IsNullOrEmpty(user.CorporateAccountIdentifier))
                        {
                            Core.Settings.AssignedCorporateIdentifier = user.CorporateAccountIdentifier;
                            Core.Settings.AssignedCorporateAccountId = user.CorporateAccountId;
                        }
                        // A different user than the app's previous user clears the JIT store-based
                        // flag. The flag is then read below when the user has several stores.
                        if (!string.IsNullOrEmpty(AppConfig.AppPreviousUserName) && AppConfig.AppPreviousUserName != Core.Settings.UserName)
                        {
                            Core.Settings.JITStoreBasedDevice = false; ;
                        }
                        // Store handling applies only to JIT B2C logins or when an MSAL client is
                        // present.
                        if (AppConfig.IsJITB2C || AppConfig.AuthenticationClient != null)
                        {
                            if (user.Stores != null && user.Stores.Count() >= 1)
                            {
                                // Same timestamp reset as the Spark branch, but the submit-check
                                // timestamp is left alone on this path.
                                if (user.Stores.Where(X => X.LocationIdentifier == Core.Settings.AssignedStoreIdentifier).FirstOrDefault() == null)
                                {
                                    Core.Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                                    Core.Settings.LastFetchBluetoothCheck = null;
                                }
                                // Reached with exactly one store. That store's corporate and
                                // location identifiers become the assigned ones, and each is kept
                                // unchanged when the store's field is empty.
                                if (user.Stores[0] != null && user.Stores.Count() <= 1)
                                {
                                    Core.Settings.AssignedCorporateIdentifier = string.IsNullOrEmpty(user.Stores[0].CorporateAccountIdentifier) ? Core.Settings.AssignedCorporateIdentifier : user.Stores[0].CorporateAccountIdentifier;
                                    Core.Settings.AssignedStoreIdentifier = string.IsNullOrEmpty(user.Stores[0].LocationIdentifier) ? Core.Settings.AssignedStoreIdentifier : user.Stores[0].LocationIdentifier;
                                }
                                else if (user.Stores.Count() > 1)
                                {
                                    // With more than one store, StoreBasedDevice is cleared unless
                                    // the device was already marked JIT store-based.
                                    if (!Core.Settings.JITStoreBasedDevice)
                                    {
                                        Core.Settings.StoreBasedDevice = false;
                                    }
                                }
                            }

                        }
                    }
                    // Uses the identifiers just assigned above. InsertReportDetails returns early
                    // and marks reports unavailable when no store is assigned.
                    await InsertReportDetails(Core.Settings.AssignedCorporateIdentifier, Core.Settings.UserName, AppConfig.SelectedLanguageCode);
                }
                catch (Exception ex)
                {
                    ex.CrashTrace(this.GetType().FullName, "Log");
                    ex.Log(this.GetType().FullName, "UpdateUserSettings", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.DataServices\\LoginService.cs");
                }
                // Runs after the catch, so the performance log closes whether or not an exception
                // occurred.
                PerfLogger.EndLog("LoginService.UpdateUserSettings", "End UpdateUserSettings");
                return user;
            });
        }

        /// <summary>
        /// Posts the serialized credentials without an authorization header and with content
        /// logging excluded. Success needs an AuthResponse with a session token and a SUCCESS or
        /// PASSWORD_WARN status, plus a manager or associate permission. Only then are bearer
        /// tokens stored, the password saved and UpdateUserSettings run.
        /// </summary>
        public async Task<UserProfileData> LoginAsync(string username, string password, bool IsValidSessionRelogin = false)
        {
            string logTimeStamp = $"{DateTime.UtcNow}";
            string fullUrl = AppConfig.ServiceConfig.AuthenticationUrl;
            string post = CreateAuthNRequestBody(username, password);
            var authenticatedUser = new UserProfileData();

            // The request body is the prebuilt JSON string sent as UTF-8 application/json content,
            // supplied through the user-defined content delegate.
            var result = await Rest.Post<UserLoginResponse, string>(fullUrl, post)
                .WithTrackingIndicator("R1051")
                .WithAuthorizationRequired(false)
                .WithExcludeContentLogging(true)
                .WithConnectivityPrecheck(true)
                .WithSendContentType(SendContentType.UserDefined, (res) =>
                {
                    return new StringContent(post, Encoding.UTF8, "application/json");
                })
                .WithFailureAction(res =>
                {
                    // Marks Status as FAILED on every failure. Here only 401 maps to Failed,
                    // whereas GetB2CCurrentUser also maps 403. 504 or 408 gives TimeOut, and
                    // everything else gives Error.
                    authenticatedUser.Status = UserLoginFailed;

                    if (res.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        authenticatedUser.AuthenticationStatus = AuthenticationStatusEnum.Failed;
                    }
                    else if (res.StatusCode == HttpStatusCode.GatewayTimeout ||
                             res.StatusCode == HttpStatusCode.RequestTimeout)
                    {
                        authenticatedUser.AuthenticationStatus = AuthenticationStatusEnum.TimeOut;
                    }
                    else
                    {
                        authenticatedUser.AuthenticationStatus = AuthenticationStatusEnum.Error;
                    }
                })
                .ExecuteAsync();

            if (result.RestCallSucceeded)
            {
                UserLoginResponse loginResult = result.ResultObject;
                // A successful HTTP call with no AuthResponse is reported as FAILED and Failed.
                if (loginResult.AuthResponse == null)
                {
                    authenticatedUser.Status = UserLoginFailed;
                    authenticatedUser.AuthenticationStatus = AuthenticationStatusEnum.Failed;
                    return authenticatedUser;
                }

                // A missing session token or any status other than the two accepted ones falls
                // through to the final return, which gives the bare user with default status and
                // no Status.
                if (loginResult.AuthResponse?.SessionToken != null)
                {
                    if (loginResult.AuthResponse?.Status == UserLoginSuccess ||
                        loginResult.AuthResponse?.Status == UserLoginPasswordWarn)
                    {
                        authenticatedUser.FirstName = loginResult.AuthResponse.Embedded.User.Profile.FirstName;
                        authenticatedUser.LastName = loginResult.AuthResponse.Embedded.User.Profile.LastName;
                        authenticatedUser.Login = loginResult.AuthResponse.Embedded.User.Profile.Login;
                        authenticatedUser.Locale = loginResult.AuthResponse.Embedded.User.Profile.Locale;

                        authenticatedUser.SessionToken = loginResult.AuthResponse.SessionToken;
                        authenticatedUser.SessionExpiresAt = loginResult.AuthResponse.ExpiresAt;

                        authenticatedUser.AuthenticationStatus = AuthenticationStatusEnum.Success;

                        // Permissions are stored before the role is chosen. The manager permission
                        // wins over the associate permission, and a user with neither gets an
                        // empty role and is returned as Failed. Core.Settings.UserRole is left
                        // empty in that case.
                        Core.Settings.UserPermissions = loginResult.UserPermissions;

                        if (loginResult.UserPermissions.Any(x => x.PermissionName == DescriptionAssociation.GetDescription(UserRoles.BRATERO_MG365_RETAILMANAGER)))
                            Core.Settings.UserRole = DescriptionAssociation.GetDescription(ChecklistRole.Manager);
                        else if (loginResult.UserPermissions.Any(x => x.PermissionName == DescriptionAssociation.GetDescription(UserRoles.BRATERO_MG365_RETAILASSOCIATE)))
                            Core.Settings.UserRole = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
                        else
                            Core.Settings.UserRole = string.Empty;

                        if (string.IsNullOrEmpty(Core.Settings.UserRole))
                        {
                            authenticatedUser.AuthenticationStatus = AuthenticationStatusEnum.Failed;
                            return authenticatedUser;
                        }

                        // The role is mirrored into AppConfig before the Okta tokens are handed to
                        // the session manager, so later authorized calls can use them.
                        AppConfig.LoggedInRole = Core.Settings.UserRole;
                        await _sessionManager.InitializeBearerTokens(loginResult.OktaTokens);

                        // RefreshSessionTokenAsync passes true, so replaying the stored
                        // credentials does not write the password back again.
                        if (!IsValidSessionRelogin)
                        {
                            await _authorizationHelper.UpdateUserPassword(password);
                        }
                        // The success branch continues into UpdateUserSettings, which fills
                        // Core.Settings and fetches reports before returning the same user.
                        return result.RestCallSucceeded ? await UpdateUserSettings(authenticatedUser) : null;
                    }
                }
            }

            return authenticatedUser;
        }

        /// <summary>
        /// Only outside Spark: repeats the credential login with the stored login and password. A
        /// failed login leaves the stored session token null, because the returned user has no
        /// SessionToken.
        /// </summary>
        public async Task RefreshSessionTokenAsync()
        {
            if (!_isSpark)
            {
                string username = Core.Settings.UserLogin;
                string password = await _authorizationHelper.UserPassword();
                var authenticatedUser = await LoginAsync(username, password, true);
                Core.Settings.UserSessionToken = authenticatedUser?.SessionToken;
            }
        }

        /// <summary>
        /// By default the URL carries the login and isMobile, and interpolating the bool false
        /// writes "False". On Spark the URL is cleared. A NOT_FOUND role is resolved first, and the
        /// URL is rebuilt with the first store's number and the role only when the user has stores,
        /// so with no stores an empty URL is requested.
        /// </summary>
        public async Task<List<OKtaPermissions>> GetUserPermissions(UserProfileData user)
        {
            List<OKtaPermissions> userPermissions = new List<OKtaPermissions>();
            StringBuilder url = new StringBuilder($"{ AppConfig.ServiceConfig.OktaUserPermissionUrl}?userEmail={user.Login}&isMobile={false}");
            if (_isSpark)
            {
                url.Clear();
                // Resolving the federated role can also overwrite Core.Settings.UserRole.
                if (user.Role != null && user.Role == "NOT_FOUND")
                {
                    CheckIfBrateroFederatedUser(user);
                }
                if (user.Stores != null && user.Stores.Count() > 0)
                {
                    url = new StringBuilder($"{AppConfig.ServiceConfig.OktaUserPermissionUrl}?userEmail={user.Login}&isMobile={false}&storeNumber={user.Stores[0].LocationNumber}&userRole={user.Role}");
                }
            }

            await Rest.Get<List<OKtaPermissions>, List<KeyValuePair<string, string>>>(url.ToString())
                .WithTrackingIndicator("R1071")
                .WithConnectivityPrecheck()
                .WithSuccessAction(res =>
                {
                    // The list stays empty when the call fails or returns no object.
                    if (res.ResultObject != null)
                    {
                        userPermissions = res.ResultObject;
                    }
                })
                .ExecuteAsync();
            url.Clear();
            return userPermissions;
        }

        /// <summary>
        /// Stops timers first, then ends the remote session. Outside Spark and JIT, it either
        /// deletes the Okta session or removes every MSAL account. On Spark or JIT, it clears check
        /// timestamps and cookies and calls the logout URL. Local session, password, timers and
        /// user settings are cleared last.
        /// </summary>
        public async Task LogOutAsync()
        {
            string url = string.Empty;

            StopTimersForLogout();

            if (!_isSpark && !AppConfig.IsJITB2C)
            {
                // Device configuration is refreshed from the server before the remote session is
                // ended.
                await _container.Resolve<IDeviceConfigurationsService>().GetAllDeviceConfigurationFromServerAsync(Core.Settings.DeviceId);

                if (AppConfig.AuthenticationClient == null)
                {
                    url = AppConfig.ServiceConfig.OktaDeleteSessionUrl;
                    // Okta path, used when no MSAL client exists: the current token goes into the
                    // delete-session request.
                    var request = new OktaDeleteSessionRequest(await _sessionManager.GetToken());
                    await Rest.Post<OktaSession, object>(url, request)
                        .WithTrackingIndicator("R1049")
                        .WithConnectivityPrecheck()
                        .ExecuteAsync();
                }
                else
                {
                    IEnumerable<IAccount> accounts = await AppConfig.AuthenticationClient.GetAccountsAsync();
                    // Removes the first account and re-reads the list until it is empty. The
                    // client is then set to null, so later AuthenticationClient != null checks
                    // treat the app as no longer using it.
                    while (accounts.Any())
                    {
                        await AppConfig.AuthenticationClient.RemoveAsync(accounts.First());
                        accounts = await AppConfig.AuthenticationClient.GetAccountsAsync();
                    }
                    AppConfig.AuthenticationClient = null;
                }
            }

            else
            {
                Core.Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                Core.Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
                Core.Settings.LastFetchBluetoothCheck = null;

                await PrismApplicationBase.Current.Container.Resolve<IWebViewCookies>().RemoveCookiesAsync();

                if (AppConfig.IsJITB2C)
                {
                    // The saved policy name replaces the placeholder token in the JIT logout URL.
                    var _policyName = SecureStorage.GetAsync("PolicyName").Result;
                    url = new StringBuilder(AppConfig.ServiceConfig.JitLogoutUrl.Replace("replacePloicy", _policyName)).ToString();
                }
                else
                {
                    // The Spark logout URL gets the B2C authorization URL substituted as its
                    // redirect value.
                    url = new StringBuilder(
                       AppConfig.ServiceConfig.SparkLogoutUrl.Replace(
                           "replaceRedirectUri",
                           AppConfig.ServiceConfig.SparkB2CAuthorizationUrl))
                       .ToString();
                }
                // Both logout URLs are sent as a GET whose response is not inspected here.
                await Rest.Get<HttpResponseMessage>(url).WithTrackingIndicator("R1049").WithConnectivityPrecheck().ExecuteAsync();
            }
            _container.Resolve<ILoggingService>().SendEvent("ClearSession-Called-LogOutAsync", $"ClearSession-Called", Core.Settings.AppVersion, Core.Settings.UserRole, Core.Settings.AssignedStoreName);
            _sessionManager.ClearSession();
            await _authorizationHelper.UpdateUserPassword(null);
            TimerManager.Instance.UnRegisterTimerActivities();
            Core.Settings.UserLogin = string.Empty;
            Core.Settings.UserSessionToken = string.Empty;
            Core.Settings.UserSessionId = string.Empty;
            Core.Settings.FullName = string.Empty;
            // Clearing Translate means it must be set again before GetB2CCurrentUser or
            // AuthenticateUser send their translated wait events.
            AppConfig.Translate = null;
            Core.Settings.RoleGroup = string.Empty;
            IsLoggedOut = true;
            // Network mode and state are reset from current connectivity: Internet gives
            // WhenAvailable and Online, and anything else gives HardOffline for both.
            AppConfig.ManualNetworkModes = Connectivity.NetworkAccess == NetworkAccess.Internet ? NetworkModes.WhenAvailable : NetworkModes.HardOffline;
            AppConfig.AppConnectivityState = Connectivity.NetworkAccess == NetworkAccess.Internet ? NetworkStates.Online : NetworkStates.HardOffline;
        }

        /// <summary>
        /// Unregisters the auto-logout and checklist-status timers, then stops every timer
        /// activity. LogOutAsync later unregisters the remaining activities.
        /// </summary>
        private void StopTimersForLogout()
        {// Deregister all timers
            var timerAutoLogout = _container ?.Resolve<ITimerAutoLogout>();
            TimerManager.Instance.UnRegisterTimerActivity(timerAutoLogout);

            var timerAutoStatusCheck = _container ?.Resolve<ITimerActivityChecklistStatusCheck>();
            TimerManager.Instance.UnRegisterTimerActivity(timerAutoStatusCheck);

            TimerManager.Instance.StopTimerActivities();
        }

        /// <summary>
        /// Serializes the user name and password into the authentication body with Newtonsoft.Json,
        /// timed by the performance logger.
        /// </summary>
        private string CreateAuthNRequestBody(string username, string password)
        {
            PerfLogger.StartLog("LoginService.CreateAuthNRequestBody", "Start CreateAuthNRequestBody");
            string body = JsonConvert.SerializeObject(new AuthNRequestBody { Username = username, Password = password });
            PerfLogger.EndLog("LoginService.CreateAuthNRequestBody", "End CreateAuthNRequestBody");
            return body;
        }

        /// <summary>
        /// Entry point for every login path. A code selects Spark, a user name with a password
        /// selects the credential login, and an Azure AD response with an MSAL client selects B2C
        /// after its tokens are stored. Anything else returns Error. A successful result may then
        /// run app initialization.
        /// </summary>
        public async Task<UserProfileData> AuthenticateUser(string username = null, string password = null, string code = null, AzureADCodeResponse azureADCodeResponse = null, string CompanyPolicyName = null)
        {
            PerfLogger.StartLog("PostCredentialLogin", "Start Post-Credential Login Initialization");
            UserProfileData user = new UserProfileData();
            // Records when post-credential work starts, for KPI timing.
            KPIHelper.PostCredentialLoginStartTime = DateTime.Now;

            try
            {
                // A login already in progress returns InProgress at once. The finally block still
                // clears the flag on this early return.
                if (IsLoginProcessing)
                {
                    user.AuthenticationStatus = AuthenticationStatusEnum.InProgress;
                    return user;
                }
                IsLoginProcessing = true;
                if (!string.IsNullOrEmpty(code))
                {
                    Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITAUTHE"));
                    // Spark tokens are stored from the code and policy name before
                    // ProcessSparkLogin checks that both tokens exist.
                    await _authorizationHelper.UpdateSparkTokens(code, CompanyPolicyName);
                    user = await ProcessSparkLogin();
                }
                else if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    user = await ProcessLogin(username, password, azureADCodeResponse);
                }
                else if (azureADCodeResponse != null && AppConfig.AuthenticationClient != null)
                {
                    await _authorizationHelper.UpdateKPMGB2CTokens(azureADCodeResponse);
                    user = await ProcessLogin(null, null, azureADCodeResponse);
                }
                else
                {
                    IsLoginProcessing = false;
                    user.AuthenticationStatus = AuthenticationStatusEnum.Error;
                    return user;
                }

                // A password-reset result is returned as-is, without initialization.
                if (user != null && user.AuthenticationStatus == AuthenticationStatusEnum.PasswordReset)
                {
                    user.AuthenticationStatus = Common.AuthenticationStatus.PasswordReset;
                    return user;
                }

                // Any user whose Status is FAILED, compared ignoring case, is reported as Error
                // whatever AuthenticationStatus it carried before.
                if (user == null || user != null && user.Status != null &&
                    user.Status.Equals(UserLoginFailed, StringComparison.CurrentCultureIgnoreCase))
                {
                    IsLoginProcessing = false;
                    user.AuthenticationStatus = AuthenticationStatusEnum.Error;
                    return user;
                }
                else if (user.AuthenticationStatus == AuthenticationStatusEnum.Success)
                {
                    // Initialization runs for a successful login when no store is assigned, when
                    // the login came through a Spark code, or when the role is Associate or
                    // Manager.
                    if (string.IsNullOrEmpty(Core.Settings.AssignedStoreIdentifier) ||
                        !string.IsNullOrEmpty(code) ||
                        Core.Settings.UserRole == DescriptionAssociation.GetDescription(ChecklistRole.Associate) ||
                        Core.Settings.UserRole == DescriptionAssociation.GetDescription(ChecklistRole.Manager))
                    {
                        // ConfigureAwait(false) lets the rest of this method continue off the
                        // caller's synchronization context.
                        await RunInitializationProcesses().ConfigureAwait(false);

                        // Only a profile with a session token sets the permission from its role
                        // and clears IsLoggedOut.
                        if (user.SessionToken != null)
                        {
                            Core.Settings.UserPermission = user.Role;
                            IsLoggedOut = false;
                        }
                    }
                }
                else
                {
                    // Failed, TimeOut, Error and other statuses are returned without
                    // initialization.
                    IsLoginProcessing = false;
                    return user;
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and reported as Error. The finally block then clears the
                // in-progress flag.
                exception.Log(GetType().FullName, "AuthenticateUser", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.DataServices\\LoginService.cs");
                user.AuthenticationStatus = AuthenticationStatusEnum.Error;
            }
            finally
            {
                IsLoginProcessing = false;
            }
            return user;
        }

        /// <summary>
        /// Credential mode: log in, require an access token, and for logins containing "@" reload
        /// the B2C profile and normalise the role, then run the device-location check. B2C mode:
        /// require an access token, refresh config, load the profile and set culture, push
        /// registration, role and language, with a device check only when an MSAL client exists.
        /// </summary>
        private async Task<UserProfileData> ProcessLogin(string username, string password, AzureADCodeResponse AzureADCodeResponse)
        {
            UserProfileData user = new UserProfileData();
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
            {
                // This one fixed demo login against the PROD config switches the service config to
                // the embedded int config before logging in, so the post goes to the int
                // authentication URL.
                if (username == "demo.user@company.example" && AppConfig.ServiceConfig.Environment == "PROD")
                {
                    RedirectToInt();
                }

                user = await LoginAsync(username, password, _isValidSessionRelogin);

                // Only Error is turned into a fresh Error result here. Failed and TimeOut from
                // LoginAsync continue to the access-token check.
                if (user == null || (user != null && user.AuthenticationStatus == AuthenticationStatusEnum.Error))
                {
                    return new UserProfileData { AuthenticationStatus = AuthenticationStatusEnum.Error };
                }

                // Without an access token after the login, a new Failed profile is returned, and
                // the LoginAsync result is discarded.
                if (!await _authorizationHelper.HasAccessToken())
                {
                    return new UserProfileData { AuthenticationStatus = AuthenticationStatusEnum.Failed };
                }

                // Runs when no store is assigned or the app isn't Spark, and only for logins
                // containing "@". The B2C profile replaces the LoginAsync result.
                if ((string.IsNullOrEmpty(Core.Settings.AssignedStoreIdentifier) || !_isSpark) && username.Contains("@"))
                {
                    //If corporate users login, fetch the stores that they have access to:
                    user = await GetB2CCurrentUser(user.Login);

                    if (user != null && !string.IsNullOrEmpty(user.CorporateAccountIdentifier))
                    {
                        Core.Settings.AssignedCorporateIdentifier = user.CorporateAccountIdentifier;
                        Core.Settings.AssignedCorporateAccountId = user.CorporateAccountId;
                    }

                    // Role is normalised to two values: "manager", ignoring case, becomes Manager,
                    // and every other value, including null, becomes Associate.
                    if (user != null && user.Role != null && user.Role.Equals("manager", StringComparison.OrdinalIgnoreCase))
                    {
                        Core.Settings.UserRole = user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Manager);
                        Core.Settings.UserPermission = DescriptionAssociation.GetDescription(ChecklistRole.Manager);
                    }
                    else
                    {
                        Core.Settings.UserRole = user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
                        Core.Settings.UserPermission = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
                    }
                }
            }
            else if (AzureADCodeResponse != null)
            {
                // Azure AD path: an access token must already be stored by UpdateKPMGB2CTokens,
                // otherwise the result is Failed.
                if (!await _authorizationHelper.HasAccessToken())
                {
                    return new UserProfileData { AuthenticationStatus = AuthenticationStatusEnum.Failed };
                }
                // The service config is refreshed before the profile request, so the profile URL
                // comes from the latest config.
                await CheckForLatestConfigDataAndUpdate();
                // The stored login is passed, but the profile URL itself identifies the user.
                user = await GetB2CCurrentUser(Core.Settings.UserLogin);
                if (user != null)
                {
                    var value = user?.CountryCode;
                    if (!string.IsNullOrEmpty(value))
                    {
                        CultureCodeMapper.GetCultureCode(value);
                    }
                    Core.Settings.UserPermission = user.Role;
                    Core.Settings.UserName = user?.Login;
                    AppConfig.LoggedInUser = user?.Login;
                }
                // A push registration is sent only when a registration ID exists. It is tagged
                // with the assigned store.
                if (!string.IsNullOrEmpty(AppConfig.PushNotificationRegisterationId))
                {
                    await SaveDevicePnsDetailsToServer(AppConfig.PushNotificationRegisterationId, new List<string> { Core.Settings.AssignedStoreIdentifier });
                }
                // SetSparkRole runs here even outside Spark and overrides the permission set just
                // above with Manager or Associate.
                SetSparkRole(user);
                if (AppConfig.IsJITB2C || AppConfig.AuthenticationClient != null)
                {
                    await GetUserLevelLangaugeAsync();
                }

                // The device-location check runs on this path only when an MSAL client exists. It
                // uses the profile's login when no user name was given.
                if (AppConfig.AuthenticationClient != null)
                {
                    bool isChecked = await checkDeviceLocation(string.IsNullOrEmpty(username) ? user.Login : username);
                    SetAuthenticationStatus(isChecked, user);
                }
                return user;
            }
            // Credential path end: the typed user name is checked against the assigned store, and
            // the device flags follow the answer.
            bool isFlag = await checkDeviceLocation(username);
            SetAuthenticationStatus(isFlag, user);
            return user;
        }

        /// <summary>
        /// Asks the EBX data service whether the user name and the currently assigned store pass
        /// the device location check.
        /// </summary>
        private async Task<bool> checkDeviceLocation(string uName)
        {
            return await _ebxDataService.DeviceLocationCheck(new DeviceLocationCheck { StoreIdentifier = Core.Settings.AssignedStoreIdentifier, UserName = uName });
        }

        /// <summary>
        /// Leaves the user's AuthenticationStatus unchanged and only sets device flags for a
        /// successful login. A failed check clears StoreBasedDevice and BYODDevice. A passed check
        /// sets both only outside Spark. A non-success login changes neither.
        /// </summary>
        private void SetAuthenticationStatus(bool isChecked, UserProfileData user)
        {
            if (!isChecked && user.AuthenticationStatus == AuthenticationStatusEnum.Success)
            {
                Core.Settings.StoreBasedDevice = false;
                Core.Settings.BYODDevice = false;
            }
            else if ((_platformSettings.MobileApplication != MobileApplicationEnum.Spark) && isChecked && user.AuthenticationStatus == AuthenticationStatusEnum.Success)
            {
                Core.Settings.StoreBasedDevice = true;
                Core.Settings.BYODDevice = true;
            }
        }

        /// <summary>
        /// Spark sign-in. It needs both the Spark token and the access token, otherwise it returns
        /// Failed. The user name comes from validating the Jalvavia access token, and the device is
        /// marked store-based before the profile is loaded. The device-store check runs even when
        /// the profile request fails.
        /// </summary>
        private async Task<UserProfileData> ProcessSparkLogin()
        {
            UserProfileData user = new UserProfileData();
            var hasSparkToken = await _authorizationHelper.HasSparkAccessToken();
            var hasAccesToken = await _authorizationHelper.HasAccessToken();
            if (!hasSparkToken || !hasAccesToken)
            {
                return new UserProfileData { AuthenticationStatus = AuthenticationStatusEnum.Failed };
            }
            // The Jalvavia access token is validated to find the user name. A failed validation
            // yields an empty name.
            var sessionToken = await _sessionManager.JalvaviaAccessToken();
            var Username = await ValidateAccessTokenGetCurrentUser(sessionToken);
            // Store-based is set before the profile load. A failed device check below can still
            // clear it.
            Core.Settings.StoreBasedDevice = true;

            user = await GetB2CCurrentUser(Username);
            if (user != null && user.AuthenticationStatus == AuthenticationStatusEnum.Success)
            {
                var value = user.CountryCode;
                if (!string.IsNullOrEmpty(value))
                {
                    CultureCodeMapper.GetCultureCode(value);
                }
                Core.Settings.UserPermission = user.Role;
                Core.Settings.UserName = user.Login;
                AppConfig.LoggedInUser = user.Login;
                // No registration-ID check is done here. SaveDevicePnsDetailsToServer skips empty
                // IDs itself.
                await SaveDevicePnsDetailsToServer(AppConfig.PushNotificationRegisterationId, new List<string> { Core.Settings.AssignedStoreIdentifier });
                SetSparkRole(user);
                await GetUserLevelLangaugeAsync();
            }

            var flag = await checkDeviceLocation(Username);
            SetAuthenticationStatus(flag, user);
            return user;
        }
        /// <summary>
        /// Resolves a NOT_FOUND role from the configured federated user lists. Each list is split
        /// into its entries, and the login must equal one of them, ignoring case. The manager list
        /// is checked first.
        /// </summary>
        private void CheckIfBrateroFederatedUser(UserProfileData user)
        {
            // Entries may be separated by comma, semicolon or space, and empty entries are
            // dropped. For example, "a@x; b@x" gives two entries. A login in neither list keeps
            // its NOT_FOUND role.
            string[] federatedMangerUser = AppConfig.ServiceConfig.BrateroFederatedManagerUsers.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] federatedAssociateUser = AppConfig.ServiceConfig.BrateroFederatedAssociateUsers.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (federatedMangerUser.Contains(user.Login, StringComparer.OrdinalIgnoreCase))
            {
                Core.Settings.UserRole = user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Manager);
            }
            else if (federatedAssociateUser.Contains(user.Login, StringComparer.OrdinalIgnoreCase))
            {
                Core.Settings.UserRole = user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
            }
        }
        /// <summary>
        /// Null users are ignored. Manager is chosen for "manager", "s" or "y", ignoring case.
        /// Every other role, including null and an unresolved NOT_FOUND, becomes Associate. For
        /// example, "Y" gives Manager. The chosen role is copied to AppConfig.LoggedInRole.
        /// </summary>
        private void SetSparkRole(UserProfileData user)
        {
            if (user == null)
                return;

            if (user.Role != null && user.Role == "NOT_FOUND")
            {
                CheckIfBrateroFederatedUser(user);
            }

            if (user.Role != null && (user.Role.Equals("manager", StringComparison.OrdinalIgnoreCase) || user.Role.ToLower().Equals("s", StringComparison.OrdinalIgnoreCase) || user.Role.ToLower().Equals("y", StringComparison.OrdinalIgnoreCase)))
            {
                Core.Settings.UserRole = user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Manager);
                Core.Settings.UserPermission = DescriptionAssociation.GetDescription(ChecklistRole.Manager);
            }
            else
            {
                Core.Settings.UserRole = user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
                Core.Settings.UserPermission = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
                user.Role = DescriptionAssociation.GetDescription(ChecklistRole.Associate);
            }
            AppConfig.LoggedInRole = Core.Settings.UserRole;
        }

        private async Task SaveDevicePnsDetailsToServer(string devicePnsValue, List<string> tagLists)
        {
            INotificationService notificationService = _container.Resolve<INotificationService>();
            // Sends only when the service resolves, the value is non-empty, the token isn't
            // already synced and there is at least one tag. A list holding one empty store
            // identifier still counts as one tag.
            if (notificationService != null && !string.IsNullOrEmpty(devicePnsValue) && !Core.Settings.NotificationTokenSynced && tagLists != null && tagLists.Count > 0)
            {
                await notificationService.SaveDevicePNSDetailsToServer(devicePnsValue, tagLists);
            }
        }
        public bool AssignSelectedLanguageConfig(string code)
        {
            bool isLanguageChange = false;
            // A change is detected when the code differs from either the app language or the saved
            // culture. It then sets the resource culture and both default thread cultures.
            if (AppConfig.SelectedLanguageCode != code || Core.Settings.SelectedCulture != code)
            {
                AppConfig.SelectedLanguageCode = code;
                AppResources.Culture = new CultureInfo(code);
                CultureInfo.DefaultThreadCurrentCulture = AppResources.Culture;
                CultureInfo.DefaultThreadCurrentUICulture = AppResources.Culture;
                AppConfig.LanguageCodeChanged = true;
                // For Spark, JIT or MSAL logins, the culture is saved and the server update is
                // started without being awaited. The method returns before that update finishes.
                if (_isSpark || AppConfig.IsJITB2C || AppConfig.AuthenticationClient != null)
                {
                    Core.Settings.SelectedCulture = code;
                    Task.Run(async () =>
                    {
                        return await SetUserLevelLanguageAsync(code);
                    });
                }
                isLanguageChange = true;
            }

            return isLanguageChange;
        }



        /// <summary>
        /// Awaits whatever AsyncInitializeOperations returns, skipping WhenAll for an empty list.
        /// It then defaults the language to en-US when unset, registers the network-check timer and
        /// starts all timer activities. Exceptions are logged and swallowed.
        /// </summary>
        private async Task RunInitializationProcesses(bool isSpark = false)
        {
            try
            {
                var tasks = await AsyncInitializeOperations();
                if (tasks.IsNotNullAndCountNotZero())
                {
                    await Task.WhenAll(tasks);
                }
                // Outside Spark, only an empty app language is defaulted. On Spark the default
                // applies when both the app language and saved culture are empty, and otherwise
                // the app language is copied from the saved culture.
                if (!_isSpark)
                {
                    if (string.IsNullOrEmpty(AppConfig.SelectedLanguageCode))
                    {
                        string lan = "en-US";
                        Core.Settings.SelectedCulture = lan;
                        AppConfig.SelectedLanguageCode = lan;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(AppConfig.SelectedLanguageCode) && string.IsNullOrEmpty(Core.Settings.SelectedCulture))
                    {
                        string lan = "en-US";
                        Core.Settings.SelectedCulture = lan;
                        AppConfig.SelectedLanguageCode = lan;
                    }
                    else
                    {
                        AppConfig.SelectedLanguageCode = Core.Settings.SelectedCulture;
                    }
                }

                // The network-check timer is registered here, after login, and StopTimersForLogout
                // and LogOutAsync remove timers on logout.
                ITimerActivityNetworkCheck timerActivityNetworkCheck = _container.Resolve<ITimerActivityNetworkCheck>();
                TimerManager.Instance.RegisterTimerActivity(timerActivityNetworkCheck);
                TimerManager.Instance.StartTimerActivities();
            }

            catch (Exception exception)
            {
                exception.Log(GetType().FullName, "RunInitializationProcesses", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.DataServices\\LoginService.cs");
            }
        }

        /// <summary>
        /// Sets the app version and device ID synchronously and returns an empty list, so
        /// RunInitializationProcesses has no tasks to wait for.
        /// </summary>
        private async Task<List<Task>> AsyncInitializeOperations()
        {
            Core.Settings.AppVersion = _container.Resolve<IDevicePlatform>().GetAppVersion();
            Core.Settings.DeviceId = _container.Resolve<IDevicePlatform>()?.GetDeviceID();
            return new List<Task>() { };

        }
        private void RedirectToInt()
        {
            var myAssembly = AppConfig.CurrentAppAssembly;
            // Loads the embedded int service config by resource name. Platform settings are
            // re-initialized afterwards so they pick up the new values.
            using (StreamReader readerS = new StreamReader(myAssembly.GetManifestResourceStream("RalmeMex.Data.SvcConfig.int.json")))
            {
                AppConfig.ServiceConfig = JsonConvert.DeserializeObject<SvcConfig>(readerS.ReadToEnd());
            }
            _platformSettings.Initialize();
        }
        private async Task CheckForLatestConfigDataAndUpdate()
        {
            // Asks the config service to fetch the service config if it changed, then
            // re-initializes platform settings from it.
            await _svcConfigRestService.FetchSvcConfigIfChanged("1");
            _platformSettings.Initialize();
        }

        public async Task<bool> SetUserLevelLanguageAsync(string code)
        {
            bool SetLanguage = false;
            // The corporate identifier and code go both into the query string and into a
            // one-element JSON array body. For example, C1 and fr-FR give
            // [{"corporateAccountIdentifier":"C1","userLanguage":"fr-FR"}]. The Uri is built
            // before the emptiness check.
            StringBuilder url = new StringBuilder($"{AppConfig.ServiceConfig.SetUserLevelLanguage}?{"corporateAccountIdentifier"}={Core.Settings.AssignedCorporateIdentifier}&{"userLanguage"}={code}");
            Uri urlPath = new Uri(url.ToString());

            JArray request = new JArray();
            request.Add(new JObject(new JProperty("corporateAccountIdentifier", Core.Settings.AssignedCorporateIdentifier), new JProperty("userLanguage", code)));
            var stringContent = new StringContent(request.ToString(), Encoding.UTF8, "application/json");
            // Posts only when both the corporate identifier and the code are non-empty. Otherwise
            // it returns false without a request.
            if (!string.IsNullOrEmpty(Core.Settings.AssignedCorporateIdentifier) && !string.IsNullOrEmpty(code))
            {
                await Rest.Post<string, StringContent>(urlPath, stringContent)
                     .WithTrackingIndicator("R1086")
                     .WithConnectivityPrecheck()
                     .WithSuccessAction(res =>
                     {
                         // Only 200 or 201 in the success action counts as saved.
                         if (res.StatusCode == HttpStatusCode.OK
                         || res.StatusCode == HttpStatusCode.Created)
                         {
                             SetLanguage = true;
                         }
                     })
                     .WithFailureAction(res =>
                     {
                         throw new Exception("Unable to SetUserLevelLanguage : " + res.ResultException?.ToString());
                     })
                     .ExecuteAsync();
            }
            url.Clear();
            return SetLanguage;
        }

        public async Task<string> GetUserLevelLangaugeAsync()
        {
            // The Uri is built before the check, so a missing config URL fails even when there is
            // no corporate identifier.
            Uri source = new Uri(string.Format("{0}?{1}={2}", AppConfig.ServiceConfig.GetUserLevelLanguage, "corporateAccountIdentifier", Core.Settings.AssignedCorporateIdentifier));
            Uri url = new Uri(source.ToString());
            string UserLangauge = string.Empty;
            // Returns null with no corporate identifier, and an empty string when the request
            // isn't answered with 200.
            if (string.IsNullOrEmpty(Core.Settings.AssignedCorporateIdentifier))
            {
                return null;
            }
            else
            {
                await Rest.Get<UserLevelLangauge>(url).WithTrackingIndicator("R1087").WithConnectivityPrecheck().WithStatusResponse(HttpStatusCode.OK, async (RestResult<UserLevelLangauge, UserLevelLangauge> res) =>
                 {
                     // The response is read as an array, and its first entry's language is used.
                     var userLanguageCodeLst = JsonConvert.DeserializeObject<UserLevelLangauge[]>(res.ResultContent);
                     if (userLanguageCodeLst != null)
                     {
                         UserLangauge = userLanguageCodeLst[0].UserLanguage;
                         // For JIT or MSAL logins whose saved culture differs from the server
                         // value, the local culture is pushed to the server. Otherwise the server
                         // value is adopted into both culture settings. The server value is
                         // returned either way.
                         if ((AppConfig.IsJITB2C || AppConfig.AuthenticationClient != null) && Core.Settings.SelectedCulture != UserLangauge)
                         {
                             await SetUserLevelLanguageAsync(Core.Settings.SelectedCulture);
                         }
                         else
                         {
                             Core.Settings.SelectedCulture = UserLangauge;
                             Core.Settings.SavedSelectedCulture = UserLangauge;
                         }
                     }
                 }).ExecuteAsync();
            }

            return UserLangauge;
        }
        /// <summary>
        /// Replaces the service config with the named embedded resource. On Spark it adjusts the
        /// sign-in URL for the selected IDP: "NOIDP" removes the idp parameter or swaps the domain
        /// hint, and any other selection adds them back. It then re-initializes platform settings.
        /// </summary>
        public void RedirectToNewEnv(string aStreamFilename)
        {
            Assembly assembly = AppConfig.CurrentAppAssembly;
            using (Stream stream = assembly.GetManifestResourceStream(aStreamFilename))
            using (StreamReader readerS = new StreamReader(stream))
            {
                AppConfig.ServiceConfig = JsonConvert.DeserializeObject<SvcConfig>(readerS.ReadToEnd());
            }

            if (_isSpark)
            {
                if (Core.Settings.SelectedIDP == "NOIDP")
                {
                    if (AppConfig.ServiceConfig.SSOTYPE == "OKTA")
                    {
                        // OKTA with NOIDP: the idp parameter is removed from the OpenID URL if
                        // present.
                        if (AppConfig.ServiceConfig.OktaSparkOpenIdUrl.Contains("&idp=OKTA_IDP_ID_PLACEHOLDER"))
                        {
                            AppConfig.ServiceConfig.OktaSparkOpenIdUrl = AppConfig.ServiceConfig.OktaSparkOpenIdUrl.Replace("&idp=OKTA_IDP_ID_PLACEHOLDER", "");
                        }
                    }
                    else
                    {
                        // Non-OKTA with NOIDP: the retailer domain hint is swapped for the sample
                        // tenant hint.
                        if (AppConfig.ServiceConfig.SparkB2CAuthorizationUrl.Contains("&domain_hint=retailer.example"))
                        {
                            AppConfig.ServiceConfig.SparkB2CAuthorizationUrl = AppConfig.ServiceConfig.SparkB2CAuthorizationUrl.Replace("&domain_hint=retailer.example", "&domain_hint=sampletenant.example");
                        }
                    }
                }
                else
                {
                    if (AppConfig.ServiceConfig.SSOTYPE == "OKTA")
                    {
                        // OKTA with an IDP selected: the idp parameter is appended once and never
                        // duplicated.
                        if (!AppConfig.ServiceConfig.OktaSparkOpenIdUrl.Contains("&idp=OKTA_IDP_ID_PLACEHOLDER"))
                        {
                            AppConfig.ServiceConfig.OktaSparkOpenIdUrl = AppConfig.ServiceConfig.OktaSparkOpenIdUrl + "&idp=OKTA_IDP_ID_PLACEHOLDER";
                        }
                    }
                    else
                    {
                        // Non-OKTA with an IDP selected: when the retailer hint is absent, a
                        // sample tenant hint is swapped back. A URL with neither hint is left
                        // unchanged.
                        if (!AppConfig.ServiceConfig.SparkB2CAuthorizationUrl.Contains("&domain_hint=retailer.example"))
                        {
                            AppConfig.ServiceConfig.SparkB2CAuthorizationUrl = AppConfig.ServiceConfig.SparkB2CAuthorizationUrl.Replace("&domain_hint=sampletenant.example", "&domain_hint=retailer.example");
                        }
                    }
                }
            }

            _platformSettings.Initialize();
        }
        /// <summary>
        /// Without an assigned store, reports are marked unavailable and nothing is requested. The
        /// URL takes the corporate identifier from Core.Settings, not from the first parameter.
        /// </summary>
        public async Task InsertReportDetails(string AssignedCorporateIdentifier, string userName, string lanaugeCode)
        {
            if (string.IsNullOrEmpty(Core.Settings.AssignedStoreIdentifier))
            {
                Core.Settings.IsReportAvailable = false;
                return;
            }

            try
            {
                var url = new StringBuilder(AppConfig.ServiceConfig.GetReportsForMobile + "?corporateAccountIdentifier=" + Core.Settings.AssignedCorporateIdentifier + "&userName=" + userName + "&languageCode=" + lanaugeCode);
                await Rest.Get<ReportDetailsBase>(url.ToString()).WithTrackingIndicator("R1126").WithConnectivityPrecheck()
                        .WithSuccessAction(res =>
                        {
                            // The flag is set from the response, and the table is replaced only
                            // when report details are present. With an empty list, the stored rows
                            // are left as they were.
                            lock (objLock)
                            {
                                Core.Settings.IsReportAvailable = res.ResultObject.IsReportAvailable;
                                if (res.ResultObject.ReportDetails != null && res.ResultObject.ReportDetails.Count > 0)
                                {
                                    // download data into database
                                    InsertOrReplaceDetails(res.ResultObject.ReportDetails);
                                }
                            }
                        })
                        .WithFailureAction(res =>
                        {
                            // A failed request marks reports unavailable, and the exception thrown
                            // here ends in the catch below, which logs it.
                            Core.Settings.IsReportAvailable = false;
                            throw new Exception("Unable to download Reports: " + res.ResultException?.ToString());
                        })
                        .ExecuteAsync();

                url.Clear();
            }
            catch (Exception ex)
            {
                Core.Settings.IsReportAvailable = false;
                ex.Log(GetType().FullName, "InsertReportDetails", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex.DataServices\\LoginService.cs");
            }

        }
        internal static void InsertOrReplaceDetails<T>(List<T> data) where T : new()
        {
            // Null or empty data returns without touching the table.
            if (data.IsNullOrCountZero()) return;
            var currentData = new T();
            try
            {
                // The create-and-insert branch runs when the report table doesn't exist yet.
                // Otherwise all rows of T are deleted and the new list inserted, so the table ends
                // up holding only this download. Each database call goes through AttemptAndRetry
                // with 9 as its retry argument.
                if (!MGMDatabase.TableExists<ReportItems>())
                {
                    // Create table, if not exists
                    Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.CreateTable<T>(), 9);
                    Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.InsertAll(data, true), 9);
                }
                else
                {
                    Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.DeleteAll<T>(), 9);
                    Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.InsertAll(data, true), 9);
                }
            }
            catch (Exception ex)
            {
                ex.Log("DbHelper", "InsertOrReplaceDetails", $"DeviceTime: " + DateTime.Now.ToString() + " Data: " + currentData.ToString());
            }
        }

        public async Task ClearSettingsAndLogoutUser()
        {
            // The current store is remembered as the previous one before check timestamps, BYOD
            // settings, environment and IDP are reset.
            Core.Settings.PreviousAssignedStoreIdentifier = Core.Settings.AssignedStoreIdentifier;
            Core.Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
            Core.Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
            Core.Settings.LastFetchBluetoothCheck = null;
            Core.Settings.Container.Resolve<IStartupService>().ResetBYODSettings();
            Core.Settings.SelectedEnv = null;
            Core.Settings.SelectedIDP = null;
            await Core.Settings.Container.Resolve<IWebViewCookies>().RemoveCookiesAsync();
            // The device's store assignment is deleted before the local app properties are removed
            // and saved.
            await _storeSelectionService.DeleteStoreAssignment(Core.Settings.DeviceId);
            Application.Current.Properties.Remove("ChecklistHistoryWithIds");
            Application.Current.Properties.Remove("ChecklistHistoryWithIds2");
            Application.Current.Properties.Remove("BearerTokenExpiration");
            await Application.Current.SavePropertiesAsync();
            // Clearing the sync flag lets SaveDevicePnsDetailsToServer send the push registration
            // again after the next login.
            Core.Settings.NotificationTokenSynced = false;
            ChecklistEvents.IsChecklistDownloading = false;
            await _container.Resolve<IWebViewCookies>().RemoveCookiesAsync();
            // The full logout runs last, after the local store and device state are reset.
            await LogOutAsync();
        }
    }
}
