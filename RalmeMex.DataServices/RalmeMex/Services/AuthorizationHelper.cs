using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Microsoft.Identity.Client;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;

namespace RalmeMex.Services
{
    /// <summary>
    /// Keeps the signed-in user's tokens and password: stores the tokens of a B2C or Spark
    /// sign-in through the session manager, answers whether a usable token and session exist,
    /// and hands out HTTP clients that carry the bearer token.
    /// </summary>
    public class AuthorizationHelper : IAuthorizationHelper
    {
        private const string UserPasswordKey = "userPassword_key";

        private readonly ISessionManager _sessionManager;
        private readonly ISecureStorageAsync _secureStorageAsync;
        private readonly IHttpClientHelperService _httpClientHelperService;

        public AuthorizationHelper(ISessionManager sessionManager, ISecureStorageAsync secureStorageAsync, IHttpClientHelperService httpClientHelperService)
        {
            _sessionManager = sessionManager;
            _secureStorageAsync = secureStorageAsync;
            _httpClientHelperService = httpClientHelperService;
        }

        public async Task<bool> HasAccessToken()
        {
            return !string.IsNullOrEmpty(await _sessionManager.ServiceBearerTokenv2())
                   && (_sessionManager.BearerTokenExpiration == default || _sessionManager.BearerTokenExpiration > DateTime.Now);
        }

        public async Task<bool> HasSparkAccessToken()
        {
            return !string.IsNullOrEmpty(await _sessionManager.JalvaviaAccessToken());
        }

        public bool UserSessionStillValid()
        {
            return _sessionManager.SessionExpirationTime != default && _sessionManager.SessionExpirationTime > DateTime.Now;
        }

        /// <summary>
        /// Redeems a Spark sign-in code at the token endpoint beside the configured authorize URL
        /// and keeps the tokens it returns.
        /// </summary>
        public async Task UpdateSparkTokens(string code, string CompanyPolicyName = null)
        {
            var config = AppConfig.ServiceConfig;
            var authorize = new Uri(config.SparkB2CAuthorizationUrl);
            var tokenUrl = authorize.GetLeftPart(UriPartial.Path).Replace("/authorize", "/token")
                           + (string.IsNullOrEmpty(CompanyPolicyName) ? string.Empty : "?p=" + Uri.EscapeDataString(CompanyPolicyName));
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "code", code },
                { "client_id", config.OktaSparkClientId },
                { "redirect_uri", config.SparkB2CRedirectUrl }
            });
            var response = await _httpClientHelperService.GetClient(null).PostAsync(tokenUrl, form);
            if (!response.IsSuccessStatusCode)
            {
                return;
            }
            var tokens = JsonConvert.DeserializeObject<OktaCodeResponse>(await response.Content.ReadAsStringAsync());
            if (tokens == null)
            {
                return;
            }
            if (_sessionManager is SessionManager sessionManager)
            {
                await sessionManager.UpdateJalvaviaAccessToken(tokens.IdToken ?? tokens.AccessToken);
            }
            await _sessionManager.InitializeBearerTokens(new AuthorizeResponse
            {
                IdToken = tokens.IdToken ?? tokens.AccessToken,
                AccessToken = tokens.AccessToken,
                RefreshToken = tokens.RefreshToken,
                AccessTokenExpiresIn = tokens.ExpiresIn
            });
        }

        public Task<string> UserPassword()
        {
            return _secureStorageAsync.GetAsync(UserPasswordKey);
        }

        /// <summary>
        /// Keeps the password for a later relogin; null forgets it.
        /// </summary>
        public Task UpdateUserPassword(string password = null)
        {
            return _secureStorageAsync.SetAsync(UserPasswordKey, password ?? string.Empty);
        }

        public async Task<HttpClient> GetClient(bool addJSONAccept = true, bool allowAnonymous = false)
        {
            var client = _httpClientHelperService.GetClient(allowAnonymous ? null : await _sessionManager.GetToken());
            client.DefaultRequestHeaders.Accept.Clear();
            if (addJSONAccept)
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            }
            return client;
        }

        /// <summary>
        /// Builds the B2C sign-in client from the service configuration (its client id, redirect
        /// and the authority of its authorize URL). It stays unset when the configuration does not
        /// make a valid client.
        /// </summary>
        public void InitAuthenticationClient()
        {
            var config = AppConfig.ServiceConfig;
            if (config == null || string.IsNullOrEmpty(config.OktaSparkClientId))
            {
                return;
            }
            try
            {
                var authority = new Uri(config.SparkB2CAuthorizationUrl).GetLeftPart(UriPartial.Path).Replace("/oauth2/v2.0/authorize", string.Empty);
                AppConfig.AuthenticationClient = PublicClientApplicationBuilder.Create(config.OktaSparkClientId)
                    .WithB2CAuthority(authority)
                    .WithRedirectUri(config.SparkB2CRedirectUrl)
                    .Build();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(InitAuthenticationClient));
            }
        }

        /// <summary>
        /// Keeps the tokens of a B2C sign-in (or of a deep link, which brings an access token only).
        /// </summary>
        public Task UpdateKPMGB2CTokens(AzureADCodeResponse aAzureADCodeResponse)
        {
            if (aAzureADCodeResponse == null)
            {
                return Task.CompletedTask;
            }
            return _sessionManager.InitializeBearerTokens(new AuthorizeResponse
            {
                IdToken = aAzureADCodeResponse.IdToken ?? aAzureADCodeResponse.AccessToken,
                AccessToken = aAzureADCodeResponse.AccessToken,
                RefreshToken = aAzureADCodeResponse.RefreshToken,
                AccessTokenExpiresIn = aAzureADCodeResponse.ExpiresIn
            });
        }

        public DateTime UnixTimeToDateTime(long unixtime)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixtime).LocalDateTime;
        }
    }
}
