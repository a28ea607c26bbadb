/*
 * Keeps the app's sign-in tokens and cached report data in device secure storage, with in-memory
 * copies of the bearer and Jalvavia tokens so most reads skip storage. GetToken is the main entry
 * point. It reads the cached bearer token through ServiceBearerTokenv2 and falls back to a
 * deep-link token held in Application properties. Once BearerTokenExpiration has passed, it renews
 * through either the MSAL silent flow (RefreshedB2CBearerToken) or a refresh-token HTTP call
 * (RefreshedBearerToken). Successful renewals write the new token with UpdateServiceBearerTokenv2
 * and the new expiry with UpdateBearerTokenExpiration, so later calls see them.
 * SecureStorageUnavailableOnDevice is shared state: the storage helpers set it when a secure
 * storage call throws, after which token and report reads answer from memory or null and the
 * Update methods skip storage.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using Microsoft.Identity.Client;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Newtonsoft.Json;
using Prism;
using Prism.Common;
using Prism.Ioc;
using System;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace RalmeMex.DataServices
{
    /// <summary>
    /// Token state lives in three places: the in-memory properties below, secure storage under the
    /// key constants, and Application.Current.Properties for the expiry and deep-link values.
    /// </summary>
    public class SessionManager : ISessionManager
    {
        /// <summary>
        /// Secure storage key names. ClearSession removes the entries for ServiceBearerTokenv2Key,
        /// JalvaviaAccessTokenKey and RefreshTokenKey. The report keys are only written and read by
        /// the report methods.
        /// </summary>
        private const string ServiceBearerTokenv2Key = "serviceBearerTokenv2_key";
        private const string JalvaviaAccessTokenKey = "jalvaviaAccessToken_key";
        /// <summary>
        /// Unlike the other keys, this one is used with Preferences, not secure storage.
        /// </summary>
        private const string SessionExpirationKey = "sessionExpiration_key";
        private const string BrearTokenExpirationKey = "BrearTokenExpiration_key";
        private const string RefreshTokenKey = "RefreshToken_key";
        private const string PowerbiManagerreportdataKey = "PowerbiManagerreportdata_key";
        private const string PowerbiYesterdaydataKey = "PowerbiYesterdaydataKey_key";
        private const string PowerbiLocationdataKey = "PowerbiLocationdataKey_key";
        private const string PowerbiRtmdataKey = "PowerbiRtmdataKey_key";
        private readonly ISecureStorageAsync secureStorageAsync;
        private readonly IContainerProvider _containerProvider;

        public SessionManager(ISecureStorageAsync secureStorageAsync)
        {
            this.secureStorageAsync = secureStorageAsync;
            // The Prism container is taken at construction, so the application container must
            // already exist when this class is created. Services such as logging are resolved from
            // it on each use.
            _containerProvider = PrismApplicationBase.Current.Container;

        }

        /// <summary>
        /// Kept in Application.Current.Properties rather than secure storage. A missing key or a
        /// non-DateTime value both read as DateTime.MinValue, which GetToken treats as already
        /// expired, so a renewal follows.
        /// </summary>
        public DateTime BearerTokenExpiration
        {
            get
            {
                if (Application.Current.Properties.ContainsKey("BearerTokenExpiration"))
                {
                    return Application.Current.Properties["BearerTokenExpiration"] as DateTime? ?? default;
                }
                return DateTime.MinValue;
            }
            set
            {
                // SavePropertiesAsync is started but not awaited, so the setter returns before the
                // properties are persisted.
                Application.Current.Properties["BearerTokenExpiration"] = value;
                Application.Current.SavePropertiesAsync();
            }
        }
        public DateTime SessionExpirationTime
        {
            // Defaults to DateTime.MinValue when unset; ClearSession removes the key.
            get => Preferences.Get(SessionExpirationKey, default(DateTime));
            set => Preferences.Set(SessionExpirationKey, value);
        }

        /// <summary>
        /// In-memory copy of the bearer token; a non-empty value lets ServiceBearerTokenv2 skip
        /// secure storage entirely.
        /// </summary>
        string BearerToken { get; set; }

        /// <summary>
        /// In-memory copy of the Jalvavia token, used the same way by JalvaviaAccessToken.
        /// </summary>
        string JalvaviaToken { get; set; }

        /// <summary>
        /// The storage helpers set this to true whenever a secure storage call throws, and nothing
        /// in this class sets it back. From then on token reads come only from memory and the
        /// Update methods skip storage.
        /// </summary>
        public bool SecureStorageUnavailableOnDevice { get; set; }

        /// <summary>
        /// Working copy of the refresh token; both branches of RefreshedBearerToken reload it from
        /// secure storage before use.
        /// </summary>
        public string RefreshToken { get; set; }

        public async Task<string> GetToken()
        {
            var result = await ServiceBearerTokenv2();

            if (string.IsNullOrEmpty(result))
            {

                // Deep-link state is restored from Application properties only while the in-memory
                // Settings value is still unset, so values already in Settings win; the same rule
                // applies to the token and its lifetime below.
                if (!Settings.IsDeeplinking)
                {
                    Settings.IsDeeplinking = Application.Current.Properties.ContainsKey("IsDeeplinking") ? (bool)Application.Current.Properties["IsDeeplinking"] : false;
                }
                if (Settings.IsDeeplinking && string.IsNullOrEmpty(Settings.DeeplinkingToken))
                {
                    Settings.DeeplinkingToken = Application.Current.Properties.ContainsKey("DeeplinkingToken") ? (string)Application.Current.Properties["DeeplinkingToken"] : string.Empty;
                }
                if (Settings.IsDeeplinking && Settings.DeeplinkingTokenExpiresIn == 0)
                {
                    Settings.DeeplinkingTokenExpiresIn = Application.Current.Properties.ContainsKey("DeeplinkingTokenExpiresIn") ? (long)Application.Current.Properties["DeeplinkingTokenExpiresIn"] : 0;
                }
                if (Settings.IsDeeplinking)
                {
                    _containerProvider.Resolve<ILoggingService>().SendEvent("DeepLinking_Status", "true", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    _containerProvider.Resolve<ILoggingService>().SendEvent("DeeplinkingToken", string.IsNullOrEmpty(Settings.DeeplinkingToken) ? "Empty" : "Present", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    // When deep-linking, the deep-link token stands in as the bearer and still
                    // goes through the expiry check below.
                    result = Settings.DeeplinkingToken;
                }
                else
                {
                    _containerProvider.Resolve<ILoggingService>().SendEvent("DeepLinking_False", "False", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    _containerProvider.Resolve<ILoggingService>().SendEvent("BearToken-NUll", "TokenNull", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    // With no stored token and no deep link there is nothing to send, so callers
                    // get null rather than a renewal attempt.
                    return null;
                }
            }
            // For example, an expiry stored as 10:55 takes this branch from 10:55 onwards; a
            // never-set expiry reads as DateTime.MinValue and always does.
            if (DateTime.Now >= BearerTokenExpiration)
            {

                _containerProvider.Resolve<ILoggingService>().SendEvent("CallingRefreshToken", "", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                // With no MSAL client configured, renewal uses the refresh-token HTTP flow instead
                // of the silent MSAL flow.
                if (RalmeMex.Common.AppConfig.AuthenticationClient == null)
                {
                    return await RefreshedBearerToken();
                }

                // Deep-link tokens are not renewed here. The user is sent to the bearer-timeout
                // page on the UI thread, and the stored deep-link token is blanked so a later
                // restore from properties finds it empty. The current, expired token is still
                // returned.
                if (Settings.IsDeeplinking)
                {
                    if (!string.IsNullOrEmpty(Settings.DeeplinkingToken))
                    {
                        //If Deeplink register bear token expires launch login page with appropiate messages
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            Settings.Container.Resolve<IViewModelBase>().LaunchBeareTokenTimeoutPage();
                        });
                        if (Application.Current.Properties.ContainsKey("DeeplinkingToken"))
                        {
                            Application.Current.Properties["DeeplinkingToken"] = string.Empty;
                        }
                    }
                    return result;
                }
                // Sessions that are not deep-linked and have an MSAL client renew silently.
                return await RefreshedB2CBearerToken();
            }
            return result;
        }

        /// <summary>
        /// Passing null clears the whole session through ClearSession: bearer, Jalvavia and refresh
        /// tokens plus report entries, when online. Setting the expiry to now makes the next
        /// GetToken treat the token as expired.
        /// </summary>
        public async Task ClearBearerToken()
        {
            await UpdateServiceBearerTokenv2(null);
            BearerTokenExpiration = DateTime.Now;
        }

        /// <summary>
        /// Renews through MSAL silent acquisition for the first cached account. Online with no
        /// accounts returns null; offline returns the cached token without checking its expiry.
        /// Exceptions from GetAccountsAsync or AcquireTokenSilent are not caught here and reach the
        /// caller.
        /// </summary>
        public async Task<string> RefreshedB2CBearerToken()
        {
            string result;

            if (AppConfig.AppConnectivityState == NetworkStates.Connected)
            {
                var accounts = await AppConfig.AuthenticationClient.GetAccountsAsync();
                if (accounts.Count() >= 1)
                {
                    AuthenticationResult authResult;

                    // Production scopes are used only when the service config names the PROD
                    // environment; a missing config falls to the lower-environment scopes.
                    if (AppConfig.ServiceConfig != null && AppConfig.ServiceConfig.Environment == "PROD")
                    {
                        authResult = await AppConfig.AuthenticationClient.AcquireTokenSilent(AutB2CProdEnvParameters.Scopes, accounts.FirstOrDefault()).ExecuteAsync();
                    }
                    else
                    {
                        authResult = await AppConfig.AuthenticationClient.AcquireTokenSilent(AutB2CLowerEnvParameters.Scopes, accounts.FirstOrDefault()).ExecuteAsync();
                    }

                    if (authResult != null)
                    {
                        // The access token becomes the bearer token and the ID token is stored as
                        // the Jalvavia token.
                        await UpdateServiceBearerTokenv2(authResult.AccessToken);
                        await UpdateJalvaviaAccessToken(authResult.IdToken);
                        var handler = new JwtSecurityTokenHandler();
                        var jsonToken = handler.ReadJwtToken(authResult.AccessToken);
                        var claims = jsonToken.Claims.ToList();

                        if (jsonToken != null)
                        {
                            // The exp claim holds seconds since the Unix epoch. It is converted
                            // through IAuthorizationHelper and becomes the in-memory expiry, which
                            // is persisted further down.
                            var token_expire = jsonToken.Claims.FirstOrDefault(x => x.Type.Equals("exp")).Value;
                            if (token_expire != null)
                            {
                                BearerTokenExpiration = _containerProvider.Resolve<IAuthorizationHelper>().UnixTimeToDateTime(Convert.ToInt64(jsonToken.Claims.FirstOrDefault(x => x.Type.Equals("exp")).Value));
                            }
                            // The login name is replaced with the token's email claim only when a
                            // login is already recorded and the claim has a value.
                            if (!string.IsNullOrEmpty(Settings.UserLogin))
                            {
                                var upn = jsonToken.Claims.FirstOrDefault(x => x.Type.Equals("email"));
                                if (upn?.Value != null)
                                {
                                    Settings.UserLogin = jsonToken.Claims.FirstOrDefault(x => x.Type.Equals("email")).Value;
                                }
                            }
                        }
                        // Persists whatever expiry is now in memory; if no exp claim was applied,
                        // that is the previous expiry.
                        await UpdateBearerTokenExpiration(BearerTokenExpiration);
                    }

                    // ServiceBearerTokenv2 answers from memory here when a token was set above.
                    result = await ServiceBearerTokenv2();
                    return result;
                }
            }
            else
            {
                // Offline, no renewal is attempted and the cached token is returned as is.
                result = await ServiceBearerTokenv2();
                return result;
            }

            return null;
        }

        /// <summary>
        /// Renews with the stored refresh token: native apps POST it to one URL, other app types
        /// append it to a GET URL. Both branches finish by returning ServiceBearerTokenv2, so
        /// callers get the new token on success and the previously cached one otherwise. The native
        /// branch returns null if anything in its try block throws.
        /// </summary>
        public async Task<string> RefreshedBearerToken()
        {
            if (_containerProvider.Resolve<IPlatformSettings>().MobileApplication == MobileApplicationEnum.Native)
            {
                try
                {
                    var refreshTokenUrl = AppConfig.ServiceConfig.GetAZADBearerbyRefreshTokenURL;
                    RefreshToken = await SecurelyGetValueForKey(RefreshTokenKey);
                    var restUri = new Uri(refreshTokenUrl);
                    RefreshTokendata refreshTokendata = new RefreshTokendata();
                    refreshTokendata.refresh_token = RefreshToken;
                    // Without a stored refresh token no call is made and the cached bearer token
                    // is returned.
                    if (RefreshToken == null)
                    {
                        return await ServiceBearerTokenv2();
                    }
                    // The call is made with authorization type None. The connectivity precheck
                    // callback throws OfflineException. Anything thrown inside this try is logged
                    // by the catch below, and the method then returns null.
                    var result = await Rest.Post<AzureADCodeResponse, RefreshTokendata>(restUri, refreshTokendata)
                                .WithAuthorizationType(RestBuilder.CallAuthorizationType.None)
                                .WithTrackingIndicator("R1103")
                                .WithConnectivityPrecheck(true, res =>
                                {
                                    throw new OfflineException("Unable to update bearer token as there is no connection to the internet");
                                })
                                .WithFailureAction(async res =>
                                {

                                    _containerProvider.Resolve<ILoggingService>().SendEvent("REFRESHTOKENFAILED", "REFRESHTOKENFAILED", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                    // The current page and the stored login option decide below
                                    // whether the login-timeout page may be shown.
                                    var currentPage = PageUtilities.GetCurrentPage(Application.Current.MainPage);
                                    var loginOption = SecureStorage.GetAsync("LoginURL").Result;
                                    // Handle other failures like a 500 response

                                    if (res != null && res.ResultContent != null)
                                    {
                                        // The error body is parsed as the same response type so
                                        // its Message prefix can be checked.
                                        var errorResponse = JsonConvert.DeserializeObject<AzureADCodeResponse>(res.ResultContent);
                                        // Only Unauthorized, BadRequest and InternalServerError
                                        // responses are examined further; other statuses are only
                                        // logged by the event above.
                                        if (res.StatusCode == HttpStatusCode.Unauthorized || res.StatusCode == HttpStatusCode.BadRequest || res.StatusCode == HttpStatusCode.InternalServerError)
                                        {
                                            _containerProvider.Resolve<ILoggingService>().SendEvent("REFRESHTOKENFAILED", "REFRESHTOKENFAILED " + res.StatusCode.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                            // A message starting with 429- shows a
                                            // service-unavailable toast.
                                            // RefreshTokenExpirationPoupDispyed limits this to one
                                            // toast until a later successful refresh clears the
                                            // flag.
                                            if (errorResponse != null && errorResponse.Message != null && errorResponse.Message.ToLower().StartsWith("429-"))
                                            {
                                                _containerProvider.Resolve<ILoggingService>().SendEvent("REFRESHTOKENFAILED_POPUP", "429-too-many-requests", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                                if (!AppConfig.RefreshTokenExpirationPoupDispyed)
                                                {
                                                    _containerProvider.Resolve<INoConnectivityMessageService>()?.NoConnectivityToastMessage(AppConfig.Translate.GetValue("SERVICE_UNAVAILABLE_MESSAGE"));
                                                    AppConfig.RefreshTokenExpirationPoupDispyed = true;
                                                }
                                            }
                                            else if (errorResponse == null || (errorResponse != null && errorResponse.Message != null && errorResponse.Message.StartsWith("400-")))
                                            {
                                                // A body that did not parse, or a message starting
                                                // with 400-, leads to the timeout page. This happens
                                                // only off the login page, when a login option is
                                                // stored, and at most once until the flag is reset.
                                                _containerProvider.Resolve<ILoggingService>().SendEvent("REFRESHTOKENFAILED_POPUP", "400-invalid-token", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                                if (!AppConfig.RefreshTokenExpirationPoupDispyed)
                                                {
                                                    if (currentPage?.ToString() != "RalmeMex.Views.LoginPage" && !string.IsNullOrEmpty(loginOption))
                                                    {
                                                        LaunchLoginPageAfterTimeout();
                                                        AppConfig.RefreshTokenExpirationPoupDispyed = true;
                                                        _containerProvider.Resolve<ILoggingService>().SendEvent("REFRESHTOKENFAILED_POPUP", "400-invalid-tokenALERT", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no response content, the timeout page appears only
                                        // when the stored login option equals the custom-page
                                        // value tested here.
                                        if (!AppConfig.RefreshTokenExpirationPoupDispyed)
                                        {
                                            if (currentPage?.ToString() != "RalmeMex.Views.LoginPage" && !string.IsNullOrEmpty(loginOption) && loginOption == "OktaCustomPage")
                                            {
                                                LaunchLoginPageAfterTimeout();
                                                AppConfig.RefreshTokenExpirationPoupDispyed = true;
                                                _containerProvider.Resolve<ILoggingService>().SendEvent("REFRESHTOKENFAILED_POPUP", "400-invalid-tokenALERT", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                            }
                                        }
                                    }
                                })
                                .WithSuccessAction(async res =>
                                {

                                    // A response without an access token changes nothing. On
                                    // success the popup flag is reset so a later failure can warn
                                    // again, and the access token and the new refresh token are
                                    // stored. The expiry is set five minutes early: ExpiresIn 3600
                                    // at 10:00 gives 10:55.
                                    var oktaCodeResponse = res.ResultObject;
                                    if (oktaCodeResponse != null && oktaCodeResponse.AccessToken != null)
                                    {
                                        AppConfig.RefreshTokenExpirationPoupDispyed = false;
                                        await UpdateServiceBearerTokenv2(oktaCodeResponse.AccessToken);
                                        RefreshToken = oktaCodeResponse.RefreshToken;
                                        await SecurelyStoreKeyValue(RefreshTokenKey, RefreshToken);
                                        BearerTokenExpiration = DateTime.Now.AddSeconds(oktaCodeResponse.ExpiresIn).AddMinutes(-5);
                                        await UpdateBearerTokenExpiration(BearerTokenExpiration);
                                    }
                                })
                                .ExecuteAsync(false, 5);
                    // Returns the cached token, which the success action replaced if it ran.
                    return await ServiceBearerTokenv2();
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName);
                }
                return null;
            }
            else
            {
                // This branch has no catch, so an exception such as the precheck's
                // OfflineException reaches the caller. An empty or missing refresh token skips the
                // call.
                var refreshTokenUrl = AppConfig.ServiceConfig.GetBearerbyRefreshTokenURL;
                RefreshToken = await SecurelyGetValueForKey(RefreshTokenKey);

                if (!string.IsNullOrEmpty(RefreshToken))
                {
                    RestResult<OktaCodeResponse, OktaCodeResponse> result = await Rest.Get<OktaCodeResponse>(new Uri(refreshTokenUrl + RefreshToken))
                            .WithAuthorizationType(RestBuilder.CallAuthorizationType.None)
                            .WithTrackingIndicator("R1102")
                            .WithConnectivityPrecheck(true, res =>
                            {
                                throw new OfflineException("Unable to update bearer token as there is no connection to the internet");
                            })
                            .ExecuteAsync(false, 5);

                    var oktaCodeResponse = result?.ResultObject;
                    // Success is judged by AccessToken, while IdToken is what gets stored as the
                    // bearer, the same token InitializeBearerTokens stores.
                    if (oktaCodeResponse?.AccessToken != null)
                    {
                        await UpdateServiceBearerTokenv2(oktaCodeResponse.IdToken);
                        RefreshToken = oktaCodeResponse.RefreshToken;
                        await SecurelyStoreKeyValue(RefreshTokenKey, RefreshToken);
                        // Same five-minute margin as the native branch: ExpiresIn 1800 at 14:00
                        // gives 14:25.
                        BearerTokenExpiration = DateTime.Now.AddSeconds(oktaCodeResponse.ExpiresIn).AddMinutes(-5);
                        await UpdateBearerTokenExpiration(BearerTokenExpiration);
                        return await ServiceBearerTokenv2();
                    }
                }
                return await ServiceBearerTokenv2();
            }
        }

        /// <summary>
        /// Seeds the session from an authorize response: first the refresh token, then the ID token
        /// as bearer, then the expiry, both in memory and as a string in secure storage. An
        /// AccessTokenExpiresIn of 0 gives a fixed 12-hour window; otherwise the expiry is five
        /// minutes early, so 7200 at 09:00 gives 10:55.
        /// </summary>
        public async Task InitializeBearerTokens(AuthorizeResponse tokenData)
        {
            RefreshToken = tokenData.RefreshToken;
            await SecurelyStoreKeyValue(RefreshTokenKey, RefreshToken);

            // A null IdToken makes UpdateServiceBearerTokenv2 clear the session, which removes the
            // refresh token entry just written when online; the next line writes it again.
            await UpdateServiceBearerTokenv2(tokenData.IdToken);
            await SecurelyStoreKeyValue(RefreshTokenKey, RefreshToken);

            if (tokenData.AccessTokenExpiresIn == 0)
            {
                BearerTokenExpiration = DateTime.Now.AddHours(12);
                // Stored with CurrentUICulture formatting; ServiceBearerTokenv2 parses it back
                // with DateTime.TryParse.
                await SecurelyStoreKeyValue(BrearTokenExpirationKey, BearerTokenExpiration.ToString(CultureInfo.CurrentUICulture));

            }
            else
            {
                BearerTokenExpiration = DateTime.Now.AddSeconds(tokenData.AccessTokenExpiresIn).AddMinutes(-5);
                await SecurelyStoreKeyValue(BrearTokenExpirationKey, BearerTokenExpiration.ToString(CultureInfo.CurrentUICulture));

            }
        }

        /// <summary>
        /// Writes one secure storage entry. A failure is logged with the key attached and sets
        /// SecureStorageUnavailableOnDevice instead of throwing, so callers cannot tell from the
        /// call whether the write succeeded.
        /// </summary>
        private async Task SecurelyStoreKeyValue(string key, string value)
        {
            try
            {
                await SecureStorage.SetAsync(key, value);
            }
            catch (Exception ex)
            {
                ex.Data.Add("key", key);
                ex.Log(GetType().FullName);
                SecureStorageUnavailableOnDevice = true;
            }
        }

        /// <summary>
        /// Reads one secure storage entry. A missing entry and a failed read both return null; a
        /// failed read also sets SecureStorageUnavailableOnDevice.
        /// </summary>
        private async Task<string> SecurelyGetValueForKey(string key)
        {
            try
            {
                return await SecureStorage.GetAsync(key);
            }
            catch (Exception ex)
            {
                ex.Data.Add("key", key);
                ex.Log(GetType().FullName);
                SecureStorageUnavailableOnDevice = true;
            }
            return null;
        }

        /// <summary>
        /// Acts only while connected; offline, nothing is cleared in memory or in storage. When
        /// secure storage is usable it removes the three token entries and the per-report entries,
        /// then drops the in-memory tokens and the session expiry preference. Any exception is
        /// logged and swallowed, leaving the later steps undone.
        /// </summary>
        public void ClearSession()
        {
            try
            {
                if (AppConfig.AppConnectivityState == NetworkStates.Connected)
                {
                    if (!SecureStorageUnavailableOnDevice)
                    {
                        SecureStorage.Remove(ServiceBearerTokenv2Key);
                        SecureStorage.Remove(JalvaviaAccessTokenKey);
                        SecureStorage.Remove(RefreshTokenKey);
                        ClearPowerBISession();
                    }
                    BearerToken = null;
                    JalvaviaToken = null;
                    // default is DateTime.MinValue, so GetToken treats the cleared session as
                    // expired.
                    BearerTokenExpiration = default;
                    Preferences.Remove(SessionExpirationKey);
                    _containerProvider.Resolve<ILoggingService>().SendEvent("ClearSession-End", "ClearSession-END", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        /// <summary>
        /// Returns the in-memory token when present, or whatever memory holds, possibly null, once
        /// secure storage is unavailable. Otherwise it restores deep-link state, passes a deep-link
        /// token to IAuthorizationHelper.UpdateKPMGB2CTokens, and then reloads the bearer token and
        /// its expiry from secure storage.
        /// </summary>
        public async Task<string> ServiceBearerTokenv2()
        {
            //Check that those values are in memory and not requerying SecureStorage
            if (!string.IsNullOrEmpty(BearerToken) || SecureStorageUnavailableOnDevice)
            {
                return BearerToken;
            }


            if (string.IsNullOrEmpty(BearerToken))
            {

                if (!Settings.IsDeeplinking)
                {
                    Settings.IsDeeplinking = Application.Current.Properties.ContainsKey("IsDeeplinking") ? (bool)Application.Current.Properties["IsDeeplinking"] : false;
                }
                if (Settings.IsDeeplinking && string.IsNullOrEmpty(Settings.DeeplinkingToken))
                {
                    Settings.DeeplinkingToken = Application.Current.Properties.ContainsKey("DeeplinkingToken") ? (string)Application.Current.Properties["DeeplinkingToken"] : string.Empty;
                }
                if (Settings.IsDeeplinking && Settings.DeeplinkingTokenExpiresIn == 0)
                {
                    Settings.DeeplinkingTokenExpiresIn = Application.Current.Properties.ContainsKey("DeeplinkingTokenExpiresIn") ? (long)Application.Current.Properties["DeeplinkingTokenExpiresIn"] : 0;
                }
                if (Settings.IsDeeplinking)
                {
                    _containerProvider.Resolve<ILoggingService>().SendEvent("DeepLinking_Status", Settings.IsDeeplinking.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    _containerProvider.Resolve<ILoggingService>().SendEvent("DeeplinkingToken", BearerToken, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    AzureADCodeResponse _azureADCodeResponse = new AzureADCodeResponse();
                    _azureADCodeResponse.AccessToken = Settings.DeeplinkingToken;
                    _azureADCodeResponse.ExpiresIn = Settings.DeeplinkingTokenExpiresIn;
                    // This runs before the secure storage read below, so the returned value is
                    // what is stored under the bearer key after this call.
                    await Settings.Container.Resolve<IAuthorizationHelper>().UpdateKPMGB2CTokens(_azureADCodeResponse);

                }
            }

            // If this read fails it yields null, and because the helper sets the flag, later calls
            // return that null straight from memory.
            BearerToken = await SecurelyGetValueForKey(ServiceBearerTokenv2Key);

            var token_condition_time = await SecurelyGetValueForKey(BrearTokenExpirationKey);

            // The expiry string is applied only when it parses; otherwise the in-memory expiry
            // stays unchanged.
            if (token_condition_time != null)
            {
                if (DateTime.TryParse(token_condition_time, out var d))
                {
                    BearerTokenExpiration = d;
                }
            }


            return BearerToken;
        }

        /// <summary>
        /// Null clears the whole session through ClearSession rather than only the bearer entry.
        /// Otherwise memory is updated first, so the token is usable in this run even if storage is
        /// skipped or the write fails.
        /// </summary>
        public async Task UpdateServiceBearerTokenv2(string token)
        {
            if (token == null)
            {
                ClearSession();
            }
            else
            {
                BearerToken = token;

                if (!SecureStorageUnavailableOnDevice)
                {
                    await SecurelyStoreKeyValue(ServiceBearerTokenv2Key, token);
                }
            }
        }

        /// <summary>
        /// Same cache-first lookup as ServiceBearerTokenv2, without the deep-link handling or the
        /// expiry reload.
        /// </summary>
        public async Task<string> JalvaviaAccessToken()
        {
            //Check that those values are in memory and not requerying SecureStorage
            if (!string.IsNullOrEmpty(JalvaviaToken) || SecureStorageUnavailableOnDevice)
            {
                return JalvaviaToken;
            }
            JalvaviaToken = await SecurelyGetValueForKey(JalvaviaAccessTokenKey);
            return JalvaviaToken;
        }

        /// <summary>
        /// Null clears the entire session, not only the Jalvavia token.
        /// </summary>
        public async Task UpdateJalvaviaAccessToken(string token)
        {
            if (token == null)
            {
                ClearSession();
            }
            else
            {

                JalvaviaToken = token;

                if (!SecureStorageUnavailableOnDevice)
                {
                    await SecurelyStoreKeyValue(JalvaviaAccessTokenKey, token);
                }
            }
        }

        /// <summary>
        /// Only persists to the refresh token entry; the RefreshToken property is not updated, but
        /// both refresh paths reread the entry before use.
        /// </summary>
        public async Task UpdateJalvaviaRefreshToken(string token)
        {
            if (token == null)
            {
                ClearSession();
            }
            else
            {

                if (!SecureStorageUnavailableOnDevice)
                {
                    await SecurelyStoreKeyValue(RefreshTokenKey, token);
                }
            }
        }

        /// <summary>
        /// Persists only the string form; the in-memory BearerTokenExpiration is not changed, so
        /// callers set the property first.
        /// </summary>
        public async Task UpdateBearerTokenExpiration(DateTime expirationDate)
        {
            await SecurelyStoreKeyValue(BrearTokenExpirationKey, expirationDate.ToString(CultureInfo.CurrentUICulture));
        }

        /// <summary>
        /// Removes one secure storage entry per report ID the repository returns, the same keys
        /// UpdatePowerBIDataV2 writes. Any error, including one from the repository, is logged and
        /// swallowed.
        /// </summary>
        public void ClearPowerBISession()
        {
            try
            {
                if (!SecureStorageUnavailableOnDevice)
                {
                    var reportDetailsList = Settings.Container.Resolve<IReportItemsRepository>().FetchReportDetails();
                    if (reportDetailsList != null)
                    {
                        foreach (var reportId in reportDetailsList)
                        {
                            SecureStorage.Remove(reportId.ReportId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        /// <summary>
        /// Writes to the same entry as the YesterdayBannerKPIReport case of UpdatePowerBIData; null
        /// clears the per-report entries instead.
        /// </summary>
        public async Task UpdatePowerBIYesterdayData(string aPowerBIData)
        {
            if (aPowerBIData == null)
            {
                ClearPowerBISession();
            }
            else
            {

                if (!SecureStorageUnavailableOnDevice)
                {
                    await SecurelyStoreKeyValue(PowerbiYesterdaydataKey, aPowerBIData);
                }
            }
        }

        /// <summary>
        /// Maps each report type to its fixed key, and any unlisted type falls back to the manager
        /// report key. FetchPowerbiManagerreportdata uses the same mapping, so a value written here
        /// reads back there. Null data clears the per-report entries instead.
        /// </summary>
        public async Task UpdatePowerBIData(string aPowerBIData, PowerReportType apowerReportType)
        {
            if (aPowerBIData == null)
            {
                ClearPowerBISession();
            }
            else
            {
                if (!SecureStorageUnavailableOnDevice)
                {
                    switch (apowerReportType)
                    {
                        case PowerReportType.ManagerBannerKPIReport:
                            await SecurelyStoreKeyValue(PowerbiManagerreportdataKey, aPowerBIData);
                            break;
                        case PowerReportType.YesterdayBannerKPIReport:
                            await SecurelyStoreKeyValue(PowerbiYesterdaydataKey, aPowerBIData);
                            break;
                        case PowerReportType.LocationKPIReport:
                            await SecurelyStoreKeyValue(PowerbiLocationdataKey, aPowerBIData);
                            break;
                        case PowerReportType.RTMKPIReport:
                            await SecurelyStoreKeyValue(PowerbiRtmdataKey, aPowerBIData);
                            break;
                        default:
                            await SecurelyStoreKeyValue(PowerbiManagerreportdataKey, aPowerBIData);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when secure storage is unavailable or the entry is missing or unreadable;
        /// the key choice mirrors UpdatePowerBIData.
        /// </summary>
        public async Task<string> FetchPowerbiManagerreportdata(PowerReportType apowerReportType)
        {
            if (!SecureStorageUnavailableOnDevice)
            {
                var Powerbireportdata = string.Empty;
                switch (apowerReportType)
                {
                    case PowerReportType.ManagerBannerKPIReport:
                        Powerbireportdata = await SecurelyGetValueForKey(PowerbiManagerreportdataKey);
                        break;
                    case PowerReportType.YesterdayBannerKPIReport:
                        Powerbireportdata = await SecurelyGetValueForKey(PowerbiYesterdaydataKey);
                        break;
                    case PowerReportType.LocationKPIReport:
                        Powerbireportdata = await SecurelyGetValueForKey(PowerbiLocationdataKey);
                        break;
                    case PowerReportType.RTMKPIReport:
                        Powerbireportdata = await SecurelyGetValueForKey(PowerbiRtmdataKey);
                        break;
                    default:
                        Powerbireportdata = await SecurelyGetValueForKey(PowerbiManagerreportdataKey);
                        break;

                }
                return Powerbireportdata;
            }
            return null;
        }

        /// <summary>
        /// Decides whether to show the refresh-timeout page. Non-native apps, or a missing platform
        /// service, must be off the login page with the specific stored login option. Native apps
        /// only need to be off the login web-view page.
        /// </summary>
        private void LaunchLoginPageAfterTimeout()
        {
            var loginOption = SecureStorage.GetAsync("LoginURL").Result;
            var currentPage = PageUtilities.GetCurrentPage(Application.Current.MainPage);
            IPlatformSettings platformService = _containerProvider.Resolve<IPlatformSettings>();
            if ((platformService == null || platformService.MobileApplication != MobileApplicationEnum.Native) && (currentPage?.ToString() != "RalmeMex.Views.LoginPage" && !string.IsNullOrEmpty(loginOption) && loginOption == "OktaCustomPage"))
            {
                _containerProvider.Resolve<IViewModelBase>()?.LaunchRefreshTimeoutPage();
            }
            else if (platformService != null && platformService.MobileApplication == MobileApplicationEnum.Native)
            {
                if (currentPage?.ToString() != "RalmeMex.Views.LoginWebViewPage")
                {
                    _containerProvider.Resolve<IViewModelBase>()?.LaunchRefreshTimeoutPage();
                }
            }
        }

        /// <summary>
        /// Stores report details under the report ID itself, which is how ClearPowerBISession later
        /// finds them; a null ID clears all report entries instead.
        /// </summary>
        public async Task UpdatePowerBIDataV2(string ReportID, string ReportDetails)
        {
            if (ReportID == null)
            {
                ClearPowerBISession();
            }
            else
            {
                if (!SecureStorageUnavailableOnDevice)
                {
                    await SecurelyStoreKeyValue(ReportID, ReportDetails);
                }
            }
        }

        /// <summary>
        /// Returns the stored details for a report ID, or null when storage is unavailable, the
        /// entry is missing or the read fails.
        /// </summary>
        public async Task<string> FetchPowerbiManagerreportdataV2(string ReportID)
        {
            if (!SecureStorageUnavailableOnDevice)
            {
                var Powerbireportdata = string.Empty;
                return Powerbireportdata = await SecurelyGetValueForKey(ReportID);

            }
            return null;
        }
    }
}
