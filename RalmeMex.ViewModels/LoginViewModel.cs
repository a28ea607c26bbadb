/*
 * Drives the login screen from sign-in through to the first home page. ProcessLogin chooses one of
 * four paths: offline use of cached data, a username/password or code sign-in through the login
 * service, MSAL B2C interactive sign-in, or reuse of a still-valid session. On success it checks
 * the bearer token and refreshes languages, then runs ProcessUserNavigation, HandleNavigation and
 * the store-selection helpers, which end in NavigateToHomePage. NavigateToHomePage runs the
 * timezone, configuration, version, clock-status and checklist steps before it queues the manager
 * or associate home page. Most decisions read and write the static Settings and AppConfig, so
 * changing the order of calls changes what later steps see.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.Common.Localization;
using RalmeMex.Common.Resources;
using RalmeMex.Models.JalvaviaClockStatusModels;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Services;
using AlviRel.Agent;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Interfaces;
using Microsoft.AppCenter.Analytics;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Plugin.BLE.Abstractions.Contracts;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using LocalizedAppConstantLanguage = RalmeMex.Models.LocalizedAppConstantLanguage;
using Notification = RalmeMex.Models.Notification;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// LoginViewModel Processing all the function and method to provide user to Login
    /// Navigate to userhomepage after completing Login process
    /// </summary>
    public class LoginViewModel : BaseViewModel, ILoginViewModel
    {
        #region readonly fields

        private readonly INotificationService _notificationService;
        private readonly ILoginService _loginService;
        /// <summary>
        /// Registered with TimerManager by both the online and the offline home-page paths,
        /// whichever role is logged in.
        /// </summary>
        private readonly ITimerAutoLogout _autoLogoutTimer;
        private readonly IDeviceConfigurationsService _deviceConfigurationService;
        /// <summary>
        /// This field and the four timer fields after it are registered together as one list in
        /// RegisterTimerActivities, after TimerManager has been started.
        /// </summary>
        private readonly ITimerActivityChecklistStatusCheck _timerActivityChecklistStatusCheck;
        private readonly ITimerActivityRefreshSubmitttedChecklists _timerActivityRefreshSubmittedChecklists;
        private readonly ITimerActivityPerformChecklistsRefresh _timerActivityPerformChecklistsRefresh;
        private readonly ITimerActivityRefreshChecklistTemplates _timerActivityRefreshChecklistTemplates;
        private readonly ITimerActivityAutoSubmitChecklists _timerActivityAutoSubmitChecklists;
        /// <summary>
        /// Supplies the bearer token and its expiry, and is cleared whenever a login finds the
        /// stored session invalid, so a later GetToken call starts from an empty session.
        /// </summary>
        private readonly ISessionManager _sessionManager;
        /// <summary>
        /// Assigned from Settings.Container at the end of the constructor, after
        /// InitializeSuggestionItems has run, so code reached synchronously from that call must not
        /// resolve through this field.
        /// </summary>
        private readonly IContainerProvider _container;
        private readonly IPageDialogService _dialogService;
        private readonly IStoreSelectionService _storeSelectionService;
        private readonly ILanguageService _languageService;
        private readonly IAppSupportService _appSupportService;
        private readonly IAcceptTermsOfUseService _acceptTermsOfUseService;
        /// <summary>
        /// Unregistered when a blocking clock status is found, and registered again while the
        /// status still needs polling or the device is offline.
        /// </summary>
        private readonly ITimerActivityCheckClockStatus _timerActivityCheckClockStatus;
        private readonly ILoggingService _loggingService;
        /// <summary>
        /// Shows the clock-status alert, whose OK action logs the user out through
        /// NavigateToLoginPage.
        /// </summary>
        private readonly IAutoLogOutAlert _autoLogoutAlert;

        #endregion

        #region private fields

        /// <summary>
        /// Used only by SetGpsPosition, when the saved device coordinates are still zero.
        /// </summary>
        private IGeoLocationService _geoLocationService;
        /// <summary>
        /// Set when the timezone mismatch page is opened, and consumed once by
        /// LoginIfSessionStillValid so the next appearance of the login page does not start a
        /// silent re-login.
        /// </summary>
        private bool TimeMismatchPageVisited;
        /// <summary>
        /// Holds the last authentication result. Its Stores list decides between the store picker
        /// and the home page, and the synthetic profile built for a still-valid session has no
        /// stores.
        /// </summary>
        private UserProfileData UserProfileData;
        /// <summary>
        /// Computed once in InitializeSuggestionItems from the platform setting, and read by almost
        /// every branch below to split the Spark flow from the others.
        /// </summary>
        public bool IsSpark { get; set; }
        /// <summary>
        /// Chooses between an interactive B2C prompt and reuse of the stored bearer token in
        /// ProcessLogin, and decides whether HandleResetBYOD keeps the device binding.
        /// </summary>
        private bool isfromdeeplinking;
        /// <summary>
        /// Set before a silent re-login in LoginIfSessionStillValid, and cleared once
        /// NavigateToHomePage passes its timezone block or the offline path has finished.
        /// </summary>
        private bool IsValidSessionRelogin;
        /// <summary>
        /// Starts true. ProcessLogin sets it false at the start and sets it back on most exits.
        /// </summary>
        private bool _isLoginButtonEnabled = true;
        private bool _isOfflinePopupVisible;

        #endregion

        #region public parameter

        private string _sparkLoginURL;
        /// <summary>
        /// Holds either a sign-in page URL or one of the markers "MSAL" and "OktaCustomPage". Those
        /// markers send navigation to LoginPage instead of LoginWebViewPage.
        /// </summary>
        private string _companyLoginURL;
        /// <summary>
        /// Passed to AuthenticateUser and saved in secure storage after a successful company login.
        /// A non-empty value also selects the error handling used for company sign-in.
        /// </summary>
        private string _companyPolicyName;
        private bool _onSparkError_Popup;
        private string _password;
        private string _username;
        /// <summary>
        /// Filled from the comma-separated Settings.LoggedInUsers, one entry per name, for the
        /// username autocompletion.
        /// </summary>
        private List<AutoCompletionModel> _suggestionItems;
        private LocalizedAppConstantLanguage _selectedLanguage;
        private List<LocalizedAppConstantLanguage> _languageList;
        private List<Notification> _notifications;
        private bool _isLanguagePickerEnabled;
        
        #endregion

        #region constructor

        /// <summary>
        /// Stores the injected services and subscribes to the view model's own LanguageChange
        /// event. It then prepares suggestions, the language picker and the offline popup, and
        /// marks app initialisation as finished.
        /// </summary>
        public LoginViewModel(INavigationServiceExtension navigationService, ILoginService loginService,
            ITimerActivityChecklistStatusCheck timerActivityChecklistStatusCheck,
            ITimerActivityRefreshSubmitttedChecklists timerActivityRefreshSubmittedChecklists,
            ITimerActivityRefreshChecklistTemplates timerActivityRefreshChecklistTemplates,
            ITimerActivityPerformChecklistsRefresh timerActivityPerformChecklistsRefresh,
            INotificationService notificationService, ITimerAutoLogout autoLogoutTimer,
            IDeviceConfigurationsService deviceConfigurationService,
            ITimerActivityAutoSubmitChecklists timerActivityAutoSubmitChecklists,
            IPageDialogService dialogService,
            ISessionManager sessionManager,
            INavigationPerformanceMetricsService navigationPerformanceMetricsService,
            IStoreSelectionService storeSelectionService,
            ILanguageService languageService,
            IAppSupportService appSupportService,
            IAcceptTermsOfUseService acceptTermsOfUseService,
            ITimerActivityCheckClockStatus timerActivityCheckClockStatus,
            ILoggingService loggingService, IAutoLogOutAlert autoLogoutAlert,
            IGeoLocationService geoLocationService)
        {
            _loginService = loginService;
            NavigationService = navigationService;

            _notificationService = notificationService;
            _autoLogoutTimer = autoLogoutTimer;

            _deviceConfigurationService = deviceConfigurationService;

            _timerActivityChecklistStatusCheck = timerActivityChecklistStatusCheck;
            _timerActivityRefreshSubmittedChecklists = timerActivityRefreshSubmittedChecklists;
            _timerActivityRefreshChecklistTemplates = timerActivityRefreshChecklistTemplates;
            _timerActivityPerformChecklistsRefresh = timerActivityPerformChecklistsRefresh;

            _timerActivityAutoSubmitChecklists = timerActivityAutoSubmitChecklists;
            _dialogService = dialogService;

            _sessionManager = sessionManager;
            _storeSelectionService = storeSelectionService;

            _languageService = languageService;
            _appSupportService = appSupportService;

            _acceptTermsOfUseService = acceptTermsOfUseService;
            _timerActivityCheckClockStatus = timerActivityCheckClockStatus;
            _autoLogoutAlert = autoLogoutAlert;
            _loggingService = loggingService;
            _geoLocationService = geoLocationService;
            // Starts empty so that GetLocalNotifications can append to it without a null check.
            Notifications = new List<Notification>();
            // The SelectedLanguage setter raises this event with the language code as the sender,
            // and OnLanguageCultureChanged reads that sender as a string.
            LanguageChange += OnLanguageCultureChanged;
            InitializeSuggestionItems();
            _container = Settings.Container;
            _navigationPerformanceMetricsService.EndAppInit();
        }

        #endregion

        #region Public properties

        public MobileApplicationEnum AppName => _platformSettings.MobileApplication;

        public string DeviceId => Settings.DeviceId;

        /// <summary>
        /// Outside production the environment name is prefixed. With Environment "Dev" the text is
        /// "Dev - " followed by the app version. The comparison ignores case, so "prod" and "PROD"
        /// both count as production and show the bare version.
        /// </summary>
        public string AppVersion
        {
            get
            {
                if (!_platformSettings.Environment.Equals("Prod", StringComparison.CurrentCultureIgnoreCase))
                {
                    return _platformSettings.Environment + " - " + Settings.AppVersion;
                }

                return Settings.AppVersion;
            }
        }

        /// <summary>
        /// Read straight from the login service on each get; nothing in this class caches it.
        /// </summary>
        public bool IsLoggedOut => _loginService.IsLoggedOut;

        /// <summary>
        /// Raised by OnLoginError for non-Spark apps, carrying the AuthenticationStatus that made
        /// the login fail.
        /// </summary>
        public event LoginErrorEventHandler LoginError;

        /// <summary>
        /// Raised only through OnSetupRequired, which logs any exception thrown by a subscriber.
        /// </summary>
        public event EventHandler SetupRequired;

        /// <summary>
        /// Raised after a manager's notifications have been fetched and appended to Notifications.
        /// </summary>
        public event EventHandler OnNotificationsPopulated;

        /// <summary>
        /// Raised together with OnSparkError_Popup when a Spark login fails, in place of
        /// LoginError.
        /// </summary>
        public event EventHandler UrlChange;

        public event EventHandler LanguageChange;

        /// <summary>
        /// Shown by OfflinePopup for five seconds when the device has no internet access.
        /// </summary>
        public bool IsOffLinePopupVisible
        {
            get => _isOfflinePopupVisible;
            set => SetProperty(ref _isOfflinePopupVisible, value, nameof(IsOffLinePopupVisible));
        }

        public string SparkLoginURL
        {
            get => _sparkLoginURL;
            set
            {
                _sparkLoginURL = value;
                RaisePropertyChanged("SparkLoginURL");
            }
        }

        /// <summary>
        /// Set from the "LoginURL" navigation parameter. ProcessLogin saves it in secure storage
        /// after the first successful company login.
        /// </summary>
        public string CompanyLoginURL
        {
            get => _companyLoginURL;
            set
            {
                _companyLoginURL = value;
                RaisePropertyChanged("CompanyLoginURL");
            }
        }

        public string CompanyPolicyName
        {
            get => _companyPolicyName;
            set
            {
                _companyPolicyName = value;
                RaisePropertyChanged("CompanyPolicyName");
            }
        }

        /// <summary>
        /// Set to true by OnLoginError for Spark. Nothing in this class sets it back to false.
        /// </summary>
        public bool OnSparkError_Popup
        {
            get => _onSparkError_Popup;
            set
            {
                _onSparkError_Popup = value;
                RaisePropertyChanged("OnSparkError_Popup");
            }
        }

        /// <summary>
        /// Acts as the re-entry flag of NavigateToHomePage, and is reset before the timezone
        /// mismatch page is opened.
        /// </summary>
        public bool IsLoginTapped { get; set; }

        public bool IsLoginButtonEnabled
        {
            get => _isLoginButtonEnabled;
            set
            {
                _isLoginButtonEnabled = value;
                RaisePropertyChanged("IsLoginButtonEnabled");
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Besides notifying the view, every assignment copies the value into
        /// AppConfig.LoggedInUser, including the reset done in
        /// FetchAndInitializeAppStringLocalization.
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                RaisePropertyChanged("Username");
                RalmeMex.Common.AppConfig.LoggedInUser = _username;
            }
        }


        public List<AutoCompletionModel> SuggestionItems
        {
            get => _suggestionItems;
            set
            {
                _suggestionItems = value;
                RaisePropertyChanged("SuggestionItems");
            }
        }

        public LocalizedAppConstantLanguage SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                // Changing language clears menu items and raises LanguageChange only when the
                // service accepts the language code.
                if (_selectedLanguage != value)
                {
                    _selectedLanguage = value;
                    // Menu items are cleared on any change of value, even when the new language is
                    // null or the service rejects its code.
                    menuItems.Clear();
                    if (_selectedLanguage != null && _loginService.AssignSelectedLanguageConfig(_selectedLanguage.LanguageCode))
                    {
                        Utility.APPDLOGSendEvent("Item Selected -", "Login Screen - Language Selected - " + _selectedLanguage.LanguageDisplayName);
                        _navigationPerformanceMetricsService.SendEvent("Language Selection", _selectedLanguage.LanguageDisplayName);
                        // This timestamp is what FetchAndInitializeAppStringLocalization uses to
                        // fall back to the most recently chosen language when the saved culture
                        // has no match.
                        _selectedLanguage.LastSelectedDateTime = DateTime.Now;
                        LanguageChange?.Invoke(_selectedLanguage.LanguageCode, EventArgs.Empty);
                    }
                    RaisePropertyChanged("SelectedLanguage");
                }
            }
        }

        /// <summary>
        /// Replaced as a whole list, so the picker is notified only when a new list is assigned,
        /// not when items change.
        /// </summary>
        public List<LocalizedAppConstantLanguage> LanguageList
        {
            get => _languageList;
            set
            {
                _languageList = value;
                RaisePropertyChanged("LanguageList");
            }
        }

        public List<Notification> Notifications
        {
            get => _notifications;
            set
            {
                _notifications = value;
                RaisePropertyChanged("Notifications");
            }
        }
        /// <summary>
        /// Follows connectivity: the picker is enabled only while the device has internet access.
        /// It is updated at construction and on each connectivity change while the page is shown.
        /// </summary>
        public bool IsLanguagePickerEnabled
        {
            get => _isLanguagePickerEnabled;
            set => SetProperty(ref _isLanguagePickerEnabled, value, nameof(IsLanguagePickerEnabled));
        }

        #endregion

        #region public delegate commands

        /// <summary>
        /// Created on first access. Each execution runs ProcessLogin with no code and no B2C
        /// response, which selects the username/password path when no B2C client exists.
        /// </summary>
        public DelegateCommand LoginCommand
        {
            get => _loginCommand ?? (_loginCommand = new DelegateCommand(async () =>
                       {
                           await ProcessLogin();
                       }));
            set => _loginCommand = value;
        }

        #endregion

        #region public delegate commands

        /// <summary>
        /// Created on first access, and runs ContactLabelTapped to open the support page or the
        /// offline alert.
        /// </summary>
        public DelegateCommand ContactLabelCommand
        {
            get => _contactLabelCommand ?? (_contactLabelCommand = new DelegateCommand(async () =>
                      {
                          await ContactLabelTapped();
                      }));
            set => _contactLabelCommand = value;
        }

        #endregion

        #region private property

        private DelegateCommand _loginCommand;
        private DelegateCommand _contactLabelCommand;
        private string _selectedCompany;
        private string _selectedBrand;
        private bool _IsB2CNotSupported;
        #endregion

        #region Public methods

        /// <summary>
        /// Runs once from the constructor. OfflinePopup is not awaited here, so the constructor
        /// does not wait for the five-second popup delay.
        /// </summary>
        private void InitializeSuggestionItems()
        {
            OfflinePopup();
            SetLanguagePickerEnableDisable();
            // Must be set before the branches below, which read it to choose between the Spark and
            // non-Spark setup.
            IsSpark = _platformSettings.MobileApplication == MobileApplicationEnum.Spark;

            List<string> previousUsers = new List<string>();
            // Only NotImplementedException is caught here. Any other exception from reading the
            // setting leaves the constructor.
            try
            {
                if (Settings.LoggedInUsers.Length > 0)
                {
                    // Example: "userA,userB" gives two suggestions. "userA,,userB" also yields an
                    // empty entry, because Split keeps empty parts.
                    previousUsers = Settings.LoggedInUsers.Split(',').ToList();
                }
            }
            catch (NotImplementedException ee)
            {
                Console.WriteLine(ee.Message);
            }

            // Writes the field, not the property, so the view is not notified of this first list.
            _suggestionItems = new List<AutoCompletionModel>();
            foreach (var prevUser in previousUsers)
            {
                _suggestionItems.Add(new AutoCompletionModel { UserName = prevUser });
            }

            // Non-Spark logins without a B2C client load the language list here. The call is not
            // awaited, so construction finishes before the languages arrive.
            if (!IsSpark && AppConfig.AuthenticationClient == null)
            {
                FetchAndInitializeAppStringLocalization();
            }

            if (IsSpark)
            {
                // Spark copies the environment from the service configuration into settings at
                // startup.
                Settings.SelectedEnv = AppConfig.ServiceConfig.Environment;
            }
        }

        /// <summary>
        /// A null metrics service makes this call do nothing.
        /// </summary>
        public void TrackAuthenticationAppInsight(string message, string results)
        {
            _navigationPerformanceMetricsService?.webviewURLClickedMetrics(message, results);
        }

        public void TrackEventLoginAppInsight(string message)
        {
            _navigationPerformanceMetricsService?.SendEvent(message, message);
        }


        #endregion

        #region Private methods

        /// <summary>
        /// An async void event handler, so nothing awaits it. Any exception is swallowed, and the
        /// activity indicator is cleared in the finally block on every path.
        /// </summary>
        private async void OnLanguageCultureChanged(object sender, EventArgs e)
        {
            try
            {
                IsActivityInProgress = true;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    // The culture is stored only on Android and iOS. On other platforms the event
                    // changes nothing here.
                    if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
                    {
                        // With a culture already set, the login page is reloaded for the custom
                        // sign-in page after a one-second delay so the new language applies.
                        if (Settings.SelectedCulture != string.Empty)
                        {
                            Settings.SelectedCultureChanged = true;
                            Settings.SelectedCulture = sender as string;
                            await Task.Delay(1000);
                            // Example: with the URL set to "OktaCustomPage", the page is rebuilt
                            // from the navigation root with that marker passed back as LoginURL,
                            // so the new page instance takes the same custom sign-in branch.
                            if (!string.IsNullOrEmpty(_companyLoginURL) && _companyLoginURL == "OktaCustomPage")
                            {
                                var LoginURL = _companyLoginURL;
                                var navigationParameters = new NavigationParameters
                                {
                                    { "LoginURL",   LoginURL }
                                };
                                await NavigationService.NavigateAsync("/NavigationPage/LoginPage", navigationParameters,false);
                            }
                        }
                        else
                        {
                            Settings.SelectedCultureChanged = true;
                            Settings.SelectedCulture = sender as string;
                        }
                    }
                });
            }
            catch (Exception)
            {
                // do not throw an exception.
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// Subscribed in OnNavigatedTo and removed in OnNavigatedFrom, so the picker follows
        /// connectivity only while this page is shown.
        /// </summary>
        private async void OnNetworkStatusChanged(object sender, EventArgs e)
        {
            IsLanguagePickerEnabled = Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// ProcessLogin calls this with the default false. OnNavigatedTo and
        /// LoginIfSessionStillValid pass true after the terms page reports acceptance.
        /// </summary>
        private async Task ProcessUserNavigation(bool acceptTerms = false)
        {
            // A true argument means terms were already accepted elsewhere, so the terms service is
            // not queried again.
            var accepted = acceptTerms ? acceptTerms : await ConfirmAcceptTermsAsync();
            if (!accepted)
            {
                // With no corporate identifier the declined/pending state ends the session.
                // Otherwise the session stays so the terms page can continue via the event.
                if (string.IsNullOrEmpty(Settings.AssignedCorporateIdentifier))
                {
                    await _loginService.LogOutAsync();
                }
                return;
            }
                // Reached only when terms were accepted or none were pending. Otherwise navigation
                // resumes later through the terms event or the return to this page.
                await HandleNavigation();
        }

        /// <summary>
        /// Auditors with more than one store, or with no assigned store, go through store
        /// selection. A single store's name is copied into settings first.
        /// </summary>
        private async Task HandleNavigation()
        {
            // Roles are compared with the enum descriptions. A role that matches neither the
            // auditor nor the manager description leads to no navigation from this method.
            if (Settings.UserRole == ChecklistRole.Auditor.GetDescription())
            {
                // Only these flows fill UserProfileData.Stores. Other auditor logins go directly
                // to the device-type check.
                if (AppConfig.IsJITB2C || AppConfig.AuthenticationClient != null || IsSpark)
                {
                    if (string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) || (UserProfileData != null && UserProfileData.Stores != null && UserProfileData.Stores.Count() > 1))
                    { 
                        await HandleNavigatingSelectStore();
                    }
                    else
                    {
                        if (UserProfileData != null && UserProfileData.Stores != null && UserProfileData.Stores.Count() == 1)
                        {
                            // With exactly one store the name comes from its first and only entry,
                            // so later screens can show it without a picker.
                            Settings.AssignedStoreName = UserProfileData.Stores[0].LocationName;
                        }
                        await HandleAssociateNaviagtion();
                    }
                }
                else
                {
                    await HandleAssociateNaviagtion();
                }
                
            }
            else if (Settings.UserRole == ChecklistRole.Manager.GetDescription())
            {
                // A different user on the same device invalidates the last metadata check times,
                // which forces a full refresh.
                if (Settings.UserRole == ChecklistRole.Manager.GetDescription() && AppConfig.AppPreviousUserName != Settings.UserName)
                {
                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                    Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
                }
                // Managers always pass through the store-selection helper, which still goes
                // straight home when the device already has a single assigned store.
                await HandleNavigatingSelectStore();
            }
        }

        /// <summary>
        /// A shared device, neither store-based nor BYOD, goes through store selection. A device
        /// already bound to a store or owned by the user goes home directly.
        /// </summary>
        private async Task HandleAssociateNaviagtion()
        {
            if (!Settings.StoreBasedDevice && !Settings.BYODDevice)
            {
                await HandleNavigatingSelectStore();
            }
            else
            {
                await NavigateToHomePage();
            }
        }

        private async Task HandleNavigatingSelectStore()
        {
            // The store picker applies to shared devices (neither store-based nor BYOD), and to
            // Spark users with no store. A device that already has a single store is marked
            // store-based and goes straight home.
            if ((!Settings.StoreBasedDevice && !Settings.BYODDevice) || (IsSpark && string.IsNullOrEmpty(Settings.AssignedStoreIdentifier)))
            {
                // The picker is needed when no store is assigned yet, or when the profile lists
                // more than one store to choose from.
                if (string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) || (UserProfileData != null && UserProfileData.Stores != null && UserProfileData.Stores.Count() > 1))
                {
                    // Zero latitude and longitude are taken to mean no position was recorded yet.
                    // A GPS failure does not stop navigation to the store picker.
                    if (Math.Abs(Settings.DeviceLatitude) < double.Epsilon && Math.Abs(Settings.DeviceLongitude) < double.Epsilon)
                    {
                        try
                        {
                            await SetGpsPosition();
                        }
                        catch (Exception ex)
                        {
                            ex.Log(GetType().FullName);
                        }
                    }

                    // The navigation is queued on the main thread, so this method returns before
                    // the store picker appears.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var navigationParameters = new NavigationParameters();

                        if (UserProfileData != null && UserProfileData.Stores != null && UserProfileData.Stores.Count() > 1)
                        {

                            if (IsSpark || AppConfig.IsJITB2C || AppConfig.AuthenticationClient != null)
                            {
                                // The store list is passed as JSON only for the B2C, JIT B2C and
                                // Spark flows.
                                var stores = JsonConvert.SerializeObject(UserProfileData.Stores);
                                navigationParameters.Add("B2CStores", stores);
                            }
                        }
                        // Clearing both check times makes the later NavigateToHomePage take its
                        // first-login branch, which only initialises device configuration.
                        Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                        Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
                        _navigationPerformanceMetricsService.PageInitStarted("LoginPage", "ManagerHomePage", "StoreAssignmentPage");
                        // A relative page name, so the picker is pushed on top of the login page
                        // rather than replacing the stack.
                        await NavigationService.NavigateAsync("StoreAssignmentPage", navigationParameters, false);
                    });
                }
                else
                {
                    // The single assigned store is treated as a binding. Because the flag is saved
                    // in settings, later logins on this device take the store-based path.
                    Settings.StoreBasedDevice = true;
                    await NavigateToHomePage();
                }
            }
            else
            {
                await NavigateToHomePage();
            }
        }

        private async Task<bool> ConfirmAcceptTermsAsync()
        {
            // A null response is handled by the null-conditional below, and counts as having no
            // terms to accept.
            var acceptTermsOfUseResponse = await _acceptTermsOfUseService.GetAcceptTerms();
            // An empty or missing terms URL means nothing to accept, and the login continues.
            // Otherwise the terms page is opened and the return value is false, so the caller
            // stops. The subscribed event resumes navigation after acceptance.
            var pageNeedsToBeNavigated = string.IsNullOrWhiteSpace(acceptTermsOfUseResponse?.Url);
            if (!pageNeedsToBeNavigated)
            {
                // The handler is removed in NavigateToHomePage. Each pending terms prompt adds one
                // subscription until then.
                Common.ChecklistEvents.AccpetTremsandCondtion += ChecklistEvents_AccpetTremsandCondtion;
                var param = new NavigationParameters();
                // The whole response is passed under the key "AcceptTermsOfUseResponse", the name
                // of its type.
                param.Add(nameof(AcceptTermsOfUseResponse), acceptTermsOfUseResponse);
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await NavigationService.NavigateAsync("AcceptTermsOfUse", param, false);
                });
            }

            return pageNeedsToBeNavigated;
        }

        /// <summary>
        /// An async void handler for the terms event. It repeats the store and home-page decision
        /// and does not check the terms again.
        /// </summary>
        private async void ChecklistEvents_AccpetTremsandCondtion(object sender, EventArgs e)
        {
            await HandleNavigation();
        }

        /// <summary>
        /// Medium accuracy is requested. Every failure is swallowed here, so the caller's catch
        /// does not see location errors and the coordinates stay at zero.
        /// </summary>
        private async Task SetGpsPosition()
        {
            try
            {
                var position = await _geoLocationService.GetLocationAsync(GeolocationAccuracy.Medium);

                // A null position leaves both coordinates at zero, so the next login that reaches
                // the store picker tries again.
                if (position != null)
                {
                    Settings.DeviceLatitude = position.Latitude;
                    Settings.DeviceLongitude = position.Longitude;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The default error code is LoginFailed. Both analytics calls run before the event is
        /// raised, whatever the app type.
        /// </summary>
        private void OnLoginError(AuthenticationStatus errorCode = AuthenticationStatus.LoginFailed)
        {
            _navigationPerformanceMetricsService.SendEvent("OnLogin Error", errorCode.ToString());
            Utility.APPDLOGSendEvent("Item Selected -", "Login Screen - Login - Failed - " + errorCode.ToString());
            try
            {
                if (IsSpark)
                {
                    OnSparkError_Popup = true;
                    UrlChange?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    // Non-Spark apps get the status code in the event arguments, so the view can
                    // pick its message from it.
                    var eventArgs = new LoginErrorEventArgs
                    {
                        ErrorCode = errorCode
                    };
                    LoginError?.Invoke(this, eventArgs);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        private void OnSetupRequired()
        {
            try
            {
                SetupRequired?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }


        /// <summary>
        /// Offline, only the translated offline alert is shown. Online, the support page opens only
        /// when a URL is found.
        /// </summary>
        private async System.Threading.Tasks.Task ContactLabelTapped()
        {
            Utility.APPDLOGSendEvent("Item Selected -", "Login Screen - Send Us A Message");
            if (AppConfig.AppConnectivityState == NetworkStates.Online)
            {
               // The URL from device configuration takes priority. A missing configuration or URL
               // falls back to the platform service request URL, and if both are empty nothing
               // happens.
               var webServiceUrl = DeviceConfigurationsManager.Configuration?.SendUsMessageUrl ?? _platformSettings?.ServiceRequestUrl;
                if (!string.IsNullOrEmpty(webServiceUrl))
                {
                    NavigationParameters param = new NavigationParameters();
                    param.Add("SourceSupportUrl", webServiceUrl);

                    await NavigationService.NavigateAsync("SupportWebViewPage", param, false);
                }
            }
            else
            {
                await _dialogService.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }
        }

        /// <summary>
        /// Removes the three deep-link keys from the persisted application properties, skipping any
        /// that are absent, and then saves the properties so the removal survives a restart.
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
        /// An async void method, so its callers cannot await it. Failures anywhere inside are
        /// logged, and the activity indicator is cleared after the catch on every path.
        /// </summary>
        public async void FetchAndInitializeAppStringLocalization()
        {
            var tokenExpires = DateTime.UtcNow;
            try
            {
               
                // Previous usernames come from a comma-separated setting. An empty setting gives
                // no suggestions.
                Username = Settings.UserName != string.Empty ? Settings.UserName : string.Empty;
                // The password is always cleared here. The only refill in this class is
                // LoginIfSessionStillValid, which uses the stored password for a silent login.
                Password = "";

                // A sign-in page that resumes a sign-in after the terms keeps the role it set.
                if (string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) && !AcceptTermsOfUseViewModel.AcceptedTerms)
                {
                    Settings.UserRole = string.Empty;
                }

                List<string> previousUsers = new List<string>();
                if (Settings.LoggedInUsers.Length > 0)
                {
                    previousUsers = Settings.LoggedInUsers.Split(',').ToList();
                }

                // _suggestionItems was created in InitializeSuggestionItems before this method is
                // first reached, so Clear works on an existing list. The view is not notified,
                // because the field is written directly.
                _suggestionItems.Clear();
                foreach (var prevUser in previousUsers)
                {
                    _suggestionItems.Add(new AutoCompletionModel { UserName = prevUser });
                }

                IsActivityInProgress = true;
                // A null language list makes the Where call below throw, and the exception ends in
                // the catch of this method.
                var languages = await _languageService.DefaultLanguages();
                LocalizedAppConstantLanguage selectedLanguageFromDb = null;
                // Prefer the saved culture, then the most recently selected language, then the
                // first in the list.
                selectedLanguageFromDb = languages.Where(x => x.LanguageCode == Settings.SelectedCulture).FirstOrDefault();

                // The list is assigned before a selection is made, so the picker already contains
                // the item that the SelectedLanguage setter will select.
                LanguageList = languages;

                if (LanguageList != null && LanguageList.Count > 0)
                {
                    LocalizedAppConstantLanguage selectedLanguage = null;

                    if (selectedLanguageFromDb != null)
                    {
                        // Assigning SelectedLanguage runs its setter, which applies the language
                        // configuration and raises LanguageChange when the code is accepted.
                        // Example: a saved culture of "fr-CA" that matches an entry selects that
                        // entry.
                        SelectedLanguage = selectedLanguageFromDb;
                    }
                    else
                    {
                        // Example: if Spanish was last chosen at 10:00 and French at 09:00,
                        // Spanish is selected. If no entry has a timestamp, the first entry is
                        // used.
                        selectedLanguage =
                            LanguageList.Where(t => t.LastSelectedDateTime.HasValue)
                                .OrderByDescending(t => t.LastSelectedDateTime)
                                .FirstOrDefault();
                        if (selectedLanguage == null)
                        {
                            selectedLanguage = LanguageList.FirstOrDefault();
                        }
                        if (selectedLanguage != null)
                        {
                            SelectedLanguage = selectedLanguage;
                        }
                    }
                }
                //For direct management login with popup 
                if (!string.IsNullOrEmpty(_companyLoginURL) && _companyLoginURL == "MSAL")
                {
                    IsB2CNotSupported = false;
                    // B2C sign-in is started on a thread-pool thread and awaited, so this method
                    // returns only after that login attempt ends.
                    await Task.Run(async () =>
                    {
                        await LaunchB2CPage();
                    });
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
            IsActivityInProgress = false;
        }

        
        /// <summary>
        /// Main login flow. Offline it goes to the cached home page. Online it picks one of three
        /// paths: password/code login, B2C through MSAL, or reuse of a still-valid session. It then
        /// checks the bearer token and continues to terms, store and home navigation.
        /// </summary>
        public async Task ProcessLogin(string code = null, AzureADCodeResponse azureADCodeResponse = null)
        {
            // The previous role, corporate identifier and username are captured before any
            // authentication changes them, because the store-release prompt compares against them.
            IsActivityInProgress = true;
            IsLoginButtonEnabled = false;
            var previousRole = string.Empty;
            var previousIdentifier = string.Empty;
            var previoususername = string.Empty;
            LoginTappedDateTime = DateTime.Now;
            // Offline login uses the configuration and checklists already stored on the device.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                AppConfig.AppConnectivityState = NetworkStates.Offline;
                await InitializeOfflineNavigation();
                // An offline login never reaches the timezone block that would clear this flag, so
                // it is cleared here.
                IsValidSessionRelogin = false;
                IsActivityInProgress = false;
                IsLoginButtonEnabled = true;
            }
            else
            {
                AppConfig.AppConnectivityState = NetworkStates.Online;
                _navigationPerformanceMetricsService.InitNavigateTime();
                // If resolution gives null, no authentication runs, and the check further down
                // sees whatever profile an earlier attempt left in UserProfileData.
                var authorizationHelper = _container.Resolve<IAuthorizationHelper>();
                if (authorizationHelper != null)
                {
                    previousRole = Settings.UserRole;
                    previousIdentifier = Settings.AssignedCorporateIdentifier;
                    // Read later by HandleNavigation to detect a different manager on the same
                    // device.
                    AppConfig.AppPreviousUserName = Settings.UserName;
                    previoususername = Settings.UserName;
                    if (AppConfig.AuthenticationClient == null)
                    {
                        // A null code means a username/password login. A code comes from a web
                        // sign-in page callback.
                        if (code == null)
                        {
                            if (!authorizationHelper.UserSessionStillValid())
                            {
                                // An invalid session is cleared before the new authentication, so
                                // no stale token is used for it.
                                _sessionManager.ClearSession();
                                _container.Resolve<ILoggingService>().SendEvent("ClearSession-Called-UserSessionStillValid", "ClearSession-Called", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                Settings.UserRole = string.Empty;
                                LoginTappedDateTime = DateTime.Now;
                                // Uses the bound username and password with the current policy
                                // name, and a null code.
                                UserProfileData = await _loginService.AuthenticateUser(Username, Password, code, azureADCodeResponse, CompanyPolicyName);
                                if (!IsSpark && UserProfileData != null && UserProfileData.AuthenticationStatus == AuthenticationStatus.LoginSucceeded)
                                {
                                    // A successful login on a device tied to a store the user may
                                    // not own asks whether to release the store. Declining returns
                                    // to the login page, and IsActivityInProgress stays set on
                                    // that return.
                                    var isContinue = await ResetBoyd(previousRole, previousIdentifier);
                                    if (!isContinue)
                                    {
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                Utility.APPDLOGSendEvent("Item Selected -", "Login Screen - Login - Success");
                                // A still-valid session skips authentication with a synthetic
                                // success profile, which carries no store list.
                                UserProfileData = new UserProfileData();
                                UserProfileData.AuthenticationStatus = AuthenticationStatus.LoginSucceeded;
                            }
                        }
                        else
                        {
                            LoginTappedDateTime = DateTime.Now;
                            UserProfileData = await _loginService.AuthenticateUser(Username, Password, code, azureADCodeResponse, CompanyPolicyName);
                            // For Spark the store prompt applies only on the code path, after a
                            // successful sign-in.
                            if (IsSpark && (UserProfileData != null) && (UserProfileData.AuthenticationStatus == AuthenticationStatus.LoginSucceeded))
                            {
                                var isContinue = await ResetBoyd(previousRole, previousIdentifier);
                                if (!isContinue)
                                {
                                    return;
                                }
                            }
                            // With exactly one store, each identifier is taken from it unless the
                            // store's value is empty. Example: a store with an empty
                            // CorporateAccountIdentifier keeps the corporate identifier already in
                            // settings.
                            if (IsSpark && UserProfileData?.Stores != null && UserProfileData.Stores.Count() == 1 && UserProfileData.Stores[0] != null)
                            {

                                Settings.AssignedCorporateIdentifier = string.IsNullOrEmpty(UserProfileData.Stores[0].CorporateAccountIdentifier) ? Settings.AssignedCorporateIdentifier : UserProfileData.Stores[0].CorporateAccountIdentifier;
                                Settings.AssignedStoreIdentifier = string.IsNullOrEmpty(UserProfileData.Stores[0].LocationIdentifier) ? Settings.AssignedStoreIdentifier : UserProfileData.Stores[0].LocationIdentifier;
                            }
                        }
                    }
                    else if (!IsSpark && AppConfig.AuthenticationClient != null)
                    {
                        IsB2CNotSupported = false;
                        // This is true when the session is no longer valid.
                        if (!authorizationHelper.UserSessionStillValid() == true)
                        {
                            // To check if come from deeplinking to refetch the user profile.
                            if (isfromdeeplinking)
                            {
                                // A deep-link login builds the response from the stored bearer
                                // token instead of opening the interactive prompt.
                                azureADCodeResponse = new AzureADCodeResponse();
                                azureADCodeResponse.AccessToken = await _sessionManager.ServiceBearerTokenv2();
                                if (_sessionManager.BearerTokenExpiration != DateTime.MinValue)
                                {
                                    var v = new DateTimeOffset(_sessionManager.BearerTokenExpiration);
                                    // ExpiresIn holds an absolute Unix time in seconds, not a
                                    // duration.
                                    azureADCodeResponse.ExpiresIn = v.ToUnixTimeSeconds();
                                }
                            }

                            // The role is cleared so that the new authentication sets it from
                            // scratch.
                            Settings.UserRole = string.Empty;
                            if (!isfromdeeplinking)
                            {
                                _container.Resolve<ILoggingService>().SendEvent("ClearSession-Called-MSAL-isfromdeeplinking-False", "ClearSession-Called", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                _sessionManager.ClearSession();
                                // InitAuthentication removes cached accounts and opens the
                                // interactive sign-in. A cancelled sign-in returns null, and that
                                // null is still passed to AuthenticateUser below.
                                azureADCodeResponse = await InitAuthentication();
                            }
                            IsActivityInProgress = true;
                            LoginTappedDateTime = DateTime.Now;
                            UserProfileData = await _loginService.AuthenticateUser(Username, Password, code, azureADCodeResponse, CompanyPolicyName);
                            if (!IsSpark && UserProfileData != null && UserProfileData.AuthenticationStatus == AuthenticationStatus.LoginSucceeded)
                            {
                                // HandleResetBYOD returns no result, so this path continues to the
                                // token check below whatever the answer to the store prompt.
                                await HandleResetBYOD(previousIdentifier, previousRole, previoususername);
                            }
                        }
                        else
                        {
                            // A valid session reached through a deep link still fetches the
                            // profile again, using the stored bearer token.
                            if (isfromdeeplinking)
                            {
                                azureADCodeResponse = new AzureADCodeResponse();
                                azureADCodeResponse.AccessToken = await _sessionManager.ServiceBearerTokenv2();
                                if (_sessionManager.BearerTokenExpiration != DateTime.MinValue)
                                {
                                    DateTimeOffset v = new DateTimeOffset(_sessionManager.BearerTokenExpiration);
                                    azureADCodeResponse.ExpiresIn = v.ToUnixTimeSeconds();
                                }
                                Settings.UserRole = string.Empty;
                                LoginTappedDateTime = DateTime.Now;
                                UserProfileData = await _loginService.AuthenticateUser(Username, Password, code, azureADCodeResponse, CompanyPolicyName);
                                if (!IsSpark && UserProfileData != null && UserProfileData.AuthenticationStatus == AuthenticationStatus.LoginSucceeded)
                                {
                                    await HandleResetBYOD(previousIdentifier, previousRole, previoususername);
                                }
                            }
                            Utility.APPDLOGSendEvent("Item Selected -", "Login Screen - Login - Success");
                            // A synthetic success profile is used only when no profile was
                            // fetched just above.
                            if (!isfromdeeplinking)
                            {
                                UserProfileData = new UserProfileData();
                                UserProfileData.AuthenticationStatus = AuthenticationStatus.LoginSucceeded;
                            }
                            // The indicator is set again because the steps above can clear it, for
                            // example InitAuthentication resets it on exit.
                            IsActivityInProgress = true;
                        }
                    }
                }

                // Every path above that ends in success, including the synthetic profiles,
                // continues from here.
                if (UserProfileData != null && UserProfileData.AuthenticationStatus == AuthenticationStatus.LoginSucceeded)
                {
                    if (!string.IsNullOrEmpty(CompanyLoginURL))
                    {
                        //For redirecting WebViewPage
                        var getLoginURL = await SecureStorage.GetAsync("LoginURL");
                        // The login URL is stored only when none was stored before, so the first
                        // company page used stays the saved one.
                        if (string.IsNullOrEmpty(getLoginURL) && getLoginURL != CompanyLoginURL)
                        {
                            await SecureStorage.SetAsync("LoginURL", CompanyLoginURL);
                            // Settings keeps the secure-storage key name "LoginURL", not the URL
                            // itself.
                            Settings.BrandSelectedLoginUrl = "LoginURL";
                            if (!string.IsNullOrEmpty(CompanyPolicyName))
                            {
                                await SecureStorage.SetAsync("PolicyName", CompanyPolicyName);
                                // A policy name with a real sign-in page URL, rather than the MSAL
                                // or custom page markers, marks the JIT B2C flow.
                                if (!string.IsNullOrEmpty(CompanyLoginURL) && CompanyLoginURL != "OktaCustomPage" && CompanyLoginURL != "MSAL")
                                {
                                    AppConfig.IsJITB2C = true;
                                }
                            }
                        }
                    }
                    // Only after a successful login is the bearer token checked. Without it, none
                    // of the navigation below may run.
                    var bearerToken = await _sessionManager.GetToken();
                    // Online without a bearer token, the login is restarted and navigation
                    // below does not run.
                    if (Connectivity.NetworkAccess == NetworkAccess.Internet && bearerToken == null)
                    {
                        _navigationPerformanceMetricsService.SendEvent("OnLogin Error", "BearerToken is Null");
                        IsActivityInProgress = false;
                        // .Result blocks the calling thread until secure storage answers.
                        var policyName = SecureStorage.GetAsync("PolicyName").Result;
                        // B2C logs out and reopens the B2C prompt on the main thread, which runs
                        // ProcessLogin again.
                        if (AppConfig.AuthenticationClient != null)
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                await _loginService.LogOutAsync();
                                await LaunchB2CPage();
                            });
                        }
                        else if (IsSpark || !string.IsNullOrEmpty(CompanyPolicyName) || !string.IsNullOrEmpty(policyName))
                        {
                            await _loginService.LogOutAsync();

                            if (IsSpark)
                            {
                                await NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
                            }
                            else
                            {
                                var loginParam = new NavigationParameters();
                                loginParam.Add("LoginURL", CompanyLoginURL);

                                // The two marker values return to LoginPage. Any real URL reopens
                                // it in LoginWebViewPage.
                                if (CompanyLoginURL == "OktaCustomPage" || CompanyLoginURL == "MSAL")
                                {
                                    await NavigationService.NavigateAsync("/NavigationPage/LoginPage", loginParam, false);
                                }
                                else
                                {
                                    await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", loginParam, false);
                                }

                            }


                        }
                        else
                        {
                            // With no company or B2C context, the failed token check only logs
                            // out. No error event is raised.
                            await _loginService.LogOutAsync();
                        }
                        IsLoginButtonEnabled = true;
                        _navigationPerformanceMetricsService.HasTimeTrackingStarted = false;
                        return;
                    }
                    // Languages are refreshed before navigation, so the terms, store and home
                    // pages load with the resources of the selected language.
                    _navigationPerformanceMetricsService.SendEvent("Login Tapped", UserProfileData.AuthenticationStatus.ToString());
                    await _languageService.FetchActiveLanguages();
                    await _languageService.UpdateStaticResourcesForLanguage(AppConfig.SelectedLanguageCode);
                    await ProcessUserNavigation();
                    // The button comes back after the navigation chain returns, but several of
                    // those navigations are only queued on the main thread and may still be
                    // pending.
                    IsLoginButtonEnabled = true;
                    IsActivityInProgress = false;
                }
                else
                {
                    // Failed authentication: B2C shows an alert and reopens the prompt. Spark or a
                    // company sign-in shows the service-location alert and returns to its sign-in
                    // page. Any other case logs out and raises the error event.
                    IsActivityInProgress = false;
                    var policyName = SecureStorage.GetAsync("PolicyName").Result;
                    if (AppConfig.AuthenticationClient != null)
                    {
                        LogOutB2CUserAndLauchLoginScreen(UserProfileData);
                    }
                    else if (IsSpark || !string.IsNullOrEmpty(CompanyPolicyName) || !string.IsNullOrEmpty(policyName))
                    {
                        await ShowErrorAlertAndLogout();
                    }

                    else
                    {
                        await _loginService.LogOutAsync();
                        // A null profile, for example when no authentication ran, is reported as
                        // LoginFailed.
                        if (UserProfileData != null)
                        {
                            OnLoginError(UserProfileData.AuthenticationStatus);
                        }
                        else
                        {
                            OnLoginError(AuthenticationStatus.LoginFailed);
                        }
                    }
                    IsLoginButtonEnabled = true;
                    _navigationPerformanceMetricsService.HasTimeTrackingStarted = false;
                }
            }
        }

        /// <summary>
        /// Called only from the B2C path. The decision it makes depends on the deep-link flag and
        /// on the previous and deep-link usernames.
        /// </summary>
        private async Task HandleResetBYOD(string previousIdentifier, string previousRole, string previoususername)
        {
            var isUsernameChange = false;
            // A deep-link login with a previous corporate identifier keeps the device binding. The
            // only exception is a different deep-link user, whose binding is cleared, and the
            // store check then runs.
            if (isfromdeeplinking && !string.IsNullOrEmpty(previousIdentifier))
            {
                isUsernameChange = true;
                // Example: previous user "userA" with deep-link user "userB" clears both device
                // flags. ResetBoyd then runs and, with a store still assigned, shows the prompt.
                // The same user on both sides skips ResetBoyd.
                if (!string.IsNullOrEmpty(AppConfig.DeepLinkUserName) && !string.IsNullOrEmpty(previoususername) && AppConfig.DeepLinkUserName != previoususername)
                {
                    isUsernameChange = false;
                    Settings.StoreBasedDevice = false;
                    Settings.BYODDevice = false;
                }
            }
            if (!isUsernameChange)
            {
                await ResetBoyd(previousRole, previousIdentifier);
            }
        }

        /// <summary>
        /// Returns false only when the user declines the store prompt. The alerts need the main
        /// thread, so the whole check runs there and is awaited.
        /// </summary>
        private async Task<bool> ResetBoyd(string previousRole, string previousIdentifier)
        {
            var shouldContinue = true;
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // The store prompt appears only for a device with a store that is neither
                // store-based nor BYOD.
                if (!string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) && (!Settings.StoreBasedDevice && !Settings.BYODDevice))
                {
                    bool confirmAlert = false;
                    // When answered checklists are in the active tab, the prompt uses a different
                    // message that warns about them.
                    if (_checklistService?.GetAllAnsweredChecklistInActiveTab().Count > 0)
                    {
                        confirmAlert = await _dialogService.DisplayAlertAsync(AppConfig.Translate.GetValue("CHANGE_LOCATION"), AppConfig.Translate.GetValue("STORE_PERMISSION_ALERT"), AppConfig.Translate.GetValue("OK"), AppConfig.Translate.GetValue("CANCEL"));
                    }
                    else
                    {
                        confirmAlert = await _dialogService.DisplayAlertAsync(AppConfig.Translate.GetValue("CHANGE_LOCATION"), AppConfig.Translate.GetValue("USER_DOES_NOT_HAVE_STORE_PERMISSION"), AppConfig.Translate.GetValue("OK"), AppConfig.Translate.GetValue("CANCEL"));
                    }

                    if (confirmAlert)
                    {
                        // Accepting releases the current store binding so the login can go on to
                        // store selection.
                        await ResetBYODIFuseChaged(previousRole, previousIdentifier);
                    }
                    else
                    {
                        var loginParam = new NavigationParameters();
                        loginParam.Add("LoginURL", CompanyLoginURL);
                        if (IsSpark)
                        {
                            // After a Spark decline the service logout runs and the web view
                            // cookies are removed, so the web sign-in page opens without the
                            // previous session's cookies.
                            await (_container.Resolve<ILoginService>())?.LogOutAsync();
                            await (_container.Resolve<IWebViewCookies>()).RemoveCookiesAsync();
                        }

                        // Same routing as elsewhere: the two markers go to LoginPage, and any
                        // other URL goes to LoginWebViewPage.
                        if (CompanyLoginURL == "OktaCustomPage" || CompanyLoginURL == "MSAL")
                        {
                            await NavigationService.NavigateAsync("/NavigationPage/LoginPage", loginParam, false);
                        }
                        else {

                            await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", loginParam, false);
                        }
                        shouldContinue = false;
                    }
                }
            });
            return shouldContinue;
        }

        /// <summary>
        /// The work is queued on the main thread and not awaited, so the caller continues while the
        /// alert is open. After the alert, the user is logged out and the B2C prompt is launched
        /// again.
        /// </summary>
        private void LogOutB2CUserAndLauchLoginScreen(UserProfileData userProfileData, bool serviceLocationErr = false)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // UnauthorisedJalvavia gets the store-not-aligned message. A service-location
                // error gets its own message. Anything else gets the generic unauthorised text.
                if (userProfileData != null && userProfileData.AuthenticationStatus == AuthenticationStatus.UnauthorisedJalvavia && !serviceLocationErr)
                {
                    await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("UNAUTHORISED"), AppConfig.Translate.GetValue("STORE_NOT_ALIGNED_ERR"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                }
                else if (!serviceLocationErr)
                {
                    await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("LOGIN_ALERT_UNAUTHORIZED_ERROR"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("SERVICELOCATION_NULL_ERROR"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                }

                await _loginService.LogOutAsync();
                await LaunchB2CPage();
            });
        }

        /// <summary>
        /// Releasing the store clears cached checklist history, the token expiry and the
        /// server-side store assignment. This happens only for auditor or manager roles.
        /// </summary>
        private async Task ResetBYODIFuseChaged(string previousRole, string previousIdentifier)
        {
            // These two check times are reset for every role, before the role test below.
            Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
            Settings.LastFetchBluetoothCheck = null;
            if (Settings.UserRole == ChecklistRole.Auditor.GetDescription() || Settings.UserRole == ChecklistRole.Manager.GetDescription())
            {
                // Callers pass the role captured at login start, which is an empty string rather
                // than null when none was set, so this test passes.
                if (previousRole != null)
                {
                    // Instance ids are retrieved and logged before the checklist history keys are
                    // removed below.
                    _checklistService?.RetriveAndLogInstanceIds();
                    Settings.BYODDevice = false;
                    Settings.StoreBasedDevice = false;
                    Application.Current.Properties.Remove("ChecklistHistoryWithIds");
                    Application.Current.Properties.Remove("ChecklistHistoryWithIds2");
                    Application.Current.Properties.Remove("BearerTokenExpiration");
                    // Saving makes the removed keys stay removed after the app restarts.
                    await Application.Current.SavePropertiesAsync();
                    // The local store identifier is cleared before the server assignment for this
                    // device is deleted.
                    Settings.AssignedStoreIdentifier = string.Empty;
                    await _storeSelectionService.DeleteStoreAssignment(Settings.DeviceId);
                }
            }
        }

        /// <summary>
        /// Builds an offline session from settings and the device configuration cached on the
        /// device, then goes home and starts the timers. No server call is needed.
        /// </summary>
        private async Task InitializeOfflineNavigation()
        {
            PerfLogger.StartLog("NavigateToHomePage", "Start NavigateToHomePage");
            try
            {
                IsActivityInProgress = true;
                AppConfig.SelectedLanguageCode = Settings.SelectedCulture;
                AppConfig.LoggedInUser = Settings.UserName;
                AppConfig.LoggedInRole = Settings.UserRole;
                var deviceConfigurationsRepository = _container.Resolve<IDeviceConfigurationsRepository>();
                AppConfig.LoggedInRole = Settings.UserRole;
                // This second assignment overwrites the user set two lines above, so the login
                // identifier is the value used offline.
                AppConfig.LoggedInUser = Settings.UserLogin;
                DeviceConfigurationsManager.Configuration = deviceConfigurationsRepository.FetchDeviceConfigurations(Settings.DeviceId);
                // InitChecklists skips its downloads when there is no internet and still returns
                // true, so the offline path always gets past this check.
                if (await InitChecklists())
                {
                    // Navigation runs when a username exists or when the password is empty, so an
                    // offline start with neither still navigates.
                    if (!(string.IsNullOrEmpty(Username)) || string.IsNullOrEmpty(Password)) { 
                    // HomePageNavigation queues the page and returns at once, so the timers are
                    // registered before the home page appears.
                    await HomePageNavigation();
                    IsActivityInProgress = false;
                    RegisterTimerActivities();
                    }
                    
                }
            }
            catch (Exception ee)
            {
                ee.Log(GetType().FullName);
                IsActivityInProgress = false;
            }
        }

        /// <summary>
        /// An async void method called without await from NavigateToHomePage, so a failure or slow
        /// registration does not hold up the home page.
        /// </summary>
        private async void RegisterForPushNotification()
        {
            if (!IsSpark)
            {
                // Null tags (failed or empty lookup) skip hub registration entirely.
                var tags = await GetNotificationTags();
                if (tags != null)
                {
                    var registrationService = _container.Resolve<IFirebaseRegistrationService>();
                    await registrationService.SendRegistrationTokenToAzureNotificationHub(tags);
                }
            }
            else
            {
                // Spark registers only when both a push registration id and a store are known, and
                // sends an empty tag list.
                if (_notificationService != null && !string.IsNullOrEmpty(AppConfig.PushNotificationRegisterationId) && !string.IsNullOrEmpty(Settings.AssignedStoreIdentifier))
                {
                    await _notificationService.SaveDevicePNSDetailsToServer(AppConfig.PushNotificationRegisterationId, new List<string>());
                }
            }
        }

        /// <summary>
        /// Returns null when the service returns null or throws. An empty tag list is returned as
        /// is, and registration still goes ahead with it.
        /// </summary>
        private async Task<List<string>> GetNotificationTags()
        {
            var tags = new List<string>();
            try
            {
                var app = await _notificationService.GetTags(Settings.AssignedStoreIdentifier);
                if (app == null)
                {
                    return null;
                }
                tags = app.ToList();
            }
            catch (Exception ee)
            {
                ee.Log(GetType().FullName);
                return null;
            }
            return tags;
        }

        /// <summary>
        /// Completes a login: timezone checks, device configuration, version gate, store
        /// assignment, the Spark clock and timezone checks, and checklist download. It then queues
        /// the home page and starts push registration, timers and notifications. Returns from the
        /// mismatch page pass isFromTimeMismatchPage as true.
        /// </summary>
        internal async Task NavigateToHomePage(bool isFromTimeMismatchPage = false)
        {
            PerfLogger.StartLog("NavigateToHomePage", "Start NavigateToHomePage");
            try
            {
                // Re-entry guard. A second call while a navigation is already running
                // (IsLoginTapped set) returns and clears the flag. So a third call proceeds again,
                // because the flag only alternates.
                if (string.IsNullOrEmpty(Username) && !IsSpark && AppConfig.AuthenticationClient == null && string.IsNullOrEmpty(_companyLoginURL) || IsLoginTapped)
                {
                    IsLoginTapped = false;
                    return;
                }
                else
                {
                    IsLoginTapped = true;
                }

                IsActivityInProgress = true;
                // Each -= removes one subscription made in ConfirmAcceptTermsAsync, so this
                // navigation is not repeated by a later terms event.
                Common.ChecklistEvents.AccpetTremsandCondtion -= ChecklistEvents_AccpetTremsandCondtion;
                TimezoneDetails localTimeZone = null;
                var timezoneRepositoy = _container.Resolve<ITimezoneRepository>();
                // An empty timezone table is filled from the service before the local zone is
                // looked up.
                if (timezoneRepositoy?.FirstTableItem() == null)
                {
                    await _container.Resolve<ITimeZoneInformationService>()?.GetAllTimezones();
                }


                //Start TimeMismatch while login again
                if (!string.IsNullOrEmpty(Settings.AssignedStoreIdentifier))
                {
                    // The offset check is skipped when coming back from the mismatch page with the
                    // mismatch acknowledged, and on a silent session re-login.
                    if ((!isFromTimeMismatchPage || !Settings.AcknowledgedTimezoneMismatch) && !IsValidSessionRelogin)
                    {
                        // Item1 holds the store's timezone details and Item2 a flag, and both must
                        // be present for the comparison below to run.
                        var hasTimeZone = await _storeSelectionService.HasLocationTimezone(Settings.AssignedStoreIdentifier);
                        {
                            if (hasTimeZone != null && hasTimeZone.Item1 != null && !string.IsNullOrWhiteSpace(hasTimeZone.Item1.TimezoneName) && hasTimeZone.Item2)
                            {
                                if (localTimeZone == null)
                                {
                                    // The repository lookup uses the device's timezone id. Only
                                    // when that fails is a zone built from the current offset.
                                    localTimeZone = timezoneRepositoy?.GetLocalTimezone(TimeZoneInfo.Local.Id);
                                }
                                if (localTimeZone == null)
                                {
                                    // Builds the local UTC offset in minutes from the hour and
                                    // minute parts. For UTC+05:30 that is 5*60 + 30 = 330. For a
                                    // negative offset the magnitude is taken first, so UTC-03:30
                                    // gives 210 and then -210 after the sign flip below.
                                    var offSet = Math.Abs(DateTimeOffset.Now.Offset.Hours * 60 + DateTimeOffset.Now.Offset.Minutes);
                                    if (DateTimeOffset.Now.Offset < TimeSpan.Zero)
                                    {
                                        offSet = offSet * -1;
                                    }
                                    localTimeZone = new TimezoneDetails
                                    {
                                        OffSet = offSet,
                                        TimezoneName = TimeZoneInfo.Local.Id,
                                        TimeZoneFormat = "UTC" + DateTimeOffset.Now.ToOffset(DateTimeOffset.Now.Offset).ToString("zzz") + " - " + TimeZoneInfo.Local.Id
                                    };
                                }
                                // The mismatch rule compares only the minute offsets. Two zones
                                // with different names but the same current offset count as a
                                // match, and no mismatch page is shown.
                                if (localTimeZone != null && localTimeZone.OffSet != hasTimeZone.Item1.OffSet)
                                {
                                    IsLoginTapped = false;
                                    TimeMismatchPageVisited = true;
                                    NavigationParameters param = new NavigationParameters();
                                    param.Add("LOCAL_TIME_ID", localTimeZone.TimezoneName);
                                    // Both times use a 12-hour clock with AM/PM. The local time is
                                    // the device clock and the store time is derived from UTC.
                                    param.Add("LOCAL_TIME", DateTime.Now.ToString("hh:mm tt"));
                                    // Store time is UTC plus the store's offset in minutes. With
                                    // an offset of -300 and 17:00 UTC, this shows "12:00 PM".
                                    param.Add("STORE_TIME", DateTime.UtcNow.AddMinutes(hasTimeZone.Item1.OffSet).ToString("hh:mm tt"));
                                    // The format is built as "UTC+hh:mm - <zone id>", so the text
                                    // before " - " is the offset label. A repository-supplied
                                    // format without " - " gives -1 here, and Substring then
                                    // throws into the outer catch.
                                    var tmspLoc = localTimeZone.TimeZoneFormat.IndexOf(" - ");
                                    param.Add("LOCAL_TIME_OFFSET", localTimeZone.TimeZoneFormat.Substring(0, tmspLoc));
                                    param.Add("STORE_TIME_OFFSET", hasTimeZone.Item1.TimeZoneFormat);
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        await NavigationService.NavigateAsync("TimeZoneMismatchPage", param, false);
                                    });
                                    // Login stops here. IsLoginTapped is reset so that the later
                                    // call back from the mismatch page is not swallowed by the
                                    // re-entry guard.
                                    return;
                                }
                            }
                        }
                    }

                    //End TimeMismatch while login again
                    var deviceConfigurationsRepository = _container.Resolve<IDeviceConfigurationsRepository>();
                    AppConfig.LoggedInRole = Settings.UserRole;
                    AppConfig.LoggedInUser = Settings.UserLogin;
                    // Configuration is read from the local repository. When none exists for a
                    // non-Spark app, cached languages are deleted, the store assignment is sent
                    // and departments are downloaded.
                    DeviceConfigurationsManager.Configuration = deviceConfigurationsRepository.FetchDeviceConfigurations(Settings.DeviceId);
                    if (DeviceConfigurationsManager.Configuration == null && !IsSpark)
                    {
                        var languagesRepository = _container.Resolve<ILanguagesRepository>();
                        languagesRepository.DeleteAll();
                        await _deviceConfigurationService.SetStoreAssignment(Settings.DeviceId, Settings.AssignedStoreIdentifier);
                        // ConfigureAwait(false) lets the rest of this method continue off the UI
                        // thread. The page navigation further down is queued through MainThread.
                        await DeviceConfigurationsManager.DownloadDepartments().ConfigureAwait(false);
                    }
                }
                // The silent re-login flag has done its job once the timezone block is passed, so
                // later logins check timezones again.
                IsValidSessionRelogin = false;
                // The branch with a previous metadata check also refreshes service configuration
                // and platform settings before device configuration. A first login (no timestamp)
                // only initialises device configuration.
                if (!Settings.LastListUpdateCheckListServiceMetaDataCheck.IsNullOrDefault())
                {
                    Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITFETCHDEPART"));
                    await Settings.Container.Resolve<ISvcConfigRestService>().FetchSvcConfigIfChanged("1");
                    _platformSettings.Initialize();
                    // Configuration is refreshed from the server, then the pyrometer configuration
                    // is fetched. After that the Bluetooth device is registered and the selected
                    // pyrometer is updated, in the same order in both branches.
                    await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);
                    await Settings.Container.Resolve<ISvcConfigRestService>().FetchPyroMeterConfig(Settings.AppVersion);
                    _container.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
                    SetSelectedPyrometerIfChanged();
                }
                else
                {
                    Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITFETCHDEPART"));
                    await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);
                    await Settings.Container.Resolve<ISvcConfigRestService>().FetchPyroMeterConfig(Settings.AppVersion);
                    _container.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
                    SetSelectedPyrometerIfChanged();
                }
                // CheckVersionAsync sets IsVersionAllowed, which is read on the next line. The
                // version check must come first.
                await _appSupportService.CheckVersionAsync();

                // A disallowed version stops the login before store assignment, the timezone
                // update and checklist download.
                if (!_appSupportService.IsVersionAllowed)
                {
                    // The upgrade alert and logout run without being awaited. This method returns
                    // at once and the home page is never queued.
                    LoginViewModel_ForceUpgrade(this, null);
                    return;
                }

                // The store assignment is sent only when it has not been submitted yet. Logins
                // after that skip the call.
                if (!Settings.IsStoreAssignmentSubmitted)
                {
                    await _deviceConfigurationService.SetStoreAssignment(Settings.DeviceId, Settings.AssignedStoreIdentifier);
                }
                // The server is told the device's current timezone id on every login that gets
                // this far.
                await _container.Resolve<ITimezoneMismatchService>()?.UpdateDeviceTimezoneAsync(_container.Resolve<IAppSettings>().DeviceId, TimeZoneInfo.Local.Id);

               
                if (IsSpark)
                {  
                    if (Settings.UserRole != ChecklistRole.Manager.GetDescription())
                    {
                        Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITFETCHCLOCKSTATUS"));
                        await _loginService.GetJalvaviaUserClockStatusAsync(Settings.UserName);
                    }

                    // For Spark the clock status must be fetched before this check. A false result
                    // means a clock-status alert is already shown and its OK button logs the user
                    // out.
                    if (!ValidateClockSatusAsync())
                    {
                        return;
                    }
                    // The stored culture becomes the default for resources and for every new
                    // thread. An empty culture name gives the invariant culture, and an unknown
                    // name throws into the outer catch.
                    AppResources.Culture = new System.Globalization.CultureInfo(Settings.SelectedCulture);
                    System.Globalization.CultureInfo.DefaultThreadCurrentCulture = AppResources.Culture;
                    System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = AppResources.Culture;
                    // Spark cannot continue without a store, a user name and a corporate
                    // identifier. Missing any of them shows the service-location alert and logs
                    // out.
                    if (string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) || Settings.UserName == string.Empty || Settings.AssignedCorporateIdentifier == string.Empty)
                    {
                        await ShowErrorAlertAndLogout();
                        return;
                    }
                    var hasTimeZone = await _storeSelectionService.HasLocationTimezone(Settings.AssignedStoreIdentifier);
                    // An empty store timezone name with the flag set sends the user to pick a
                    // timezone. With the flag clear, the user is logged out instead.
                    if (hasTimeZone != null && hasTimeZone.Item1 != null && string.IsNullOrWhiteSpace(hasTimeZone.Item1.TimezoneName) && hasTimeZone.Item2)
                    {
                        if (IsSpark)
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                await NavigationService.NavigateAsync("/NavigationPage/TimezonePage", false);

                            });
                        }
                        else
                        {
                            await NavigationService.NavigateAsync("/NavigationPage/TimezonePage", false);

                        }
                        // The event records when the user was sent to pick a timezone, with both
                        // parts of the timezone result.
                        _loggingService.SendEvent("TimeZone: Navigated To Time Zone Page ", $"Navigated DateTime:{DateTime.Now} timezoneset={hasTimeZone.Item1} hasTimeZone={hasTimeZone.Item2} DeviceId={Settings.DeviceId}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                        return;
                    }
                    else if (hasTimeZone != null && hasTimeZone.Item1 != null && string.IsNullOrWhiteSpace(hasTimeZone.Item1.TimezoneName) && !hasTimeZone.Item2)
                    {
                        await ShowErrorAlertAndLogout();
                        _loggingService.SendEvent("TimeZone: Loggedout Due TimeZone Issue ", $"Loggedout DateTime:{DateTime.Now} timezoneset={hasTimeZone.Item1} hasTimeZone={hasTimeZone.Item2} DeviceId={Settings.DeviceId}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                        return;
                    }
                }


                // Every branch calls InitChecklists exactly once. The only difference is that a
                // non-Spark login after a culture change also clears SelectedCultureChanged.
                if (!Settings.LastListUpdateCheckListServiceMetaDataCheck.IsNullOrDefault())
                {
                    if (!IsSpark && Settings.SelectedCultureChanged)
                    {
                        Settings.SelectedCultureChanged = false; // Set flag value.
                        await InitChecklists();
                    }
                    else
                    {
                        await InitChecklists();
                    }
                }
                else
                {
                    await InitChecklists();
                }
                string pageToNavigateTo;
                if (Settings.UserRole == ChecklistRole.Manager.GetDescription())
                {
                    try
                    {
                        _navigationPerformanceMetricsService.PageInitStarted("LoginPage", "ManagerHomePage");
                        pageToNavigateTo = "ManagerHomePage";
                        // The auto-logout timer is registered for both roles. For managers a
                        // failure here is logged, and the login stops before navigation.
                        TimerManager.Instance.RegisterTimerActivity(_autoLogoutTimer);
                    }
                    catch (Exception e)
                    {
                        e.Log(GetType().FullName);
                        return;
                    }
                }
                else
                {
                    pageToNavigateTo = "AssociateHomePage";
                    TimerManager.Instance.RegisterTimerActivity(_autoLogoutTimer);
                }
                Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITALMOSTDONE"));
                PerfLogger.EndLog("NavigateToHomePage", "End NavigateToHomePage", false);
                // The navigation is queued on the main thread and not awaited. Push registration,
                // timers and notifications below therefore run before the home page is shown.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await NavigationService.NavigateAsync("/NavigationPage/" + pageToNavigateTo, false);
                });
                // Started without await. Registration goes on in the background while the timers
                // are registered and notifications are fetched.
                RegisterForPushNotification();
                IsActivityInProgress = false;
                RegisterTimerActivities();
                // The returned priority notifications are not used here. The call matters for
                // filling Notifications and raising OnNotificationsPopulated.
                await GetLocalNotifications();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName);
            }

            // The timer is stopped on every path that reaches here, including caught exceptions.
            // Early returns above skip it.
            Instrumentation.StopTimerWithName("Login to Home Page");
        }

        //Error Handlings
        private async Task ShowErrorAlertAndLogout(string errorMessage = "SERVICELOCATION_NULL_ERROR")
        {
            Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue(errorMessage), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK")));
            await _loginService.LogOutAsync();
            if (IsSpark)
            {
                await NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
            }
            else
            {
                var loginParam = new NavigationParameters();
                loginParam.Add("LoginURL", CompanyLoginURL);
                // Same page routing as the login flow: the marker values go back to LoginPage, and
                // any real URL goes to LoginWebViewPage.
                if (CompanyLoginURL == "OktaCustomPage" || CompanyLoginURL == "MSAL")
                {
                    await NavigationService.NavigateAsync("/NavigationPage/LoginPage",loginParam, false);
                }
                else
                {
                    await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", loginParam, false);
                }
            }
        }

        /// <summary>
        /// Despite the name this method is synchronous. It returns true unless a blocking status is
        /// found or an exception occurs.
        /// </summary>
        public bool ValidateClockSatusAsync()
        {
            bool canNavigate = true;
            try
            {
                // Clock status is enforced only for Spark with a non-OKTA sign-in. Status "2" with
                // the feature enabled blocks navigation and stops the polling timer.
                if (IsSpark && AppConfig.ServiceConfig.SSOTYPE != "OKTA")
                {
                    // Example: status "2" with the feature enabled unregisters the timer, shows
                    // the alert and returns false. Status "1" registers the polling timer and
                    // returns true. "NOT_REQUIRED" changes nothing and returns true.
                    if (!string.IsNullOrEmpty(Settings.JalvaviaClockStatus) && Settings.JalvaviaClockStatus == "2" && DeviceConfigurationsManager.Configuration.IsClockStatusEnabled)
                    {
                        TimerManager.Instance.UnRegisterTimerActivity(_timerActivityCheckClockStatus);
                        _autoLogoutAlert?.Show(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                        Regex.Unescape(AppConfig.Translate.GetValue("CLOCKSTATUS_MESSAGE")),
                        AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"),
                        null,
                        () =>
                        {
                            // The alert's OK action logs the user out and returns to the web
                            // sign-in page.
                            NavigateToLoginPage();
                        },
                        null);
                        canNavigate = false;

                    }
                    else if (IsSpark && AppConfig.ServiceConfig.SSOTYPE != "OKTA")
                    {
                        // Any status other than "NOT_REQUIRED", including none, starts polling
                        // clock status.
                        if ((!string.IsNullOrEmpty(Settings.JalvaviaClockStatus) && Settings.JalvaviaClockStatus != "NOT_REQUIRED") || string.IsNullOrEmpty(Settings.JalvaviaClockStatus))
                        {
                            if (DeviceConfigurationsManager.Configuration.IsClockStatusEnabled)
                            {
                                TimerManager.Instance.RegisterTimerActivity(_timerActivityCheckClockStatus);
                                _loggingService.SendEvent("ClockStatus Timer OnRegistration", $"JalvaviaClockStatus:{Settings.JalvaviaClockStatus} DeviceId={Settings.DeviceId} DateTime:{DateTime.Now}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                canNavigate = true;
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Configuration may be null here too, and then this logging line throws from the
                // catch block.
                new Exception("ClockStatus Exception," + "ClassName=LoginViewModel" + ",MethodName=ValidateClockSatusAsync" + ",Current Clock Status=" + Settings.JalvaviaClockStatus +
                    " SSOType=" + AppConfig.ServiceConfig.SSOTYPE + $" IsClockStatusEnabled={DeviceConfigurationsManager.Configuration.IsClockStatusEnabled} StackTrace={e.StackTrace}").Log(GetType().FullName);
                canNavigate = false;
            }
            return canNavigate;
        }

        /// <summary>
        /// An async void method used as the alert callback, so its errors are only logged here.
        /// </summary>
        private async void NavigateToLoginPage()
        {
            try
            {

                await _loginService.LogOutAsync();
                // Always returns to the web sign-in page, because this path only runs for Spark
                // clock-status checks.
                await NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
                _loggingService.SendEvent("Invalid ClockStatus Jalvavia User Loggedout", $"Logged out DateTime:{DateTime.Now} JalvaviaClockStatus:{Settings.JalvaviaClockStatus} DeviceId={Settings.DeviceId}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

            }
            catch (Exception e)
            {
                e.Log(GetType().FullName);
            }

        }

        /// <summary>
        /// Returns false without calling the service when either the store or the culture is
        /// missing.
        /// </summary>
        private async Task<bool> RefreshTranslations()
        {
            var flag = false;
            if (!string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) && !string.IsNullOrEmpty(Settings.SelectedCulture))
            {
                flag = await _translationRestService.RefreshTranslations(Settings.AssignedStoreIdentifier, Settings.SelectedCulture);
            }

            return flag;
        }

        /// <summary>
        /// Online, it fetches and logs the status, then runs the validation and ignores its result.
        /// Offline, it registers the clock-status timer again and logs that the user is offline.
        /// </summary>
        public async Task RefreshUserToCheckClockStatus()
        {
            if (IsSpark && AppConfig.ServiceConfig.SSOTYPE != "OKTA")
            {
                if (AppConfig.AppConnectivityState == NetworkStates.Online)
                {
                    var user = await _loginService?.GetJalvaviaUserClockStatusAsync(Settings.UserName);
                    // The null-conditional chain prints an empty status when any part of the
                    // response is missing.
                    _loggingService.SendEvent("ClockStatus:Jalvavia GET User APi", $"ClockStatus:{user?.Data?.GetAssociateById?.Punch?.ClockStatus}" + $"deviceid={ Settings.DeviceId}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    ValidateClockSatusAsync();
                }
                else
                {
                    TimerManager.Instance.RegisterTimerActivity(_timerActivityCheckClockStatus);
                    _loggingService.SendEvent("ClockStatus: Jalvavia User Is In Offline", $"Offline DateTime:{DateTime.Now} JalvaviaClockStatus:{Settings.JalvaviaClockStatus} deviceid={Settings.DeviceId}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                }
            }
        }
        #endregion

        #region Local Notifications

        /// <summary>
        /// Runs only for managers. Other roles get null without any service call.
        /// </summary>
        private async Task<IEnumerable<Notification>> GetLocalNotifications()
        {
            IEnumerable<Notification> priorityNotifications = null;
            if (Settings.UserRole == ChecklistRole.Manager.GetDescription())
            {
                var lstNotifications = await _notificationService.GetAllNotifications();
                var notificationViewModel = _container.Resolve<INotificationsViewModel>();
                if (lstNotifications != null)
                {
                    // The notifications view model gets a new collection each time, while
                    // Notifications here is appended to, not replaced.
                    notificationViewModel.Notifications = new System.Collections.ObjectModel.ObservableCollection<Notification>(lstNotifications);
                    Notifications.AddRange(lstNotifications);
                    OnNotificationsPopulated?.Invoke(this, EventArgs.Empty);
                }

                // When the fetch returns null, this reads whatever the notifications view model
                // already held.
                priorityNotifications = notificationViewModel.Notifications.Where(n => !n.IsRead && n.MessagePriority == NotificationPriority.High.ToString());
            }

            return priorityNotifications;
        }

        #endregion

        /// <summary>
        /// Used by the offline path. The returned result is null on every path, and the page
        /// navigation itself is only queued on the main thread.
        /// </summary>
        public async Task<INavigationResult> HomePageNavigation()
        {
            string pageToNavigateTo;
            INavigationResult result = null;
            if (Settings.UserRole == ChecklistRole.Manager.GetDescription())
            {
                try
                {
                    pageToNavigateTo = "ManagerHomePage";
                    TimerManager.Instance.RegisterTimerActivity(_autoLogoutTimer);
                }
                catch (Exception e)
                {
                    e.Log(GetType().FullName);
                    return result;
                }
            }
            else
            {
                pageToNavigateTo = "AssociateHomePage";
                TimerManager.Instance.RegisterTimerActivity(_autoLogoutTimer);
            }
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await NavigationService.NavigateAsync("/NavigationPage/" + pageToNavigateTo, false);

            });

            // The session details are recorded as instrumentation user data after the navigation
            // has been queued, so they match the settings used for this login.
            Instrumentation.SetUserData("ECAA-AppInstallDate", Settings.AppInstalledDate.ToString());
            Instrumentation.SetUserData("ECAA-CorporateAccountIdentifier", Settings.AssignedCorporateIdentifier);
            Instrumentation.SetUserData("ECAA-StoreLocationIdentifier", Settings.AssignedStoreIdentifier);
            Instrumentation.SetUserData("ECAA-StoreLocationName", Settings.AssignedStoreName);
            Instrumentation.SetUserData("ECAA-DBVersion", Settings.DBVersion.ToString());
            Instrumentation.SetUserData("ECAA-DeviceID", Settings.DeviceId);
            Instrumentation.SetUserData("ECAA-LoggeedInUsers", Settings.LoggedInUsers.ToString());
            Instrumentation.SetUserData("ECAA-SelectedCulture", Settings.SelectedCulture);
            Instrumentation.SetUserData("ECAA-UserLogin", Settings.UserLogin);
            Instrumentation.SetUserData("ECAA-UserName", Settings.UserName);
            Instrumentation.SetUserData("ECAA-UserPermission", Settings.UserPermission);
            if (_platformSettings.MobileApplication == MobileApplicationEnum.Spark)
            {
                // The clock status is recorded only for the Spark app.
                Instrumentation.SetUserData("ECAA-JalvaviaClockStatus", Settings.JalvaviaClockStatus);
            }

            return result;
        }

        public async Task LoginIfSessionStillValid()
        {
            // Returning from the terms page resumes navigation without authenticating again.
            if (AcceptTermsOfUseViewModel.AcceptedTerms)
            {
                AcceptTermsOfUseViewModel.AcceptedTerms = false;
                await ProcessUserNavigation(true);
            }
            else if (TimeMismatchPageVisited)
            {
                TimeMismatchPageVisited = false;
            }
            else
            {
                var authorizationHelper = _container.Resolve<IAuthorizationHelper>();
                // This applies only to the non-B2C flow. An empty username clears the stored
                // password and the session.
                if (authorizationHelper != null && AppConfig.AuthenticationClient == null)
                {
                    if (string.IsNullOrEmpty(Username))
                    {
                        await authorizationHelper.UpdateUserPassword(null);
                        _container.Resolve<ILoggingService>().SendEvent("ClearSession-Called-LoginIfSessionStillValid", "ClearSession-Called", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                        _sessionManager?.ClearSession();
                    }
                    else if (authorizationHelper.UserSessionStillValid() == true && AppConfig.AppConnectivityState != NetworkStates.Offline)
                    {
                        string userPassword = await authorizationHelper.UserPassword();
                        if (!string.IsNullOrEmpty(userPassword))
                        {
                            Password = userPassword;
                            IsValidSessionRelogin = true;
                            // A valid session with a stored password logs in silently. The flag
                            // skips the timezone check.
                            LoginCommand.Execute();
                        }
                        else
                        {
                            // A valid session without a stored password cannot log in silently, so
                            // the session is cleared.
                            _container.Resolve<ILoggingService>().SendEvent("ClearSession-Called-LoginIfSessionStillValid-UserSessionStillValid", "ClearSession-Called", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                            _sessionManager.ClearSession();
                        }
                    }
                    else
                    {
                        // An invalid session, or any session while offline, has its stored
                        // password and session cleared here.
                        await authorizationHelper.UpdateUserPassword(null);
                        _sessionManager.ClearSession();
                    }
                }
            }
        }

        private void RegisterTimerActivities()
        {
            // Starting before and after registration ensures the timers are running whichever
            // order TimerManager needs.
            if (!TimerManager.Instance.IsTimerActivitiesRunning)
            {
                TimerManager.Instance.StartTimerActivities();
            }
            var timerActivities = new List<ITimerActivity>
            {
                _timerActivityAutoSubmitChecklists,
                _timerActivityRefreshSubmittedChecklists,
                _timerActivityRefreshChecklistTemplates,
                _timerActivityPerformChecklistsRefresh,
                _timerActivityChecklistStatusCheck
            };
            TimerManager.Instance.RegisterTimerActivities(timerActivities);
            if (!TimerManager.Instance.IsTimerActivitiesRunning)
            {
                TimerManager.Instance.StartTimerActivities();
            }

            timerActivities = null;
        }
        /// <summary>
        /// The templates are downloaded before the submitted checklists, with a progress message
        /// sent before each step. Spark and JIT B2C logins also insert report details first.
        /// </summary>
        internal async Task<bool> InitChecklists()
        {
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    if (IsSpark || AppConfig.IsJITB2C)
                    {
                        // ConfigureAwait(false) lets the downloads continue off the UI thread.
                        await _loginService.InsertReportDetails(Settings.AssignedCorporateIdentifier, Settings.UserName, AppConfig.SelectedLanguageCode).ConfigureAwait(false);
                    }
                    Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITDOWNLOADCHECKLIST"));
                    await _checklistDataService.DownloadChecklistTemplates(true);
                    Common.ChecklistEvents.SendLoginEvents(this, AppConfig.Translate.GetValue("EVENTPLEASEWAITDOWNLOADSUBMITCHECKLIST"));
                    await _checklistDataService.DownloadSubmittedChecklists().ConfigureAwait(false);
                }
            }
            catch (Exception ee)
            {
                ee.Log(GetType().FullName);
            }
            // Always true. Download failures are only logged so that login can go on with cached
            // data.
            return true;
        }

        /// <summary>
        /// Starts the login-to-home timer that NavigateToHomePage stops. A return from the mismatch
        /// page and a return after accepted terms each resume the flow and skip the parameter
        /// handling below.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Login Screen");
            Instrumentation.StartTimerWithName("Login to Home Page");
            if (parameters.ContainsKey("FromTimezoneMismatch"))
            {
                // A missing or non-bool value becomes false, so the full timezone check runs
                // again.
                var menu = parameters["FromTimezoneMismatch"] as bool? ?? false;
                await NavigateToHomePage(menu);
                return;
            }
            else if (AcceptTermsOfUseViewModel.AcceptedTerms)
            {
                AcceptTermsOfUseViewModel.AcceptedTerms = false;
                await ProcessUserNavigation(true);
                return;
            }

            if (parameters.ContainsKey("SelectedCompany"))
            {
                SelectedCompany = parameters["SelectedCompany"].ToString();
            }
            if (parameters.ContainsKey("SelectedBrand"))
            {
                SelectedBrand = parameters["SelectedBrand"].ToString();
            }

            if (parameters.ContainsKey("LoginURL") && parameters["LoginURL"] != null)
            {
                CompanyLoginURL = parameters["LoginURL"].ToString();
            }

            if (parameters.ContainsKey("PolicyName") && parameters["PolicyName"] != null)
            {
                // Writes the field directly, so bound views are not notified of the policy name.
                _companyPolicyName = parameters["PolicyName"].ToString();
            }

            //Code for Deeplinking
            if (parameters.ContainsKey("Deeplinking") && parameters["Deeplinking"] != null)
            {
                isfromdeeplinking = true;
            }

            // A persisted deep-link flag is required. The value is converted with
            // Convert.ToBoolean, so a stored string such as "True" also counts.
            if (Application.Current.Properties != null && Application.Current.Properties.ContainsKey("IsDeeplinking") && Convert.ToBoolean(Application.Current.Properties["IsDeeplinking"]))
            {
                Settings.IsDeeplinking = true;
            }
            else
            {
                Settings.IsDeeplinking = false;
            }

            if (Settings.IsDeeplinking)
            {
                isfromdeeplinking = true;
            }
            else
            {
                isfromdeeplinking = false;
            }

            // An expired token during a deep link clears the whole deep-link session and device
            // binding before login continues.
            if (Settings.Container.Resolve<ISessionManager>().BearerTokenExpiration != default(DateTime) && DateTime.Now >= Settings.Container.Resolve<ISessionManager>().BearerTokenExpiration && Settings.IsDeeplinking)
            {
                Settings.BYODDevice = false;
                Settings.StoreBasedDevice = false;
                isfromdeeplinking = false;
                await Remove_Deeplinking();
                Settings.IsDeeplinking = false;
                Settings.DeeplinkingToken = string.Empty;
                Settings.DeeplinkingTokenExpiresIn = 0;
                Settings.Container.Resolve<ISessionManager>().ClearSession();
                await Task.Run(async () =>
                {
                    return Settings.Container.Resolve<IAuthorizationHelper>().UpdateUserPassword(null);
                });
                // All timer activities are unregistered before the session details are cleared, so
                // no timer runs against the emptied settings.
                TimerManager.Instance.UnRegisterTimerActivities();
                Settings.UserLogin = string.Empty;
                Settings.UserSessionToken = string.Empty;
                Settings.UserSessionId = string.Empty;
                Settings.FullName = string.Empty;
                AppConfig.Translate = null;
                Settings.RoleGroup = string.Empty;
            }

            // The MSAL marker launches B2C sign-in straight away off the UI thread. Any other URL
            // shows the B2C-not-supported state.
            if (!string.IsNullOrEmpty(_companyLoginURL) && _companyLoginURL == "MSAL")
            {
                IsB2CNotSupported = false;
                await Task.Run(async () =>
                {
                    await LaunchB2CPage();
                });
            }
            else
            {
                IsB2CNotSupported = true;
            }
            // The base handling runs after the deep-link reset and the B2C launch decision.
            base.OnNavigatedTo(parameters);
            // Subscribed on each arrival and removed in OnNavigatedFrom, to keep the handlers
            // balanced.
            Connectivity.ConnectivityChanged += OnNetworkStatusChanged;
            // When offline this await keeps the method running for the five-second popup, after
            // the connectivity handler is already attached.
            await OfflinePopup();
        }
        /// <summary>
        /// Removes the connectivity handler attached on arrival, keeping subscriptions balanced
        /// across visits to the page.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters) {
            base.OnNavigatedFrom(parameters);
            Connectivity.ConnectivityChanged -= OnNetworkStatusChanged;
        }
        /// <summary>
        /// The translated upgrade alert is awaited on the main thread, and the logout command runs
        /// only after the user dismisses it.
        /// </summary>
        private async void LoginViewModel_ForceUpgrade(object sender, EventArgs e)
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _dialogService.DisplayAlertAsync(AppConfig.Translate.GetValue("LOGIN_FORCE_ALERT_TITLE"), AppConfig.Translate.GetValue("LOGIN_ALERT_UPGRADE_ERROR"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
            });
            LogoutCommand.Execute();
        }
        /// <summary>
        /// Example: online, the popup stays hidden. Offline, it is shown, the method waits 5000 ms,
        /// and the popup is hidden again.
        /// </summary>
        private async Task OfflinePopup()
        {
            IsOffLinePopupVisible = false;
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                IsOffLinePopupVisible = false;
            }
            else
            {
                IsOffLinePopupVisible = true;
                // An offline popup shows for five seconds, then hides.
                await Task.Delay(5000);
                IsOffLinePopupVisible = false;
            }
        }

        /// <summary>
        /// The language picker is usable only with internet, because choosing a language calls the
        /// language service.
        /// </summary>
        private void SetLanguagePickerEnableDisable()
        {
            IsLanguagePickerEnabled = Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        #region public properties for Sapphire login process
        /// <summary>
        /// Filled from the "SelectedCompany" navigation parameter in OnNavigatedTo.
        /// </summary>
        public string SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                _selectedCompany = value;
                RaisePropertyChanged("SelectedCompany");
            }
        }

        public string SelectedBrand
        {
            get => _selectedBrand;
            set
            {
                _selectedBrand = value;
                RaisePropertyChanged("SelectedBrand");
            }
        }
        #endregion

        #region B2C methods
        /// <summary>
        /// Returns the B2C response from the interactive sign-in, or null when it fails or is
        /// cancelled. The activity indicator is cleared on every exit.
        /// </summary>
        private async Task<AzureADCodeResponse> InitAuthentication()
        {
            AzureADCodeResponse AzureADCodeResponse = null;
            try
            {
                IsActivityInProgress = true;

                // The client is created only when none exists yet. LaunchB2CPage instead sets it
                // to null and rebuilds it each time.
                if (AppConfig.AuthenticationClient == null) { InitAuthenticationClient(); }
                try
                {
                    var accounts = await AppConfig.AuthenticationClient.GetAccountsAsync();
                    // Every cached account is removed so that the interactive prompt never signs
                    // in silently as a previous user.
                    if (accounts.Count() >= 1)
                    {
                        // The account list is read again after each removal until it is empty, so
                        // every cached account is removed one at a time.
                        while ((accounts.Any()))
                        {
                            await AppConfig.AuthenticationClient.RemoveAsync(accounts.First());
                            accounts = await AppConfig.AuthenticationClient.GetAccountsAsync();
                        }
                    }
                    AzureADCodeResponse = await ProcessB2Clogin();
                }

                catch (MsalClientException)
                {
                    // After a client error reading accounts, the interactive sign-in is still
                    // tried.
                    AzureADCodeResponse = await ProcessB2Clogin();
                }
            }
            catch (Exception ee)
            {
                IsActivityInProgress = false;
                ee.Log(GetType().FullName);
            }
            IsActivityInProgress = false;
            return AzureADCodeResponse;
        }

        /// <summary>
        /// Opens the interactive B2C sign-in in an embedded web view, asking the user to pick an
        /// account. It returns the tokens with the expiry and stores the email claim as the login.
        /// </summary>
        private async Task<AzureADCodeResponse> ProcessB2Clogin()
        {
            AzureADCodeResponse AzureADCodeResponse = null;

            try
            {
                AuthenticationResult result = null;
                // Only an exact "PROD" value, case-sensitive, selects the production scopes. Any
                // other environment, or a null service configuration, uses the lower-environment
                // scopes.
                if (AppConfig.ServiceConfig != null && AppConfig.ServiceConfig.Environment == "PROD")
                {
                    result = await AppConfig.AuthenticationClient.AcquireTokenInteractive(AutB2CProdEnvParameters.Scopes)
                .WithUseEmbeddedWebView(true).WithPrompt(Prompt.SelectAccount)
                .WithParentActivityOrWindow(AppConfig.UIParent)
                .ExecuteAsync();
                }
                else
                {
                    result = await AppConfig.AuthenticationClient.AcquireTokenInteractive(AutB2CLowerEnvParameters.Scopes)
                .WithUseEmbeddedWebView(true).WithPrompt(Prompt.SelectAccount)
                .WithParentActivityOrWindow(AppConfig.UIParent)
                .ExecuteAsync();
                }
                if (result != null)
                {

                    AzureADCodeResponse = new AzureADCodeResponse();
                    AzureADCodeResponse.AccessToken = result.AccessToken;
                    AzureADCodeResponse.IdToken = result.IdToken;

                    // The access token is parsed as a JWT to read its claims. The "exp" claim is
                    // Unix time in seconds, which matches the absolute value the deep-link paths
                    // store in ExpiresIn.
                    var token = new JwtSecurityTokenHandler().ReadJwtToken(result.AccessToken);
                    var claims = token.Claims.ToList();
                    if (token != null)
                    {
                        // A token without an "exp" or "email" claim leaves the matching value
                        // unset.
                        if (token.Claims.FirstOrDefault(x => x.Type.Equals("exp"))?.Value != null) { AzureADCodeResponse.ExpiresIn = Convert.ToInt64(token.Claims.FirstOrDefault(x => x.Type.Equals("exp")).Value); }

                        // The email claim becomes the login used by the offline and home-page
                        // flows through Settings.UserLogin.
                        if (token.Claims.FirstOrDefault(x => x.Type.Equals("email"))?.Value != null) { Settings.UserLogin = token.Claims.FirstOrDefault(x => x.Type.Equals("email")).Value; }
                    }
                }

            }

            catch (MsalClientException ce) when (ce.ErrorCode == MsalError.AuthenticationCanceledError)
            {
                ce.Log(GetType().FullName);
            }
            catch (Exception ee)
            {
                IsActivityInProgress = false;
                // Any other failure starts the interactive sign-in again recursively, with no
                // limit on retries.
                AzureADCodeResponse = await ProcessB2Clogin();
                ee.Log(GetType().FullName);
            }
            IsActivityInProgress = false;
            return AzureADCodeResponse;
        }

        /// <summary>
        /// With the B2C setting and a non-Spark app, it clears and rebuilds the client and then
        /// runs the whole login flow again, which takes the B2C branch of ProcessLogin.
        /// </summary>
        private async Task LaunchB2CPage()
        {
            // Only applies when the identity provider setting is "B2C" and the app is not Spark.
            // The client is rebuilt before each attempt.
            if (IDPConfig.KPMGB2C == "B2C")
            {
                var platformSettings = _platformSettings;
                if (platformSettings == null || platformSettings.MobileApplication != MobileApplicationEnum.Spark)
                {
                    IsB2CNotSupported = false;
                    AppConfig.AuthenticationClient = null;
                    InitAuthenticationClient();
                    await ProcessLogin();
                }
            }
        }

        /// <summary>
        /// Set false whenever a B2C launch is attempted, and true by OnNavigatedTo when the login
        /// URL is not the MSAL marker.
        /// </summary>
        public bool IsB2CNotSupported
        {
            get => _IsB2CNotSupported;
            set => SetProperty(ref _IsB2CNotSupported, value, nameof(IsB2CNotSupported));
        }

        /// <summary>
        /// Building the client is left entirely to the authorization helper resolved from the
        /// container.
        /// </summary>
        private void InitAuthenticationClient() =>
            _container.Resolve<IAuthorizationHelper>().InitAuthenticationClient();

        #endregion
    }
}
