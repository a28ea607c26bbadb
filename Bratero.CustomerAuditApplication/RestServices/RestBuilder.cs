using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Prism.Ioc;
using RalmeMex.Common;
using Xamarin.Essentials;

namespace Bratero.CustomerAuditApplication.RestServices
{
    /// <summary>
    /// What every REST call shares: the HTTP client, the application version sent with each call,
    /// the kinds of body and authorization a call can use, and the connectivity and token lookups.
    /// The typed builder (RestBuilder&lt;TResult, TRequest&gt;) holds one call's settings.
    /// </summary>
    public class RestBuilder
    {
        /// <summary>
        /// How the request object becomes the request body.
        /// </summary>
        public enum SendContentType
        {
            /// <summary>JSON as the models' attributes name it.</summary>
            JSON,
            /// <summary>JSON with camel-case property names.</summary>
            JsonCamelCase,
            /// <summary>A multipart form the caller builds.</summary>
            Multipart,
            /// <summary>Content the caller builds.</summary>
            UserDefined
        }

        /// <summary>
        /// Which Authorization header a call carries.
        /// </summary>
        public enum CallAuthorizationType
        {
            /// <summary>No Authorization header.</summary>
            None,
            /// <summary>The session's bearer token.</summary>
            Bearer,
            /// <summary>A shared access signature given to the call.</summary>
            SharedAccessSignature
        }

        /// <summary>
        /// Name of the header that carries the application version.
        /// </summary>
        public const string ApplicationVersionHeader = "ApplicationVersion";

        protected static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// The version sent with every call; empty until SetApplicationVersion is called.
        /// </summary>
        public static string ApplicationVersion { get; private set; } = string.Empty;

        /// <summary>
        /// Sets the application version that every later call sends.
        /// </summary>
        public static void SetApplicationVersion(string applicationVersion)
        {
            ApplicationVersion = applicationVersion ?? string.Empty;
        }

        /// <summary>
        /// False when the device has no internet access or the app is set to work offline.
        /// </summary>
        protected static bool IsOnline()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return false;
            }

            return AppConfig.AppConnectivityState != NetworkStates.Offline && AppConfig.AppConnectivityState != NetworkStates.HardOffline;
        }

        /// <summary>
        /// The session's bearer token, or null when there is no session to ask.
        /// </summary>
        protected static async Task<string> GetBearerTokenAsync()
        {
            ISessionManager sessionManager;
            try
            {
                sessionManager = PrismHelper.Instance.Container?.Resolve<ISessionManager>();
            }
            catch (Exception ex)
            {
                Trace(string.Empty, "no session manager: " + ex.Message);
                return null;
            }

            return sessionManager == null ? null : await sessionManager.GetToken();
        }

        /// <summary>
        /// Sets the Authorization and version headers of a request.
        /// </summary>
        protected static async Task AddHeadersAsync(HttpRequestMessage request, CallAuthorizationType authorizationType, string sharedAccessSignature)
        {
            if (!string.IsNullOrEmpty(ApplicationVersion))
            {
                request.Headers.TryAddWithoutValidation(ApplicationVersionHeader, ApplicationVersion);
            }

            if (authorizationType == CallAuthorizationType.SharedAccessSignature && !string.IsNullOrEmpty(sharedAccessSignature))
            {
                request.Headers.TryAddWithoutValidation("Authorization", sharedAccessSignature);
            }
            else if (authorizationType == CallAuthorizationType.Bearer)
            {
                var token = await GetBearerTokenAsync();
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
            }
        }

        /// <summary>
        /// Writes one line about a call to the debug output.
        /// </summary>
        protected static void Trace(string trackingIndicator, string text)
        {
            Debug.WriteLine($"[REST {trackingIndicator}] {text}");
        }
    }
}
