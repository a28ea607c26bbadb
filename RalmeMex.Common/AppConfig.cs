using System;
using System.Reflection;
using Bratero.CustomerAuditApplication.Enum;
using Microsoft.Identity.Client;
using RalmeMex.Common.Localization;
using Xamarin.Forms;

namespace RalmeMex.Common
{
    /// <summary>
    /// Values of the running app that every part reads: the service configuration, the connectivity
    /// state, the signed-in user and the translator. They live for the process only; the kept
    /// values are in Core.Settings.
    /// </summary>
    public static class AppConfig
    {
        public enum TemperatureMeasurementUnits
        {
            Fahrenheit,
            Celsius
        }

        private static NetworkStates _appConnectivityState;
        private static TranslateExtension _translate;

        /// <summary>
        /// Raised when AppConnectivityState changes value.
        /// </summary>
        public static event EventHandler ConnectivityChanged;

        public static SvcConfig ServiceConfig { get; set; }

        public static Assembly CurrentAppAssembly { get; set; }

        public static string[] AssemblyResources { get; set; }

        public static string DeviceOSVersion { get; set; }

        public static NetworkStates AppConnectivityState
        {
            get => _appConnectivityState;
            set
            {
                if (_appConnectivityState != value)
                {
                    _appConnectivityState = value;
                    ConnectivityChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        public static NetworkModes ManualNetworkModes { get; set; }

        /// <summary>
        /// True while the app is offline and its last checklist update from the server is more
        /// than twelve hours old.
        /// </summary>
        public static bool IsAppOfflineMoreThanTweleveHours
        {
            get => (AppConnectivityState == NetworkStates.Disconnected || AppConnectivityState == NetworkStates.HardOffline)
                && WasAppOfflineMoreThanTweleveHours;
        }

        /// <summary>
        /// True when the last checklist update from the server is more than twelve hours old, as
        /// after a long offline stretch; false when no update time is kept.
        /// </summary>
        public static bool WasAppOfflineMoreThanTweleveHours
        {
            get
            {
                DateTime? lastUpdate = Core.Settings.LastListUpdateCheckListServiceMetaDataCheck;
                return lastUpdate.HasValue && DateTime.UtcNow - lastUpdate.Value.ToUniversalTime() > TimeSpan.FromHours(12);
            }
        }

        public static string SelectedLanguageCode { get; set; } = "en-US";

        public static bool LanguageCodeChanged { get; set; }

        /// <summary>
        /// Setting null drops the translator; the next read builds a new one for the current culture.
        /// </summary>
        public static TranslateExtension Translate
        {
            get => _translate ?? (_translate = new TranslateExtension());
            set => _translate = value;
        }

        public static string LoggedInUser { get; set; }

        public static string LoggedInRole { get; set; }

        public static string AppPreviousUserName { get; set; }

        public static string DeepLinkUserName { get; set; }

        public static string PushNotificationRegisterationId { get; set; }

        public static bool IsSparkFirstRun { get; set; }

        public static bool IsJITB2C { get; set; }

        public static IPublicClientApplication AuthenticationClient { get; set; }

        public static object UIParent { get; set; }

        public static bool RefreshTokenExpirationPoupDispyed { get; set; }

        public static bool IsCameraOn { get; set; }

        public static string AcceptTermsNavigatedURL { get; set; }

        public static string AcceptTermsNavigatedIOS { get; set; }

        public static Color Questionerror { get; } = Color.FromHex("#FFE5E5");

        public static int ParStockMaxQuestions { get; } = 100;
    }
}
