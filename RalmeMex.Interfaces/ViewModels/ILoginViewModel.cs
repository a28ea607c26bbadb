/*
 * Declares the login view model contract: credentials and device id, login URLs, language
 * selection, notifications, and asynchronous login, session-check, clock-status refresh and
 * home-navigation steps. Consumers subscribe to its events to react to login errors, populated
 * notifications, language and URL changes, and required setup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface ILoginViewModel : IViewModelBase
    {
        string DeviceId { get; }
        string Password { get; set; }
        string Username { get; set; }
        string SparkLoginURL { get; set; }
        string CompanyLoginURL { get; set; }
        List<Notification> Notifications { get; set; }
        bool IsLoginTapped { get; set; }
        /// <summary>
        /// Both parameters default to null, so callers may pass neither, either or both of code and
        /// azureADCodeResponse.
        /// </summary>
        Task ProcessLogin(string code = null, AzureADCodeResponse azureADCodeResponse = null);
        void FetchAndInitializeAppStringLocalization();
        Task LoginIfSessionStillValid();
        void TrackAuthenticationAppInsight(string message, string results);
        LocalizedAppConstantLanguage SelectedLanguage { get; set; }
        bool OnSparkError_Popup { get; set; }
        bool IsSpark { get; set; }
        DelegateCommand LoginCommand { get; set; }
        event LoginErrorEventHandler LoginError;
        event EventHandler OnNotificationsPopulated;
        event EventHandler LanguageChange;
        event EventHandler SetupRequired;
        event EventHandler UrlChange;

        bool IsLoggedOut { get; }

        Task<INavigationResult> HomePageNavigation();
        bool ValidateClockSatusAsync();
        Task RefreshUserToCheckClockStatus();
        void TrackEventLoginAppInsight(string message);
    }
}
