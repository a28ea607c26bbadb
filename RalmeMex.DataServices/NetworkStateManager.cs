/*
 * Tracks whether the app is online and reacts when that changes. The constructor subscribes to
 * Xamarin.Essentials connectivity events. Each event goes through SetNetworkState, which combines
 * the raw state with the manual network mode to set the app-wide AppConfig.AppConnectivityState;
 * once that state is Connected, the handler pushes offline work to the server. Other code reads
 * the same shared state through IsNetworkReachable and GetConnectivityState, and the Display
 * methods show translated alerts on the main thread.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Xamarin.Forms;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Common.Core;
using Xamarin.Essentials;
using Prism.Ioc;
using Prism.Services;
using RalmeMex.Common;
using RalmeMex.Common.Enums;
using static RalmeMex.Common.Core.Settings;

namespace RalmeMex.DataServices
{
    public class NetworkStateManager : INetworkStateManager
    {
        private readonly IPageDialogService _dialogService;
        private INoConnectivityMessageService _noConnectivityMessageService;
        private readonly ILoggingService _loggingService;
        private IWorkflowService _workflowService;
        private IViewModelBase _viewModel;
        private ISessionManager _sessionManager;
        /// <summary>
        /// Static flag shared by all instances, so only one offline-to-online run happens at a
        /// time. It is cleared when the steps below finish, whether or not they throw.
        /// </summary>
        private static bool isPerformingOfflineToOnlineOperations = false;
        private readonly IPlatformSettings _platformSettings;
        public NetworkStateManager(IPageDialogService pageDialogService, INoConnectivityMessageService noConnectivityMessageService, ILoggingService loggingService, ISessionManager sessionManager, IPlatformSettings platformSettings)
        {
            this._dialogService = pageDialogService;
            this._noConnectivityMessageService = noConnectivityMessageService;
            this._loggingService = loggingService;
            this._sessionManager = sessionManager;
            // The handler stays attached for the life of this instance, and every instance created
            // adds its own subscription.
            Connectivity.ConnectivityChanged += NetworkConnectivityChanged;
            this._platformSettings = platformSettings;
        }
        /// <summary>
        /// Runs the sync only when SetNetworkState has left the state Connected, which needs
        /// internet access and Auto mode; in Edge mode with internet the state becomes Disconnected
        /// and nothing is sent. The steps run in a fixed order: offline batch templates, ending the
        /// batch workflow, manually submitted checklists, unsynced reviews, auto-submit of partly
        /// complete checklists, then the badge count refresh.
        /// </summary>
        private async void NetworkConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            ChecklistEvents.CheckConnectivity(sender, e);
            await SetNetworkState(e.NetworkAccess == NetworkAccess.Internet);
            if (AppConfig.AppConnectivityState == NetworkStates.Connected )
            {
                if (!isPerformingOfflineToOnlineOperations)
                {
                    isPerformingOfflineToOnlineOperations = true;
                    try
                    {
                    // The workflow service and the view model are resolved on first use and kept
                    // for later events, while the checklist service is resolved on each run.
                    _workflowService = _workflowService ?? Common.Core.Settings.Container.Resolve<IWorkflowService>();
                    await this._workflowService.SendOfflineBatchChildTemplateToServerAsync();
                    await this._workflowService.EndBatchWorkflow();
                    var checklistService = Common.Core.Settings.Container.Resolve<IChecklistService>();
                    await checklistService.TrySubmitAllManuallySubmittedChecklistsAsync(true);
                    await checklistService.SyncAllUnsyncedReviews();
                    await checklistService.AutoSubmitPartialCompleteChecklistAsync();
                    _viewModel = _viewModel ?? Common.Core.Settings.Container.Resolve<IViewModelBase>();
                    _viewModel.HandleBadgeCount();
                    }
                    finally
                    {
                        isPerformingOfflineToOnlineOperations = false;
                    }
                }
            }
        }
        /// <summary>
        /// Reads only the stored state and makes no network request: Connected and Slow both give
        /// true, and Disconnected gives false. The catch logs the configured ping URL with the
        /// error message and returns false.
        /// </summary>
        public async Task<bool> IsNetworkReachable(bool isalertreq = false)
        {
            try
            {
                if (Common.AppConfig.AppConnectivityState != NetworkStates.Disconnected)
                {
                    return true;
                }
                return false;
            }
            catch(Exception ex)
            {
                _loggingService.SendEvent("Network Reachability", AppConfig.ServiceConfig.PingTestUrl + "-" + ex.Message.ToString(), AppVersion, UserRole, AssignedStoreName);

                return false;
            }

        }
        /// <summary>
        /// Logs every call, then picks the shared state. With a connection, Auto gives Connected,
        /// Edge gives Disconnected, and any other mode gives Slow with a toast. Without one the
        /// state is Disconnected whatever the mode, with a toast. isOnLaunch only suppresses the
        /// toasts.
        /// </summary>
        public async Task SetNetworkState(bool isConnected, bool isOnLaunch = false)
        {
            _loggingService.SendEvent("App Connectivity", isConnected.ToString(), AppVersion, UserRole, AssignedStoreName);

            if (isConnected)
            {
                if (AppConfig.ManualNetworkModes == NetworkModes.Auto)
                {
                    AppConfig.AppConnectivityState = NetworkStates.Connected;

                    //this is to support the app going back online when page resume from background after postlogin
                    if ((Xamarin.Forms.Application.Current.Properties != null) &&
                        (Xamarin.Forms.Application.Current.Properties.ContainsKey("IsDeeplinking")) &&
                        (!Convert.ToBoolean(Xamarin.Forms.Application.Current.Properties["IsDeeplinking"])))
                    {

                        // Reached only when the IsDeeplinking property exists and is false; a
                        // missing key or a true value skips the session check.
                        string saveToken = await _sessionManager.GetToken();
                        // With no saved token the user is sent to the refresh timeout page, unless
                        // already on this platform's login page. If _platformSettings is null, the
                        // null-conditional makes the first check true and the second false, so the
                        // non-webview rule applies.
                        if (string.IsNullOrEmpty(saveToken))
                        {
                            _viewModel = _viewModel ?? Common.Core.Settings.Container.Resolve<IViewModelBase>();
                            var currentPage = Prism.Common.PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage);
                            // On the non-webview path the timeout page opens only when this stored
                            // login setting is present and matches the fixed page marker checked
                            // below.
                            var authconfigfile = SecureStorage.GetAsync("LoginURL").Result;
                            if (_platformSettings?.MobileApplication != Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.IOSWEBVIEW)
                            {

                                if (currentPage?.ToString() != "RalmeMex.Views.LoginPage" && !string.IsNullOrEmpty(authconfigfile) && authconfigfile == "OktaCustomPage")
                                {
                                    _viewModel.LaunchRefreshTimeoutPage(false);
                                }
                            }

                            if (_platformSettings?.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.IOSWEBVIEW)
                            {
                                if (currentPage?.ToString() != "RalmeMex.Views.LoginWebViewPage")
                                {
                                    _viewModel.LaunchRefreshTimeoutPage(false);
                                }
                            }
                        }
                    }
                }
                else if (AppConfig.ManualNetworkModes == NetworkModes.Edge)
                {
                    AppConfig.AppConnectivityState = NetworkStates.Disconnected;
                }
                else
                {
                    AppConfig.AppConnectivityState = NetworkStates.Slow;
                    if (!isOnLaunch)
                        _noConnectivityMessageService?.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                }

            }
            else
            {
                AppConfig.AppConnectivityState = NetworkStates.Disconnected;
                if (!isOnLaunch)
                    _noConnectivityMessageService?.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
            }
        }
        /// <summary>
        /// Falls back to translated default title and button text when either is null or empty. The
        /// dialog is posted to the main thread and not awaited, so the returned task completes once
        /// the dialog is queued, not when the user closes it.
        /// </summary>
        private async Task DisplayAlert(string message, string title = null, string ok = null)
        {
            if (string.IsNullOrEmpty(title))
            {
                title = AppConfig.Translate.GetValue("CONNECTION_ERROR_TITLE");
            }
            if (string.IsNullOrEmpty(ok))
            {
                ok = AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK");
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _dialogService.DisplayAlertAsync(title, message, ok);
            });

        }
        /// <summary>
        /// In Auto mode this refreshes the shared state from the live network access. Only full
        /// internet access counts as Connected, every other value gives Disconnected, and Slow is
        /// never produced here. In other modes the stored state is returned unchanged. Unlike
        /// SetNetworkState it neither logs nor shows a toast.
        /// </summary>
        public NetworkStates GetConnectivityState()
        {
            if (AppConfig.ManualNetworkModes == NetworkModes.Auto)
            {

                AppConfig.AppConnectivityState = Connectivity.NetworkAccess == NetworkAccess.Internet ?
                    NetworkStates.Connected : NetworkStates.Disconnected;
            }
            return AppConfig.AppConnectivityState;
        }
        public async Task DisplayNoConnectionAlert()
        {
            await DisplayAlert(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
        }
        /// <summary>
        /// Adds the tracking indicator after a blank line, giving the message, two line breaks,
        /// then the indicator; a null or empty indicator leaves the message alone. The three
        /// methods below build their text the same way.
        /// </summary>
        public async Task DisplayNoConnectionAlert1(string trackingIndicator = null)
        {
            var displayMessage = AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE");

            if (!string.IsNullOrEmpty(trackingIndicator))
            {
                displayMessage = displayMessage + Environment.NewLine + Environment.NewLine + trackingIndicator;
            }
            await DisplayAlert(displayMessage);
        }
        public async Task DisplayServerUnavailableAlert(string trackingIndicator = null)
        {
            var displayMessage = AppConfig.Translate.GetValue("SERVICE_UNAVAILABLE_MESSAGE");
            if (!string.IsNullOrEmpty(trackingIndicator))
            {
                displayMessage = displayMessage + Environment.NewLine + Environment.NewLine + trackingIndicator;
            }
            await DisplayAlert(displayMessage);
        }
        public async Task DisplayPoorConnectivityAlert(string trackingIndicator = null)
        {
            var displayMessage = AppConfig.Translate.GetValue("POOR_CONNECTIVTY_MESSAGE");
            if (!string.IsNullOrEmpty(trackingIndicator))
            {
                displayMessage = displayMessage + Environment.NewLine + Environment.NewLine + trackingIndicator;
            }
            await DisplayAlert(displayMessage);
        }
        public async Task DisplayResourceUnavailableAlert(string trackingIndicator = null)
        {
            var displayMessage = AppConfig.Translate.GetValue("RESOURCE_UNVAILABLE_MESSAGE");
            if (!string.IsNullOrEmpty(trackingIndicator))
            {
                displayMessage = displayMessage + Environment.NewLine + Environment.NewLine + trackingIndicator;
            }
            await DisplayAlert(displayMessage);
        }
        /// <summary>
        /// Shows nothing while no user session token is set, so this alert appears only once a
        /// token exists.
        /// </summary>
        public async Task DisplayTranslationsNotFoundAlert(string trackingIndicator = null)
        {
            if (string.IsNullOrEmpty(Common.Core.Settings.UserSessionToken))
            {
                return;
            }


            var displayMessage = AppConfig.Translate.GetValue("TRANSLATIONS_NOT_DOWNLOADED");
            if (!string.IsNullOrEmpty(trackingIndicator))
            {
                displayMessage = displayMessage + Environment.NewLine + Environment.NewLine + trackingIndicator;
            }
            await DisplayAlert(displayMessage);
        }
    }
}
