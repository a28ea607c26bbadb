/*
 * Timer activity that ends the user's session when it expires. On registration it works out the
 * session expiration from the device configuration's SessionDuration or a 12-hour fallback, and
 * turns the minutes left into its DesiredTimerInterval. OnScheduleAsync checks the tokens and the
 * authorization helper. When the session is no longer valid, it logs an event, unregisters itself
 * and shows the session timeout page. AutoLogoutAfterSessionExpired separately performs the logout
 * and the navigation to the login flow, one caller at a time.
 */
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Prism.Ioc;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.Services
{
    public class TimerAutoLogout : ITimerAutoLogout
    {
        private readonly INavigationServiceExtension _navigationService;
        private readonly ILoginService _loginService;
        private readonly ISessionManager _sessionManager;
        private readonly IPlatformSettings _platformSettings;
        private readonly IContainerProvider container;
        /// <summary>
        /// Allows a single holder, so overlapping calls to AutoLogoutAfterSessionExpired run one
        /// after another.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public TimerAutoLogout(INavigationServiceExtension navigationService, ILoginService loginService, ISessionManager sessionManager, IPlatformSettings platformSettings)
        {
            _navigationService = navigationService;
            _loginService = loginService;
            _sessionManager = sessionManager;
            this.container = Settings.Container;
            _platformSettings = platformSettings;
            // Fifteen is only the starting interval, and OnRegistration replaces it with the
            // minutes left in the session. Until then SessionExpirationDateTime stays MinValue,
            // which the non-Spark path of OnScheduleAsync treats as nothing to do.
            this.DesiredTimerInterval = 15;
            this.SessionExpirationDateTime = DateTime.MinValue;
        }

        public int DesiredTimerInterval { get; set; }

        public string TimerActivityName => nameof(TimerAutoLogout);

        public DateTime SessionExpirationDateTime { get; set; }

        public async Task<bool> OnRegistration(int index)
        {
            var currentTime = DateTime.Now;
            // With no bearer token expiration while the app reports Internet access, registration
            // returns false and computes nothing; offline, it goes on and still times a session.
            var sessionExpirationDateTime = _sessionManager.BearerTokenExpiration;

            //if bearer token is not set and connected to Internet
            if ((sessionExpirationDateTime) == default(DateTime) && AppConfig.AppConnectivityState == NetworkStates.InternetAccess)
            {
                return false;
            }
            //if the session has no valid expiration, use the configured session duration
            if (DeviceConfigurationsManager.Configuration != null && DeviceConfigurationsManager.Configuration.SessionDuration != null
                    && (_sessionManager.SessionExpirationTime == default(DateTime) || _sessionManager.SessionExpirationTime < currentTime))
            {
                // The configured SessionDuration, in minutes, replaces an expiration that is unset
                // or already past; for example, 30 at 10:00 sets 10:30. A duration of zero or less
                // leaves the expiration unchanged.
                if (DeviceConfigurationsManager.Configuration.SessionDuration > 0)
                {
                    var expirationDateTime = currentTime.AddMinutes((double)DeviceConfigurationsManager.Configuration.SessionDuration);
                    _sessionManager.SessionExpirationTime = expirationDateTime;
                }
            }
            //Add 12 hours as session timeout when no session duration is available
            if (_sessionManager.SessionExpirationTime == default(DateTime))
            {
                // This fallback applies when no expiration was set, and a 12-hour session gives an
                // interval of 720.
                _sessionManager.SessionExpirationTime = currentTime.AddHours(12);
            }

            if (_sessionManager.SessionExpirationTime != default(DateTime))
            {
                var currTimer = _sessionManager.SessionExpirationTime.Subtract(currentTime).TotalMinutes;
                // The minutes left are truncated, so 29.6 gives 29; an expiration that is already
                // past gives zero or a negative interval.
                DesiredTimerInterval = (int)currTimer;
            }

            // OnScheduleAsync later resets the session manager's value to default without touching
            // this copy.
            this.SessionExpirationDateTime = _sessionManager.SessionExpirationTime;

            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            // The Spark app is checked only for a Jalvavia access token, while other apps also
            // need a v2 service bearer token and a computed expiration. When these are missing,
            // the method returns true without doing anything.
            if (_platformSettings.MobileApplication == MobileApplicationEnum.SparkApp)
            {
                if (string.IsNullOrEmpty(await _sessionManager.JalvaviaAccessToken()))
                {
                    return true;
                }
            }
            else if (string.IsNullOrEmpty(await _sessionManager.ServiceBearerTokenv2()) || SessionExpirationDateTime == DateTime.MinValue)
            {
                return true;
            }

            var container = Settings.Container;
            // If the helper cannot be resolved, the result is null rather than false, so no
            // timeout is triggered.
            if (container.Resolve<IAuthorizationHelper>()?.UserSessionStillValid() == false)
            {
                container.Resolve<ILoggingService>()?.SendEvent("SESSION_EXPIRED_TIME", $"{_sessionManager.SessionExpirationTime}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                // Unregistering first stops later ticks from scheduling this activity; a fresh
                // registration is needed to compute a new interval.
                TimerManager.Instance.UnRegisterTimerActivity(this);
                _sessionManager.SessionExpirationTime = default;
                container.Resolve<IViewModelBase>()?.LaunchSessionTimeoutPage();
                return true;
            }

            return true;
        }

        public bool OnStopOrCompletion() => false;

        /// <summary>
        /// Logs the user out and navigates to the login flow when the session has expired.
        /// </summary>
        /// <returns>The log out after session expired.</returns>
        public async Task AutoLogoutAfterSessionExpired()
        {
            // A second caller waits here until the first has finished, then rechecks IsLoggedOut.
            await _semaphore.WaitAsync();
            var navigation = Application.Current.MainPage.Navigation;

            try
            {
                // is already logged out?
                if (!_loginService.IsLoggedOut)
                {
                    if (navigation.ModalStack.Count > 0)
                    {
                        await navigation.PopModalAsync();
                    }

                    await _loginService.LogOutAsync();
                    TimerManager.Instance.UnRegisterTimerActivity(this);

                    if (_navigationService != null)
                    {
                        var platformSettings = Settings.Container.Resolve<IPlatformSettings>();
                        if (platformSettings?.MobileApplication == MobileApplicationEnum.SparkApp)
                        {
                            // The Spark app goes to the login web view through an absolute Prism
                            // path, which replaces the navigation stack; the return still runs the
                            // finally block and releases the semaphore.
                            await _navigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
                            return;
                        }

                        // Other apps hand navigation to the view model base resolved from the
                        // container. Without an injected navigation service, logout and
                        // unregistering still happen but no navigation takes place.
                        await Settings.Container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
                    }
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
