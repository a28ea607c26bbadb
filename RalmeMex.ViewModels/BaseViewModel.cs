/*
 * Base view model for the app's pages: the constructor pulls shared services from the static
 * Settings.Container, and the class exposes bindable UI state (toolbar, drop-down, toast, busy
 * spinner) plus commands for the top and bottom bars. It also runs the app-wide flows that derived
 * pages reuse: logout, full manual sync, and the session, refresh and bearer-token timeout alerts.
 * Those flows reset values in the static Settings and AppConfig and then route to a login page
 * chosen by the "LoginURL" value in SecureStorage. Finally, it keeps the unsynced-checklist badge
 * on the notifications view model current and picks the stored pyrometer. The navigation and
 * lifecycle hooks are empty virtuals for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using RalmeMex.BluetoothDevices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Services;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Newtonsoft.Json;
using Plugin.BLE.Abstractions.Contracts;
using Prism.Commands;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Base view model implementation
    /// </summary>
    public class BaseViewModel : BindableBase, IViewModelBase, INavigatedAware, INavigatedAwareAsync, INavigatingAware, IDestructible
    {
        /// <summary>
        /// Set once in the constructor from Settings.Container; several methods resolve further
        /// services through it on demand, while others call Settings.Container directly.
        /// </summary>
        private IContainerProvider container;
        public readonly IChecklistService _checklistService;
        public INavigationServiceExtension NavigationService { get; set; }
        public INoConnectivityMessageService _noConnectivityMessageService { get; set; }
        public readonly IPlatformSettings _platformSettings;
        public readonly IChecklistDataService _checklistDataService;
        public readonly ITranslationRestService _translationRestService;
        public readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        public readonly IChecklistRepository _checklistInstanceStorageService;

        private ObservableCollection<DropDownMenuOption> _dropDownMenuOption = null;

        /// <summary>
        /// Static, so one builder is shared by every view model instance; the Spark logout path
        /// clears it only when no culture has been saved.
        /// </summary>
        protected static readonly StringBuilder menuItems = new StringBuilder();
        private bool _showTabView = true;
        private bool _isActivityInProgress;
        public static DateTime? LoginTappedDateTime;
        public static DateTime? HomepageLandingDateTime;

        private string _popupImage;
        private string _popupText;
        private bool _isDropDownVisible;

        private bool _topbarBackIconVisible;
        private bool _isTopCustomToolBarVisible = true;
        private Rectangle _dropDownAbsoluteLayoutBound;
        private bool _isToastMessageVisible;
        /// <summary>
        /// Default thumbnail for the toast until DisplayToastMessage supplies another image name.
        /// </summary>
        private string _popupThumbImage = "save.png";
        private bool _canNavigate = true;
        /// <summary>
        /// Gates the back command: when false, OnBackTappedAction does nothing.
        /// </summary>
        private bool _showBackView = true;
        private bool _showSyncIcon = true;


        /// <summary>
        /// Every dependency is resolved here through the static container, so Settings.Container
        /// must be configured before any view model is created; a failed resolve surfaces as an
        /// exception from this constructor.
        /// </summary>
        public BaseViewModel()
        {
            container = Settings.Container;
            _checklistService = container.Resolve<IChecklistService>();
            _noConnectivityMessageService = container.Resolve<INoConnectivityMessageService>();
            _platformSettings = container.Resolve<IPlatformSettings>();
            _platformSettings = container.Resolve<IPlatformSettings>();
            _checklistDataService = container.Resolve<IChecklistDataService>();
            _translationRestService = container.Resolve<ITranslationRestService>();
            _navigationPerformanceMetricsService = container.Resolve<INavigationPerformanceMetricsService>();
            _checklistInstanceStorageService = container.Resolve<IChecklistRepository>();
            NavigationService = container.Resolve<INavigationServiceExtension>();
        }
        
        public ObservableCollection<DropDownMenuOption> DropDownMenuOption
        {
            get => _dropDownMenuOption;
            set => SetProperty(ref _dropDownMenuOption, value);
        }

        public bool IsActivityInProgress
        {
            get => _isActivityInProgress;
            set => SetProperty(ref _isActivityInProgress, value);
        }

        public string PopupImage
        {
            get => _popupImage;
            set => SetProperty(ref _popupImage, value);
        }

        public string PopupText
        {
            get => _popupText;
            set => SetProperty(ref _popupText, value);
        }

        public bool IsDropDownVisible
        {
            get => _isDropDownVisible;
            set => SetProperty(ref _isDropDownVisible, value);
        }

        public bool ShowTabView
        {
            get => _showTabView;
            set => SetProperty(ref _showTabView, value);
        }

        public bool TopbarBackIconVisible
        {
            get => _topbarBackIconVisible;
            set => SetProperty(ref _topbarBackIconVisible, value);
        }

        public bool IsTopCustomToolBarVisible
        {
            get => _isTopCustomToolBarVisible;
            set => SetProperty(ref _isTopCustomToolBarVisible, value);
        }

        public Rectangle DropDownAbsoluteLayoutBound
        {
            get => _dropDownAbsoluteLayoutBound;
            set => SetProperty(ref _dropDownAbsoluteLayoutBound, value);
        }

        public bool IsToastMessageVisible
        {
            get => _isToastMessageVisible;
            set => SetProperty(ref _isToastMessageVisible, value);
        }

        public string PopupThumbImage
        {
            get => _popupThumbImage;
            set => SetProperty(ref _popupThumbImage, value);
        }

        /// <summary>
        /// Expression-bodied command properties build a new DelegateCommand on each read, so each
        /// binding gets its own instance; this one is virtual so a page can replace the back
        /// behaviour.
        /// </summary>
        public virtual DelegateCommand OnBackTapped => new DelegateCommand(OnBackTappedAction);
        public DelegateCommand OnHamburgerTapped => new DelegateCommand(OnHamburgerTappedTappedAction);
        private async void OnHamburgerTappedTappedAction()
        {
            await NavigationService.NavigateAsync("MorePage", true);
        }

        public DelegateCommand OnReminderIconTapped => new DelegateCommand(OnReminderIconTappedAction);
        public DelegateCommand OnSyncIconTapped => new DelegateCommand(OnSyncIconTappedAction);
        public DelegateCommand CloseToastCommand => new DelegateCommand(() => { CloseToastPopup(); });
        public DelegateCommand LogoutCommand => new DelegateCommand(async () => { await LogoutCommandAction(); });
        /// <summary>
        /// The command parameter is a page name; BottomMenuTappedAction compares it with the root
        /// page's type name to decide between popping to root and pushing.
        /// </summary>
        public ICommand BottomMenuTapped => new DelegateCommand<object>(BottomMenuTappedAction);

        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty(ref _canNavigate, value);
        }

        public bool ShowBackView
        {
            get => _showBackView;
            set => SetProperty(ref _showBackView, value);
        }

        public bool ShowSyncIcon
        {
            get => _showSyncIcon;
            set => SetProperty(ref _showSyncIcon, value);
        }

        /// <summary>
        /// Read on each access from the current platform settings; the logout, sync and
        /// device-configuration steps branch on it.
        /// </summary>
        public bool IsSpark => _platformSettings.MobileApplication == MobileApplicationEnum.Spark;

        private void CloseToastPopup()
        {
            IsToastMessageVisible = false;
        }
        /// <summary>
        /// Clears web-view cookies and the login service's session first, then takes one of two
        /// logout routes depending on the application flavour, and drops the busy flag at the end.
        /// </summary>
        private async Task LogoutCommandAction()
        {
            IsActivityInProgress = true;
            // remove cookies and log out to remove cached auth tokens
            await container.Resolve<IWebViewCookies>().RemoveCookiesAsync();
            await container.Resolve<ILoginService>()?.LogOutAsync();
            // Spark route: resets the mobile-configuration sync timestamp and writes the whole
            // ServiceConfig back as JSON under the identifier "1" before returning to the web-view
            // login.
            if (container.Resolve<IPlatformSettings>()?.MobileApplication == MobileApplicationEnum.Spark)
            {
                AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = null;
                string strServiceConfig = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
                container.Resolve<ISvcConfigDataService>().InsertOrUpdateSvcConfig(strServiceConfig, "1");

                // The shared menu text is kept when a culture has been saved and cleared only when
                // none exists.
                if (string.IsNullOrEmpty(Settings.SavedSelectedCulture))
                {
                    menuItems.Clear();
                }

                // This navigation is not awaited, so the busy flag below can clear before the
                // login page has appeared.
                NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage");
            }
            else
            {
                // handle B2C navigation
                await HandleB2C_JITNAVIGATION();
            }
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Deletes the three deep-linking keys from Application.Current.Properties only if each one
        /// exists, then persists the property store so the removal survives a restart.
        /// </summary>
        public async Task Remove_Deeplinking()
        {
            if (Application.Current.Properties.ContainsKey("IsDeeplinking"))
            {
                Application.Current.Properties.Remove("IsDeeplinking");
            }
            if (Application.Current.Properties.ContainsKey("DeeplinkingToken"))
            {
                Application.Current.Properties.Remove("DeeplinkingToken");
            }
            if (Application.Current.Properties.ContainsKey("DeeplinkingTokenExpiresIn"))
            {
                Application.Current.Properties.Remove("DeeplinkingTokenExpiresIn");
            }
            await Application.Current.SavePropertiesAsync();
        }

        /// <summary>
        /// Picks the login page from the stored "LoginURL" value and passes that value on as a
        /// navigation parameter. Only the two literal values shown lead to LoginPage, and only
        /// after deep-linking state has been cleared both in Properties and in Settings. Any other
        /// value, including null or empty, goes to LoginWebViewPage. The absolute
        /// "/NavigationPage/..." path replaces the navigation stack.
        /// </summary>
        public async Task HandleB2C_JITNAVIGATION()
        {
            var url = SecureStorage.GetAsync("LoginURL").Result;
            var parameters = new NavigationParameters
            {
                { "LoginURL", url }
            };

            if (url == "OktaCustomPage" || url == "MSAL")
            {
                await Remove_Deeplinking();
                Settings.IsDeeplinking = false;
                Settings.DeeplinkingToken = string.Empty;
                Settings.DeeplinkingTokenExpiresIn = 0;
                await NavigationService.NavigateAsync("/NavigationPage/LoginPage", parameters, useModalNavigation: false);
            }
            else
            {
                await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", parameters, useModalNavigation: false);
            }
        }

        /// <summary>
        /// Does nothing while ShowBackView is false; otherwise it pops one page.
        /// </summary>
        private async void OnBackTappedAction()
        {
            if (ShowBackView)
            {
                await NavigationService?.GoBackAsync();
            }
        }

        /// <summary>
        /// Full manual sync. It records the tap, checks connectivity in two stages (the app state
        /// must be Online, and only then is network reachability probed), then asks the user to
        /// confirm. After confirmation, pending submissions are pushed first, local sync markers
        /// and database entries are cleared, configuration, device data and checklists are
        /// downloaded again, and the app returns to the home page. When offline it shows the
        /// offline toast instead.
        /// </summary>
        private async void OnSyncIconTappedAction()
        {
            try
            {
                Settings.Container.Resolve<INavigationPerformanceMetricsService>().SyncClickedMetrics();
                var networkStateManager = Settings.Container.Resolve<INetworkStateManager>();
                var isOnline = AppConfig.AppConnectivityState == NetworkStates.Online;
                if (isOnline)
                {
                    isOnline = await networkStateManager.IsNetworkReachable(false);
                }
                if (isOnline)
                {
                    bool syncStatus = await Application.Current.MainPage.DisplayAlert(
                        AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_TITLE"),
                        string.Format(AppConfig.Translate.GetValue("SYNC_CONFIRMPOPUP_MESSAGE")),
                        AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_OK"),
                        AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_CANCEL"));
                    // The confirmation result is sent as a metrics event whether the user accepted
                    // or cancelled.
                    _navigationPerformanceMetricsService.SendEvent("On SyncTapped", syncStatus.ToString());
                    if (syncStatus)
                    {
                        IsActivityInProgress = true;
                        // If either submission step reports failure, the sync stops here; nothing
                        // is cleared or downloaded, and the finally block still turns the spinner
                        // off.
                        if (!await _checklistService.AutoSubmitPartialCompleteChecklistAsync())
                        {
                            return;
                        }

                        // Resubmitting the checklist if status is Submitting or Status is Offline. 
                        if (!await _checklistService.SubmitAllManuallySubmittedChecklistsAsync())
                        {
                            return;
                        }
                        //Making last sync checklist meta data values to null so Full Sync will Happens
                        Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                        Settings.LastFetchBluetoothCheck = null;
                        // Clearing happens only after both submission steps succeed, so unsent
                        // local checklists are pushed before the database is cleaned.
                        MGMDatabase.CleanupDatabaseEntries();
                        // re-download app configuration
                        await container.Resolve<ISvcConfigRestService>().FetchSvcConfigIfChanged("1");
                        // Platform settings are re-initialized after the service configuration has
                        // been fetched again.
                        _platformSettings.Initialize();
                        await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);
                        await _checklistDataService.DownloadChecklistTemplates(true);
                        await _checklistDataService.DownloadSubmittedChecklists();
                        await container.Resolve<ISvcConfigRestService>().FetchPyroMeterConfig(Settings.AppVersion);
                        //BluetoothDevices
                        SetSelectedPyrometerIfChanged();
                        await container.Resolve<ISettingsViewModel>().NavigateToHomePage();
                    }
                }
                else
                {
                    _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                }
            }
            catch (Exception ex)
            {
                // Any failure in the sequence is only logged; the user sees no message, and the
                // finally block clears the spinner.
                ex.Log(GetType().FullName, nameof(OnSyncIconTappedAction));
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        private async void OnReminderIconTappedAction()
        {
            await NavigationService.NavigateAsync("NotificationsPage");
        }

        /// <summary>
        /// The default does no work and completes once an empty delegate has run on the thread
        /// pool; derived view models override it to reload their data.
        /// </summary>
        public virtual async Task ReloadViewModelAsync(bool allowChecklistSelection = false)
        {
            await Task.Run(() =>
            {
            });
        }

        /// <summary>
        /// Empty Prism navigation and lifecycle hooks; subclasses override the ones they need.
        /// </summary>
        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            return Task.CompletedTask;
        }

        public virtual void OnNavigatingTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// If the tapped name matches the current root page, the stack is popped back to that root
        /// instead of pushing a second copy; any other name is pushed as a relative navigation.
        /// </summary>
        private async void BottomMenuTappedAction(object obj)
        {
            if (CanNavigateToRoot(obj))
            {
                await NavigationService.GoBackToRootAsync();
            }
            else
            {
                await NavigationService.NavigateAsync(obj.ToString());
            }
        }

        private bool CanNavigateToRoot(object obj)
        {
            // The cast requires MainPage to be a NavigationPage; any other page type throws
            // InvalidCastException here.
            var currentRootPage = ((NavigationPage)Application.Current.MainPage).RootPage;
            // string.Equals(object) is true only when obj is a string with the same value, e.g.
            // root type "HomePage" and parameter "HomePage"; a non-string parameter always gives
            // false.
            return currentRootPage.GetType().Name.Equals(obj);
        }

        /// <summary>
        /// Forces a re-login after the device has been back online. It clears the checklist
        /// metadata check so the next load is a full refresh, starts the auto-logout, and shows the
        /// explanatory alert. NavigateToLoginPage is async void and is not awaited, so the logout
        /// and the alert run at the same time, and both toggle IsActivityInProgress.
        /// </summary>
        public async void DisplayOfflineMoreThanTwelveHourPopup()
        {
            try
            {
                IsActivityInProgress = true;
                Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                NavigateToLoginPage();
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("BACK_ONLINE"),
                        Regex.Unescape(AppConfig.Translate.GetValue("AUTO_LOGOUT_MESSAGE_BACK_ONLINE")), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                IsActivityInProgress = false;
            }
            catch (Exception ex)
            {
                IsActivityInProgress = false;
                ex.Log(GetType().FullName, "DisplayOfflineMoreThanTwelveHourPopup");
            }
        }
        /// <summary>
        /// A toast is shown only if none is visible; a second call during the 3000 ms window is
        /// dropped, not queued. For example, two calls 1 s apart show only the first message, which
        /// hides at 3 s.
        /// </summary>
        public async Task DisplayToastMessage(string toastMessage, string imageName)
        {
            if (!IsToastMessageVisible)
            {
                IsToastMessageVisible = true;
                PopupText = toastMessage;
                PopupThumbImage = imageName;
                await Task.Delay(3000);
                IsToastMessageVisible = false;
            }
        }
        /// <summary>
        /// Async void so it can be handed to the alert service as a plain callback; it wraps the
        /// session-expired auto-logout in the busy flag.
        /// </summary>
        private async void NavigateToLoginPage()
        {
            IsActivityInProgress = true;
            await container.Resolve<ITimerAutoLogout>()?.AutoLogoutAfterSessionExpired();
            IsActivityInProgress = false;
        }
        /// <summary>
        /// Shown only when the app is not Offline. NavigateToLoginPage and RemainLoggedIn are
        /// passed as the two callbacks, in the same order as the "No" and "Yes" button labels.
        /// </summary>
        public void LaunchSessionTimeoutPage()
        {
            if (AppConfig.AppConnectivityState != NetworkStates.Offline)
            {
                Settings.Container.Resolve<IAutoLogOutAlert>()?
                    .Show(AppConfig.Translate.GetValue("AUTO_LOGOUT_ALERT"),
                    Regex.Unescape(AppConfig.Translate.GetValue("AUTO_LOGOUT_MESSAGE")),
                    AppConfig.Translate.GetValue("CHECKLIST_BTN_NO"),
                    AppConfig.Translate.GetValue("CHECKLSIT_BTN_YES"),
                    NavigateToLoginPage,
                    RemainLoggedIn);
            }
        }
        /// <summary>
        /// Bearer-token expiry: tears down local session state before the alert is shown. It clears
        /// the device-type flags, deep-linking state, session and stored password, stops the timers
        /// and blanks the user settings; the alert's OK action then routes to login through
        /// ReDirectToLogin. Skipped entirely when the app is Offline.
        /// </summary>
        public async void LaunchBeareTokenTimeoutPage()
        {
            if (AppConfig.AppConnectivityState != NetworkStates.Offline)
            {
                Settings.BYODDevice = false;
                Settings.StoreBasedDevice = false;
                await Remove_Deeplinking();
                Settings.IsDeeplinking = false;
                Settings.DeeplinkingToken = string.Empty;
                Settings.DeeplinkingTokenExpiresIn = 0;
                Settings.Container.Resolve<ISessionManager>().ClearSession();
                await Task.Run(async () =>
                {
                    return Settings.Container.Resolve<IAuthorizationHelper>().UpdateUserPassword(null);
                });
                TimerManager.Instance.UnRegisterTimerActivities();
                Settings.UserLogin = string.Empty;
                Settings.UserSessionToken = string.Empty;
                Settings.UserSessionId = string.Empty;
                Settings.FullName = string.Empty;
                Settings.RoleGroup = string.Empty;
                // Both network values follow the current connectivity: with Internet access the
                // mode becomes Auto and the state Online, without it the mode becomes Online and
                // the state Offline.
                AppConfig.ManualNetworkModes = Connectivity.NetworkAccess == NetworkAccess.Internet ? NetworkModes.Auto : NetworkModes.Online;
                AppConfig.AppConnectivityState = Connectivity.NetworkAccess == NetworkAccess.Internet ? NetworkStates.Online : NetworkStates.Offline;
                // Bear token gets expired return user to login page
                Settings.Container.Resolve<IAutoLogOutAlert>()?
                        .Show(AppConfig.Translate.GetValue("AUTO_LOGOUT_ALERT"),
                        Regex.Unescape(AppConfig.Translate.GetValue("AUTO_LOGOUT_MESSAGE")),
                        AppConfig.Translate.GetValue("OK"),
                        null,
                        ReDirectToLogin,
                        null);
                // The alert's texts were already evaluated as arguments above, so the alert is
                // unaffected; any later call to AppConfig.Translate.GetValue needs Translate to be
                // assigned again first.
                AppConfig.Translate = null;
            }
        }
        /// <summary>
        /// Resolves IViewModelBase from the container instead of using this instance, so the login
        /// routing runs on whichever view model is registered.
        /// </summary>
        private async void ReDirectToLogin()
        {
            await Settings.Container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
        }

        /// <summary>
        /// The alert is marshalled to the main thread because this can be called from background
        /// refresh work. The flag picks the message only: a service-unavailable text when set, a
        /// refresh-logout text otherwise. Both send the user through NavigateToLoginPage and are
        /// skipped while Offline.
        /// </summary>
        public void LaunchRefreshTimeoutPage(bool isfromAADByRefresh = false)
        {
            if (AppConfig.AppConnectivityState != NetworkStates.Offline)
            {
                // This ensures the UI work happens on the main thread.
                MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            if (isfromAADByRefresh)
                            {
                                Settings.Container.Resolve<IAutoLogOutAlert>()?
                                    .Show(AppConfig.Translate.GetValue("SERVICE_UNAVAILABLE_MESSAGE"),
                                        Regex.Unescape(AppConfig.Translate.GetValue("LOGIN_ALERT_ERROR")),
                                        AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"),
                                        null,
                                        NavigateToLoginPage,
                                        null);
                            }
                            else
                            {
                                Settings.Container.Resolve<IAutoLogOutAlert>()?
                                    .Show(AppConfig.Translate.GetValue("AUTO_LOGOUT_ALERT"),
                                        Regex.Unescape(AppConfig.Translate.GetValue("REFRESH_LOGOUT_MESSAGE")),
                                        AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"),
                                        null,
                                        NavigateToLoginPage,
                                        null);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });
            }
        }
        /// <summary>
        /// "Stay logged in" path: refreshes the current user, then makes sure the background timers
        /// are active. If they are not running, the five checklist timer activities are registered
        /// and started; if they are running, they are invoked once immediately. In both cases the
        /// auto-logout timer is registered afterwards.
        /// </summary>
        private async void RemainLoggedIn()
        {
            IsActivityInProgress = true;
            await Settings.Container.Resolve<ILoginService>()?.GetB2CCurrentUser(Settings.UserName);
            IsActivityInProgress = false;

            if (TimerManager.Instance.IsTimerActivitiesRunning == false)
            {
                var timerActivityChecklistStatusCheck =
                    Settings.Container.Resolve<ITimerActivityChecklistStatusCheck>();
                var timerActivityRefreshSubmitttedChecklists = Settings.Container
                    .Resolve<ITimerActivityRefreshSubmitttedChecklists>();
                var timerActivityPerformChecklistsRefresh = Settings.Container
                    .Resolve<ITimerActivityPerformChecklistsRefresh>();
                var timerActivityRefreshChecklistTemplates =
                    Settings.Container.Resolve<ITimerActivityRefreshChecklistTemplates>();
                var timerActivityAutoSubmitChecklists = Settings.Container
                    .Resolve<ITimerActivityAutoSubmitChecklists>();

                List<ITimerActivity> timerActivities = new List<ITimerActivity>
                {
                    timerActivityChecklistStatusCheck,
                    timerActivityRefreshSubmitttedChecklists,
                    timerActivityPerformChecklistsRefresh,
                    timerActivityRefreshChecklistTemplates,
                    timerActivityAutoSubmitChecklists
                };
                TimerManager.Instance.RegisterTimerActivities(timerActivities);
                TimerManager.Instance.StartTimerActivities();
            }
            else
            {
                TimerManager.Instance.InvokeTimerActivities();
            }
            var timerAutoLogout = Settings.Container.Resolve<ITimerAutoLogout>();
            TimerManager.Instance.RegisterTimerActivity(timerAutoLogout);
        }

        /// <summary>
        /// True for any non-empty stored login URL other than the custom-page value, so "MSAL" also
        /// returns true; false for null, empty or the custom-page value.
        /// </summary>
        public bool IsB2CLoginForBRASAFEN()
        {
            var url = SecureStorage.GetAsync("LoginURL").Result;
            if (!String.IsNullOrEmpty(url) && url != "OktaCustomPage")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs only when the saved pyrometer family name is no longer in the BluetoothDevices
        /// table and at least one device configuration row exists. It then chooses, in order: the
        /// first configuration's DefaultPyrometerV3 if that family is listed, otherwise the row
        /// flagged IsDefault, otherwise the first row, and re-registers the device. For example, if
        /// the saved name is "A", the table holds "B" and "C" with C flagged IsDefault, and the
        /// default is "D", the result is "C".
        /// </summary>
        public void SetSelectedPyrometerIfChanged()
        {
            try
            {
                var pyrometerList = MGMDatabase.DbConnection.Table<RalmeMex.Entities.BluetoothDevices>().ToList();
                var savedDevice = pyrometerList.Where(x => x.FamilyName == Settings.BluetoothDevice).ToList();
                // ToList never returns null, so in practice the empty count is what triggers the
                // reselection.
                if (savedDevice == null || savedDevice.Count == 0)
                {
                    var devicesConfigs = MGMDatabase.DbConnection.Table<RalmeMex.Entities.DeviceConfigurations>().ToList();
                    if (devicesConfigs != null && devicesConfigs.Count > 0)
                    {

                        if (pyrometerList.Any(x => x.FamilyName == devicesConfigs[0].DefaultPyrometerV3.ToString()))
                        {
                            Settings.BluetoothDevice = devicesConfigs[0].DefaultPyrometerV3.ToString();
                        }
                        else
                        {
                            RalmeMex.Entities.BluetoothDevices defaultPyrometer = pyrometerList.Where(x => x.IsDefault == true)
                                                                       .FirstOrDefault();
                            if (defaultPyrometer != null)
                            {
                                Settings.BluetoothDevice = defaultPyrometer.FamilyName.ToString();
                            }
                            else
                            {
                                Settings.BluetoothDevice = pyrometerList.FirstOrDefault().FamilyName;
                            }
                        }
                        container.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "SetSelectedPyrometerIfChanged");
            }

        }

        /// <summary>
        /// Prism calls this when the page is removed; subclasses override it to release
        /// subscriptions.
        /// </summary>
        public virtual void Destroy()
        {
            // Nothing to destroy in base class
        }


        public void GetCurrentPageLaunched(Page aPage = null)
        {
            //For future use if needed
        }

        /// <summary>
        /// This method try to finds any Manually and unsynced Checklist for Sync and sent to server
        /// </summary>
        private async Task ForceSync()
        {
            // Returns silently if no checklist service is registered, and only sends anything
            // while the app state is Online.
            var checklistService = Settings.Container.Resolve<IChecklistService>();
            if (checklistService is null)
            {
                return;
            }

            if (AppConfig.AppConnectivityState == NetworkStates.Online)
            {
                container?.Resolve<INavigationPerformanceMetricsService>()?.SendEvent("Force Sync Called", DateTime.Now.ToString()); // added for perfence testing
                // Order matters: manually submitted checklists are retried first, then partially
                // completed ones are auto-submitted, then unsynced reviews are sent.
                await checklistService.TrySubmitAllManuallySubmittedChecklistsAsync(true);
                await checklistService.AutoSubmitPartialCompleteChecklistAsync();
                await checklistService.SyncAllUnsyncedReviews();
            }
        }
        /// <summary>
        /// Counts two groups: unsynced submitted "Review and Signoff" records, plus unsynced
        /// inactive records with non-zero completion. For example, 2 such checklists and 1 such
        /// review give a badge of "3". The count is taken on the calling thread before any sync.
        /// When it is above zero, ForceSync runs first on the main thread and the badge is then set
        /// to that earlier count.
        /// </summary>
        public void GetUnsyncedChecklists()
        {
            var notificationsViewModel = Settings.Container.Resolve<INotificationsViewModel>();
            if (notificationsViewModel is null)
            {
                return;
            }
            var submittedChecklist = _checklistInstanceStorageService.FindAll();
            var reviewCount = submittedChecklist.ToList().Where(t => t.ScheduleRecurrenceType == "Review and Signoff" && t.IsServersynched == false && t.SubmissionStatus == SubmissionStatus.Submitted.ToString()).Count();
            var unsubmittedListsCount = (submittedChecklist.ToList().Where(t => t.IsServersynched == false && t.CompletionPercent != 0 && t.IsActive == false).Count()) + reviewCount;
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (unsubmittedListsCount > 0)
                {
                    // added to find and update any Manually unsynced Checklists
                    await ForceSync();
                    notificationsViewModel.UnsyncedCount = unsubmittedListsCount.ToString();
                    notificationsViewModel.ShowBadge = true;
                }
                else
                {
                    notificationsViewModel.UnsyncedCount = unsubmittedListsCount.ToString();
                    notificationsViewModel.ShowBadge = false;
                }
            });
        }

        /// <summary>
        /// Same counting rules as GetUnsyncedChecklists, but it only updates the badge on the main
        /// thread and never starts a sync, so the result is "0" with no badge when nothing is
        /// pending.
        /// </summary>
        public void HandleBadgeCount()
        {
            var notificationsViewModel = Settings.Container.Resolve<INotificationsViewModel>();
            if (notificationsViewModel is null)
            {
                return;
            }
            var submittedChecklist = _checklistInstanceStorageService.FindAll();
            var reviewCount = submittedChecklist.ToList().Where(t=> t.ScheduleRecurrenceType == "Review and Signoff" && t.IsServersynched == false && t.SubmissionStatus == SubmissionStatus.Submitted.ToString()).Count();
            var unsubmittedListsCount = (submittedChecklist.ToList().Where(t => t.IsServersynched == false && t.CompletionPercent != 0 && t.IsActive == false).Count()) + reviewCount;
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (unsubmittedListsCount > 0)
                {
                    notificationsViewModel.UnsyncedCount = unsubmittedListsCount.ToString();
                    notificationsViewModel.ShowBadge = true;
                }
                else
                {
                    notificationsViewModel.UnsyncedCount = unsubmittedListsCount.ToString();
                    notificationsViewModel.ShowBadge = false;
                }
            });
        }
    }
}
