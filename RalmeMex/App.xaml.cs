/*
 * Serves as the application class: it wires the dependency container, registers every navigable
 * page under a string key, runs startup, upgrade cleanup and lifecycle handling, and turns
 * incoming deep links into a token login. Prism calls RegisterTypes first, which stores the
 * container in the static _container and in Settings.Container. OnInitialized then runs
 * ClearOnUpgrade and the database migration and navigates to LoadingPage. OnStart later records
 * device and version data, and OnSleep and OnResume stop and restart timers and the network state.
 * Deep links reach ValidateToken through OnAppLinkRequestReceived or the static
 * AppLinkRequestReceived, which share the static DeeplinkModel and logoutstatus.
 */
using Acr.UserDialogs;
using DryIoc;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using Settings = RalmeMex.Common.Core.Settings;
using RalmeMex.Common.Resources;
using RalmeMex.Common.Services;
using RalmeMex.Controls;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Services;
using RalmeMex.Styles;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Newtonsoft.Json;
using Prism;
using Prism.DryIoc;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// ClearOnUpgrade resets the local database when the stored Settings.DBVersion is at or
        /// below this value: a stored 12 or 13 triggers the reset, and 14 does not.
        /// </summary>
        public static readonly int RC21_MGDBVersion = 13;

        /// <summary>
        /// Resolved again in OnStart, AsynchronousOperationsKickstart and ResumeActivities before
        /// each use, so no method depends on an earlier one having set it.
        /// </summary>
        private INetworkStateManager _networkStateManager;
        /// <summary>
        /// Static so that the static deep-link methods can resolve services. It stays null until
        /// RegisterTypes runs, and ValidateToken skips its login work while it is null.
        /// </summary>
        public static IContainer _container;
        public static double SafeAreaTop { get; set; }
        public static double SafeAreaBottom { get; set; }
        public static double ScreenHeight = 0;
        public static double ScreenWidth = 0;
        private const int smallWidthResolution = 768;
        private const int smallHeightResolution = 1280;
        /// <summary>
        /// Set by ValidateToken: true when the existing user session is still valid. Together with
        /// a matching user name, this lets the deep link return without navigating to the login
        /// page again.
        /// </summary>
        public static bool logoutstatus = false;
        /// <summary>
        /// Holds the last deep-link payload. Each deep-link entry point clears it first, so a link
        /// that fails to parse leaves it null rather than keeping an older payload.
        /// </summary>
        public static DeeplinkModel DeeplinkModel { get; private set; }

        /// <summary>
        /// Resolved during page registration, so it is already set when OnInitialized runs
        /// ClearOnUpgrade, which reads its MobileApplication value.
        /// </summary>
        public static IPlatformSettings PlatformSettings { get; private set; }

        public App(IPlatformInitializer platformInitializer) : base(platformInitializer)
        {
            // Each construction resets these three keys, so values persisted by an earlier run are
            // overwritten before any page reads them. The metadata date is stored as midnight ten
            // days before launch.
            Application.Current.Properties["LatestNotification"] = null;
            Application.Current.Properties["DownloadedMetadataDate"] = DateTime.Now.AddDays(-10).Date;
            Application.Current.Properties["AppResumed"] = false;
        }

        /// <summary>
        /// Reads the main display's pixel size and treats the device as small only when both limits
        /// hold. A 720x1280 reading is small, 768x1366 is not, and a 1280x720 reading is not small
        /// either, because its width exceeds 768.
        /// </summary>
        public static bool IsASmallDevice()
        {
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            var displayWidth = mainDisplayInfo.Width;
            var displayHeight = mainDisplayInfo.Height;
            return displayWidth <= smallWidthResolution && displayHeight <= smallHeightResolution;
        }

        /// <summary>
        /// Prism calls this after RegisterTypes. It is async void, so exceptions from the awaited
        /// steps are not observed by the caller.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();
            ViewModelLocator.ScreenWidth = App.ScreenWidth;
            // Must run before OnStart, because it compares the stored Settings.AppVersion with the
            // installed version, and OnStart overwrites the stored value with the current one.
            await ClearOnUpgrade();
            // The migration runs after ClearOnUpgrade, so a database that ClearOnUpgrade has just
            // reset is initialized fresh.
            MGMDatabase.InitializeOrMigrate();
            _container.Resolve<INavigationPerformanceMetricsService>().StartAppInit();
            // Relative navigation inside a NavigationPage. Both segments must match keys
            // registered in RegisterNavigationServices.
            await NavigationService.NavigateAsync("NavigationPage/LoadingPage");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Both the static Settings.Container and _container point at the same DryIoc
            // container. The static ValidateToken uses both.
            Settings.Container = Container;
            _container = containerRegistry.GetContainer();
            _container.Register<IViewModelLocator, ViewModelLocator>();
            _container.Register<ICameraService, CameraFeatures>();
            _container.Resolve<IViewModelLocator>();//to trigger starting the application.
            RegisterNavigationServices(containerRegistry);
        }

        /// <summary>
        /// Maps every page to its view model interface under a string key, and NavigateAsync calls
        /// must use these exact keys. IPlatformSettings has to be registered already when this
        /// runs, because it is resolved partway through.
        /// </summary>
        void RegisterNavigationServices(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<NavigationPage>();


            containerRegistry.RegisterForNavigation<BaseContentPage>();
            containerRegistry.RegisterForNavigation<LoadingPage, ILoadingViewModel>("LoadingPage");

            PlatformSettings = _container.Resolve<IPlatformSettings>();

            containerRegistry.RegisterForNavigation<LoginWebViewPage, ILoginViewModel>("LoginWebViewPage");

            containerRegistry.RegisterForNavigation<LoginPage, ILoginViewModel>("LoginPage");
            containerRegistry.RegisterForNavigation<AssociateHomePage, IAssociateHomeViewModel>("AssociateHomePage");
            containerRegistry.RegisterForNavigation<ManagerHomePage, IManagerHomeViewModel>("ManagerHomePage");
            containerRegistry.RegisterForNavigation<TimezonePage, ITimezoneViewModel>("TimezonePage");
            containerRegistry.RegisterForNavigation<DepartmentChecklistsPage, IDepartmentChecklistsViewModel>("DepartmentChecklistsPage");
            containerRegistry.RegisterForNavigation<ChecklistPage, IChecklistViewModel>("ChecklistPage");
            containerRegistry.RegisterForNavigation<TemperaturePage, ITemperatureViewModel>("TemperaturePage");
            containerRegistry.RegisterForNavigation<CommentsPage, ICommentsViewModel>("CommentsPage");
            containerRegistry.RegisterForNavigation<CorrectiveActionsPage, ICorrectiveActionsViewModel>("CorrectiveActionsPage");
            containerRegistry.RegisterForNavigation<DynamicCorrectiveActionPage, IDynamicCorrectiveActionsViewModel>("DynamicCorrectiveActionPage");
            containerRegistry.RegisterForNavigation<TrainingPage, ITrainingViewModel>("TrainingPage");
            containerRegistry.RegisterForNavigation<MorePage, IMorePageViewModel>("MorePage");
            containerRegistry.RegisterForNavigation<DepartmentTrainingPage, IDepartmentTrainingViewModel>("DepartmentTrainingPage");
            containerRegistry.RegisterForNavigation<OnlineTrainingPage, IOnlineTrainingViewModel>("OnlineTrainingPage");
            containerRegistry.RegisterForNavigation<ContactBrateroPage, IContactBrateroViewModel>("ContactBrateroPage");
            containerRegistry.RegisterForNavigation<NotificationsPage, INotificationsViewModel>("NotificationsPage");
            containerRegistry.RegisterForNavigation<NotificationDetailsPage, INotificationDetailsViewModel>("NotificationDetailsPage");
            containerRegistry.RegisterForNavigation<StoreAssignmentPage, IStoreAssignmentViewModel>("StoreAssignmentPage");
            containerRegistry.RegisterForNavigation<SettingsPage, ISettingsViewModel>("SettingsPage");
            containerRegistry.RegisterForNavigation<AboutPage, IAboutViewModel>("AboutPage");
            containerRegistry.RegisterForNavigation<ReportsHomePage, IReportsHomeViewModel>("ReportsHomePage");
            containerRegistry.RegisterForNavigation<AcceptTermsOfUse, IAcceptTermsOfUseViewModel>("AcceptTermsOfUse");
            containerRegistry.RegisterForNavigation<OilMonitoringPage, IOilMonitoringViewModel>("OilMonitoringPage");
            containerRegistry.RegisterForNavigation<CompanySelectionPage, ICompanySelectionViewModel>("CompanySelectionPage");
            containerRegistry.RegisterForNavigation<CompanySelectionHelpPage, ICompanySelectionHelpViewModel>("CompanySelectionHelpPage");
            containerRegistry.RegisterForNavigation<TimeZoneMismatchPage, ITimeZoneMismatchViewModel>("TimeZoneMismatchPage");
            containerRegistry.RegisterForNavigation<EnterpriseCorrectiveActionPage, IEnterpriseCorrectiveActionViewModel>("EnterpriseCorrectiveActionPage");
            containerRegistry.RegisterForNavigation<FoodServiceIntelligencePage, IFoodServiceIntelligenceViewModel>("FoodServiceIntelligencePage");
            containerRegistry.RegisterForNavigation<UserHomePage, IUserHomeViewModel>("UserHomePage");
            containerRegistry.RegisterForNavigation<UserDetailsPage, IUserDetailsViewModel>("UserDetailsPage");
            // The key differs from the class name, so navigation to this page must use the string
            // with the Key suffix.
            containerRegistry.RegisterForNavigation<UserPasswordSetPage, IUserPasswordSetViewModel>("UserPasswordSetPageKey");
            containerRegistry.RegisterForNavigation<AddUserPage, IAddUserViewModel>("AddUserPage");
            containerRegistry.RegisterForNavigation<ManagerSignoffPage, IManagerSignoffViewModel>("ManagerSignoffPage");
            // Registered without a view model type, so no view model is bound to the page through
            // this registration.
            containerRegistry.RegisterForNavigation<AutoLogoutPage>("AutoLogoutPage");
            containerRegistry.RegisterForNavigation<DailyPendingChecklistsPage, IDailyPendingChecklistsViewModel>("DailyPendingChecklistsPage");
            containerRegistry.RegisterForNavigation<QuestionHelpModalDialog, IQuestionHelpDialogViewModel>("QuestionHelpModalDialog");
            containerRegistry.RegisterForNavigation<WebViewPage, IWebViewModel>("WebViewPage");
            containerRegistry.RegisterForNavigation<SupportWebViewPage, ISupportWebViewModel>("SupportWebViewPage");
            containerRegistry.RegisterForNavigation<QRCodeScanPage, IQRScanViewModel>("QRCodeScanPage");
            containerRegistry.RegisterForNavigation<DownloadChecklistReportPage, IDownloadChecklistReportViewModel>("DownloadChecklistReportPage");
            containerRegistry.RegisterForNavigation<ReportDetailsSelectorPage, IReportDetailsSelectorViewModel>("ReportDetailsSelectorPage");

            // Replaces the application resource dictionary as a whole with the one from
            // DefaultStyle, rather than merging into it.
            Resources = new DefaultStyle().Resources;
        }

        /// <summary>
        /// Runs once per launch after OnInitialized. Everything inside the try is one sequence: the
        /// first exception is logged and skips the remaining steps, including clearing
        /// Settings.IsAppFirstRun.
        /// </summary>
        protected override async void OnStart()
        {
            Utility.APPDLOGSendEvent("System Action -", "App start");

            PerfLogger.StartLog("PreCredentialLoginInitialization", "Start Pre-Credential Login Initialization");

            KPIHelper.PreCredentialLoginStartTime = DateTime.Now;
            try
            {
                AppConfig.AssemblyResources = AppConfig.CurrentAppAssembly.GetManifestResourceNames();

                AppConfig.ManualNetworkModes = NetworkModes.Automated;
                // The connectivity state is taken from Xamarin.Essentials at start and counts only
                // full internet access as Online. Local or constrained access is treated as
                // Offline.
                AppConfig.AppConnectivityState = (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet) ? NetworkStates.Online : NetworkStates.Offline;

                // A stored 0 means the app has never set this flag, so this block runs only on the
                // first launch. It clears the last metadata and Bluetooth check times, which makes
                // those checks run on the next opportunity.
                if (Settings.AppFirstRun == 0)
                {
                    Settings.AppFirstRun = 1;
                    AppConfig.IsSparkFirstRun = true;

                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                    Settings.LastFetchBluetoothCheck = null;
                }

                Settings.DeviceId = _container.Resolve<IDevicePlatform>()?.GetDeviceID();

                // The previous version is captured before it is overwritten. Because
                // ClearOnUpgrade has already compared the same values, an upgrade triggers both
                // cleanups on the same launch.
                var oldVersion = Settings.AppVersion;
                Settings.AppVersion = _container.Resolve<IDevicePlatform>()?.GetAppVersion();
                // This also fires on a fresh install, where the stored version is empty or null
                // and differs from the installed one.
                if (oldVersion != Settings.AppVersion)
                {
                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                    Settings.LastFetchBluetoothCheck = null;
                    Settings.AppInstalledDate = DateTime.Now.ToLocalTime();
                    // The sync time is cleared before serializing, so the stored service
                    // configuration forces a fresh mobile configuration sync. It is saved under
                    // the record id "1".
                    AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = null;
                    string configDataJson = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
                    var svcConfigDataService = _container.Resolve<ISvcConfigDataService>();
                    svcConfigDataService.InsertOrUpdateSvcConfig(configDataJson, "1");

                    _container.Resolve<ILoggingService>().SendEvent("ClearSession-Called-Version-Difference", "ClearSession-Called", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    // The session is cleared before the database entries and the custom icon
                    // folders are removed, so nothing from the previous version's session or
                    // downloaded icons carries over.
                    _container.Resolve<ISessionManager>().ClearSession();

                    MGMDatabase.CleanupDatabaseEntries();
                    var imageFileManager = _container.Resolve<IImageFileManager>();
                    imageFileManager.DeleteImagesFolder("CustomDepartmentIcons");
                    imageFileManager.DeleteImagesFolder("CustomChecklistsIcons");
                }

                // Every later REST request built by RestBuilder carries the version that was just
                // stored.
                RestBuilder.SetApplicationVersion(Settings.AppVersion);

                // The guard keeps a repeated OnStart from registering the service a second time.
                if (!_container.IsRegistered<IAppSupportService>())
                    _container.Register<IAppSupportService, AppSupportService>(Reuse.ScopedOrSingleton);

                // GetDeviceLocation catches its own errors, so a location failure does not stop
                // the network setup that follows.
                await GetDeviceLocation();

                AppResources.Culture = new System.Globalization.CultureInfo("en-US");

                _networkStateManager = _container.Resolve<INetworkStateManager>();

                _container.Resolve<INavigationPerformanceMetricsService>().SendEvent("Connectivity", (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet).ToString());

                // Android devices pass an extra flag to the network state manager. Otherwise both
                // branches report the same internet check.
                if (Device.RuntimePlatform == "Android")
                {
                    await _networkStateManager.SetNetworkState(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet, isAndroidDevice: true);
                }
                else
                {
                    await _networkStateManager.SetNetworkState(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet);
                }

                Settings.IsAppFirstRun = false;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "OnStart", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex\\App.xaml.cs");
            }
        }

        /// <summary>
        /// get location & set latitude/longtidue value in DEVICE TABLE LOCALLY
        /// </summary>
        /// <returns></returns>
        private async Task GetDeviceLocation()
        {
            // The condition reduces to BYOD or not store-based. Location is therefore skipped only
            // for a store-based device that is not BYOD.
            if (Settings.BYODDevice || (!Settings.BYODDevice && !Settings.StoreBasedDevice))
            {
                try
                {
                    // Medium accuracy is requested. A null result leaves the previously saved
                    // latitude and longitude unchanged.
                    var location = await _container.Resolve<IGeoLocationService>()?.GetLocationAsync(GeolocationAccuracy.Medium);
                    if (location != null)
                    {
                        Settings.DeviceLatitude = location.Latitude;
                        Settings.DeviceLongitude = location.Longitude;
                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, "GetDeviceLocation", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex\\App.xaml.cs");
                }
            }
        }

        /// <summary>
        /// Refreshes the network state and the device identifiers, then builds the list of pending
        /// startup tasks for KickStartAllInitializations to await.
        /// </summary>
        private async Task<List<Task>> AsynchronousOperationsKickstart()
        {
            var deviceConfigurationService = _container.Resolve<IDeviceConfigurationsService>();

            _networkStateManager = _container.Resolve<INetworkStateManager>();

            if (Device.RuntimePlatform == "Android")
            {
                await _networkStateManager.SetNetworkState(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet, isAndroidDevice: true);
            }
            else
            {
                await _networkStateManager.SetNetworkState(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet);
            }
            Settings.AppVersion = _container.Resolve<IDevicePlatform>().GetAppVersion();
            Settings.DeviceId = _container.Resolve<IDevicePlatform>().GetDeviceID();

            // The store assignment is sent only when there is no assigned store identifier or the
            // assignment is not marked as submitted. When a store is assigned and submitted, the
            // list comes back empty.
            Task setStoreAssignmentTask = !string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) && Settings.IsStoreAssignmentSubmitted
                ? null
                : deviceConfigurationService.SetStoreAssignment(Settings.DeviceId, Settings.AssignedStoreIdentifier);
            List<Task> taskList = new List<Task>();
            if (setStoreAssignmentTask != null)
            {
                taskList.Add(setStoreAssignmentTask);
            }
            return taskList;
        }

        private SvcConfig SvcConfiguration()
        {
            var assembly = AppConfig.CurrentAppAssembly;
            SvcConfig svcConfig = new SvcConfig();
            // Reads the embedded JSON resource named by the constant and replaces the default
            // instance with the deserialized configuration.
            using (var stream = new System.IO.StreamReader(assembly.GetManifestResourceStream(Constants.SVC_CONFIG_FILE)))
            {
                svcConfig = JsonConvert.DeserializeObject<SvcConfig>(stream.ReadToEnd());
            }

            return svcConfig;
        }

        /// <summary>
        /// Public entry point for initialization after login. Any exception, including one from the
        /// store assignment task, is logged and stops the remaining steps, so the network timer
        /// would not start.
        /// </summary>
        public async Task KickStartAllInitializations()
        {
            try
            {
                AppResources.Culture = new System.Globalization.CultureInfo("en-US");
                var taskList = await AsynchronousOperationsKickstart();
                // Task.WhenAll is skipped when the list is empty, so a device with a submitted
                // assignment goes straight to the timer setup.
                bool res = taskList.IsNotNullAndCountNotZero();
                if (res)
                {
                    await Task.WhenAll(taskList);
                }
                AppConfig.SelectedLanguageCode = "en-US";

                // The network check timer is registered with the shared TimerManager before all
                // timer activities start. OnSleep stops them, and ResumeActivities starts them
                // again.
                var timerActivityNetwork = _container.Resolve<ITimerActivityNetworkCheck>();
                TimerManager.Instance.RegisterTimerActivity(timerActivityNetwork);
                TimerManager.Instance.StartTimerActivities();

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "KickStartAllInitializations", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex\\App.xaml.cs");
            }
        }

        /// <summary>
        /// UTC timestamps are stored here so that OnResume can measure how long the app was in the
        /// background, without time zone shifts.
        /// </summary>
        protected override void OnSleep()
        {
            Settings.EnteredBackgroundTime = DateTime.UtcNow;
            Settings.EnteredSleepModeTime = DateTime.UtcNow;
            Utility.APPDLOGSendEvent("System Action -", "App sleep");

            _container.Resolve<INavigationPerformanceMetricsService>().SendEvent("Application Minimized", Settings.EnteredBackgroundTime.ToString());
            // Timers keep running while the camera is open, because opening the camera also puts
            // the app to sleep.
            if (!AppConfig.IsCameraOn)
            {
                TimerManager.Instance.StopTimerActivities();
            }

            var bluetoothLeService = _container.Resolve<IBluetoothLeService>();
            if (bluetoothLeService != null)
            {
                // The device is disconnected in every case except one: Android with the camera
                // open. On other platforms it is disconnected even when the camera is on.
                if (!AppConfig.IsCameraOn || Device.OS != TargetPlatform.Android)
                {
                    MainThread.BeginInvokeOnMainThread(async () => await bluetoothLeService.Disconnect());
                    Console.WriteLine("BluetoothDevice disconnected on App Sleep");
                }
            }
        }

        /// <summary>
        /// Shows a loading indicator after long absences, refreshes the network state, and restarts
        /// the background work. The finally block hides the indicator on every path, including
        /// errors.
        /// </summary>
        protected override async void OnResume()
        {

            try
            {
                // DateTime.MinValue means OnSleep has never run, so no elapsed time is measured.
                // The minutes are truncated, so 4.9 minutes counts as 4 and shows no loader.
                if (Settings.EnteredSleepModeTime != DateTime.MinValue)
                {
                    var timeoutmins = (int)DateTime.UtcNow.Subtract(Settings.EnteredSleepModeTime).TotalMinutes;
                    if (timeoutmins >= 5)
                    {
                        UserDialogs.Instance.ShowLoading("Please Wait...", MaskType.None);
                    }
                }

                // The flag is set, and the resume message is sent, before any other resume work,
                // so listeners hear about the resume even if a later step throws.
                Application.Current.Properties["AppResumed"] = true;
                MessagingCenter.Send<object>(this, "iOS_App_Resumed");

                if (AppConfig.ManualNetworkModes == NetworkModes.Automated)
                {
                    AppConfig.AppConnectivityState = (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet) ? NetworkStates.Online : NetworkStates.Offline;
                }
                // Invoked with a null sender on each resume, including resumes caused by the
                // camera closing.
                OnResumeHandlerRefreshLoginWebPage?.Invoke(null, new EventArgs());

                // When the camera flag is set, the resume only reflects the camera closing. In
                // that case re-registration and ResumeActivities are skipped, and the flag is
                // cleared afterwards.
                if (!AppConfig.IsCameraOn) //this check is to prevent repeated calls from the camera continulary opening and closing.  O appLifeCycle to happen.
                {
                    _container.Register<IViewModelLocator, ViewModelLocator>();
                    _container.Resolve<IViewModelLocator>();
                    _container.Resolve<INavigationPerformanceMetricsService>().SendEvent("Application Resumed", DateTime.UtcNow.ToString());
                    await ResumeActivities();
                }
                AppConfig.IsCameraOn = false;

                // The loader stays visible for a delay that grows with the time away: 5 minutes
                // gives 5000 ms, 10 gives 8000, 20 gives 10000, and 30 gives 20000.
                if (Settings.EnteredSleepModeTime != DateTime.MinValue)
                {
                    var timeoutmins = (int)DateTime.UtcNow.Subtract(Settings.EnteredSleepModeTime).TotalMinutes;
                    if (timeoutmins >= 5)
                    {
                        int delayMilliseconds = 5000;
                        if (timeoutmins > 5 && timeoutmins <= 15)
                        {
                            delayMilliseconds = 8000;
                        }
                        else if (timeoutmins > 15 && timeoutmins <= 25)
                        {
                            delayMilliseconds = 10000;
                        }
                        else if (timeoutmins > 25)
                        {
                            //just a fail safe, if somehow login does not trigger to remove loading indicator
                            delayMilliseconds = 20000;
                        }

                        // The indicator is hidden only after this delay, and again in finally. Any
                        // error before this point skips the delay.
                        await Task.Delay(delayMilliseconds);
                        UserDialogs.Instance.HideLoading();
                    }
                }
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// Public field rather than an event, so any holder of the App instance can replace or
        /// invoke the whole handler list.
        /// </summary>
        public EventHandler OnResumeHandlerRefreshLoginWebPage;

        /// <summary>
        /// Clears the camera flag and refreshes the network state, then refreshes the bearer token
        /// only if it has expired and no authentication client exists. It ends by restarting the
        /// timers that OnSleep stopped.
        /// </summary>
        public async Task ResumeActivities()
        {
            AppConfig.IsCameraOn = false;
            _networkStateManager = _container.Resolve<INetworkStateManager>();

            if (Device.RuntimePlatform == "Android")
            {
                await _networkStateManager.SetNetworkState(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet, isAndroidDevice: true);
            }
            else
            {
                await _networkStateManager.SetNetworkState(Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet);
            }
            var sessionManager = _container.Resolve<ISessionManager>();
            // Local time is compared with the expiration. A token expiring at 10:00 is refreshed
            // on a resume at 10:00 or later.
            if (DateTime.Now >= sessionManager.BearerTokenExpiration && AppConfig.AuthenticationClient == null)
            {
                AppConfig.RefreshTokenExpirationPoupDispyed = false;
                await sessionManager.RefreshedBearerToken();
            }

            TimerManager.Instance.StartTimerActivities();
        }

        /// <summary>
        /// Removes the saved checklist history file kept under the image storage path. A missing
        /// file is ignored, and delete errors are only logged.
        /// </summary>
        private void CleanSaveDownloadJson()
        {
            try
            {
                var _storagePath = System.IO.Path.Combine(_container.Resolve<IImageFileManager>().GetStoragePath(), "CHECKLIST_HISTORY_INSTANCEID");
                if (System.IO.File.Exists(_storagePath))
                {
                    System.IO.File.Delete(_storagePath);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "CleanSaveDownloadJson", "D:\\a\\1\\s\\MobileApp\\RalmeMex\\RalmeMex\\App.xaml.cs");
            }
        }

        /// <summary>
        /// Runs only on an upgrade. An empty stored version means a fresh install, and an equal
        /// version means no change, so both skip everything below.
        /// </summary>
        private async Task ClearOnUpgrade()
        {
            string oldVersion = Settings.AppVersion;
            string currentVersion = _container.Resolve<IDevicePlatform>()?.GetAppVersion();
            if (!string.IsNullOrEmpty(oldVersion) && oldVersion != currentVersion)
            {
                // Pending checklists are submitted before any local data is reset below.
                await _container.Resolve<ITimerActivityAutoSubmitChecklists>()?.FindChecklistsToSubmit(false);

                // Older database versions get a full local reset, plus removal of the saved
                // history file. Newer ones keep their data and only have their sync timestamps
                // cleared.
                if (Settings.DBVersion <= RC21_MGDBVersion)
                {
                    CleanSaveDownloadJson();
                    MGMDatabase.ResetLocalDB();
                }
                Settings.AppInstalledDate = DateTime.Now.ToLocalTime();
                Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
                Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                Settings.LastFetchBluetoothCheck = null;
                // DateTime.MinValue marks that no manual submission has been recorded since the
                // upgrade.
                Settings.LastManualSubmittedChecklistsDate = DateTime.MinValue;
                // Applies only to this application on a non-PROD environment. A null ServiceConfig
                // or a null Environment skips the cookie and URL changes.
                if (PlatformSettings?.MobileApplication == MobileApplicationEnum.RalmeMex && AppConfig.ServiceConfig != null && AppConfig.ServiceConfig.Environment != null && AppConfig.ServiceConfig.Environment != "PROD")
                {
                    _container.Resolve<IWebViewCookies>()?.RemoveCookiesAsync();
                    if (Settings.SelectedIDP == "NOIDP" && AppConfig.ServiceConfig.SSOTYPE == "OKTA")
                    {
                        // With no identity provider selected, the placeholder IdP parameter is
                        // stripped from the sign-in URL, so the URL carries no IdP hint.
                        AppConfig.ServiceConfig.OktaSparkOpenIdUrl = AppConfig.ServiceConfig.OktaSparkOpenIdUrl.Replace("&idp=<OKTA_IDP_ID>", "");
                    }
                }
            }
        }

        /// <summary>
        /// Platform deep-link entry point. The payload is the JSON that follows a fixed prefix in
        /// the URI. The method is async void, so errors from parsing or ValidateToken are not
        /// returned to the caller.
        /// </summary>
        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            DeeplinkModel = null;
            Settings.IsDeeplinking = true;
            base.OnAppLinkRequestReceived(uri);
            var jsonmodel = uri.OriginalString;
            // Splitting on the prefix puts the JSON in element 1. For example, the prefix followed
            // by {"Username":"a"} splits into an empty string and that JSON. A URI without the
            // prefix yields one element, and the method returns.
            var decodjsonmodel = jsonmodel.Split(new string[] { "melvivik://datarequest?id=" }, StringSplitOptions.None);
            if (decodjsonmodel.Length < 2)
            {
                return;
            }
            // Only the text between the first and any second occurrence of the prefix is parsed.
            // Malformed JSON throws here from an async void method.
            DeeplinkModel = JsonConvert.DeserializeObject<DeeplinkModel>(decodjsonmodel[1]);


            if (DeeplinkModel != null)
            {
                await ValidateToken(DeeplinkModel.AccessToken, DeeplinkModel.ValidateB2CAccessTokenApi, DeeplinkModel.ExpriyTokeninsec, DeeplinkModel.Username, DeeplinkModel);
            }
        }
        /// <summary>
        /// String-based entry point for deep links passed in by platform code. It uses a different,
        /// case-sensitive prefix than OnAppLinkRequestReceived, and it does not call the base
        /// handler.
        /// </summary>
        public static async void AppLinkRequestReceived(string uri)
        {
            DeeplinkModel = null;
            Settings.IsDeeplinking = true;
            var jsonmodel = uri;
            var decodjsonmodel = jsonmodel.Split(new string[] { "melviVik://" }, StringSplitOptions.None);
            if (decodjsonmodel.Length < 2)
            {
                return;
            }
            DeeplinkModel = JsonConvert.DeserializeObject<DeeplinkModel>(decodjsonmodel[1]);
            if (DeeplinkModel != null)
            {
                await ValidateToken(DeeplinkModel.AccessToken, DeeplinkModel.ValidateB2CAccessTokenApi, DeeplinkModel.ExpriyTokeninsec, DeeplinkModel.Username, DeeplinkModel);
            }
        }

        /// <summary>
        /// Persists the deep-link token both in Application properties and in Settings, then signs
        /// the user in with it and navigates to the login page. The navigation is skipped when the
        /// same user already has a valid session.
        /// </summary>
        public static async Task ValidateToken(string token, string uri, long tokenExpriy, string ausername, DeeplinkModel deeplinkModel)
        {
            Settings.Container.Resolve<INavigationPerformanceMetricsService>().SendEvent("Deeplinking Started", DateTime.Now.ToString());

            //set the token and expirytime in e properties so that we can retreive the value from Login Page whenever app is not in deeplinking
            Current.Properties["IsDeeplinking"] = true;
            // The values are saved with SavePropertiesAsync, so they survive a restart and can be
            // read later by the login flow.
            Current.Properties["DeeplinkingToken"] = token;
            Current.Properties["DeeplinkingTokenExpiresIn"] = tokenExpriy;
            await Current.SavePropertiesAsync();
            Settings.IsDeeplinking = true;
            Settings.DeeplinkingToken = token;
            Settings.DeeplinkingTokenExpiresIn = tokenExpriy;
            AppConfig.DeepLinkUserName = ausername;
            // Before the container exists, only the token is stored, and no sign-in or navigation
            // happens.
            if (_container != null)
            {
                // The session validity is captured before the new token is applied, so it reflects
                // the session that existed before this deep link.
                if (_container.Resolve<IAuthorizationHelper>().UserSessionStillValid())
                {
                    logoutstatus = true;
                }
                else
                {
                    logoutstatus = false;
                }

                _container.Resolve<IAuthorizationHelper>().InitAuthenticationClient();

                var azureADCodeResponse = new AzureADCodeResponse
                {
                    AccessToken = token,
                    ExpiresIn = tokenExpriy
                };
                // The deep-link token is passed as an access token with its expiry from the link.
                // The expiry value is passed through unchanged.
                await _container.Resolve<IAuthorizationHelper>().UpdateKPMGB2CTokens(azureADCodeResponse);
                await Xamarin.Essentials.SecureStorage.SetAsync("LoginURL", "MSAL");
                Settings.BrandSelectedLoginUrl = "LoginURL";

                // The saved culture is reused when present. Otherwise the method falls back to
                // en-US, and both AppConfig and Settings are given the same code.
                if (!string.IsNullOrEmpty(Settings.SavedSelectedCulture))
                {
                    var savedSelectedCulture = Settings.SavedSelectedCulture;
                    AppConfig.SelectedLanguageCode = savedSelectedCulture;
                    Settings.SelectedCulture = savedSelectedCulture;
                }
                else
                {
                    var savedSelectedCulture = "en-US";
                    AppConfig.SelectedLanguageCode = savedSelectedCulture;
                    Settings.SelectedCulture = savedSelectedCulture;
                }

                await Xamarin.Essentials.SecureStorage.SetAsync("SelectedCompany", "LoginURL");
                await Xamarin.Essentials.SecureStorage.SetAsync("LoginURL", "MSAL");
                // Same user with a still-valid session: the method ends after the metrics event
                // and does not reset state or navigate.
                if(deeplinkModel.Username == Settings.UserName && logoutstatus)
                {
                    Settings.Container.Resolve<INavigationPerformanceMetricsService>().SendEvent("Deeplinking Ended", DateTime.Now.ToString());
                    return;
                }
                // Clearing these check times makes the metadata and Bluetooth checks run again for
                // the newly signed-in user.
                Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                Settings.LastFetchBluetoothCheck = null;

                // An empty role marks a first login, so the device is not yet BYOD or store-based.
                // A null role skips this block and the next one.
                if (Settings.UserRole == string.Empty)
                {
                    Settings.BYODDevice = false;//First login device is not set to BYOD , See also CanScanQrCode 
                    Settings.StoreBasedDevice = false;//First login device is not set to StoreBasedDevice , See also CanScanQrCode
                }

                if (Settings.UserRole != null)
                {
                    // For these two roles, instance ids are logged, and then the checklist history
                    // properties, the token expiration and the store assignment are cleared, so
                    // the next user starts unassigned.
                    if (Settings.UserRole == ChecklistRole.HOStaff.GetDescription() || Settings.UserRole == ChecklistRole.Associate.GetDescription())
                    {
                        Settings.Container.Resolve<IChecklistService>().RetriveAndLogInstanceIds();

                        Settings.BYODDevice = false;//First login device is not set to BYOD , See also CanScanQrCode 
                        Settings.StoreBasedDevice = false;//First login device is not set to StoreBasedDevice , See also CanScanQrCode
                        Current.Properties.Remove("ChecklistHistoryWithIds");
                        Current.Properties.Remove("ChecklistHistoryWithIds2");
                        Current.Properties.Remove("BearerTokenExpiration");
                        await Current.SavePropertiesAsync();

                        Settings.AssignedStoreIdentifier = string.Empty;
                        // The local identifier is cleared before the server-side assignment is
                        // deleted, so the device counts as unassigned even if the delete call
                        // fails.
                        await Settings.Container.Resolve<IStoreSelectionService>().DeleteStoreAssignment(Settings.DeviceId);
                    }
                }

                NavigationParameters navparam = new NavigationParameters();
                // These parameters tell the login page that the sign-in came from a deep link and
                // which login method to use.
                navparam = new NavigationParameters
                {
                    { "SelectedCompany", "LoginURL" },
                    { "LoginURL", "MSAL" },
                    { "Deeplinking", "MSAL_DEEPLINKING" }
                };
                // The leading slash makes this an absolute navigation, which replaces the whole
                // navigation stack with the login page.
                await _container.Resolve<INavigationService>().NavigateAsync("/NavigationPage/LoginPage", navparam);
                Settings.Container.Resolve<INavigationPerformanceMetricsService>().SendEvent("Deeplinking Ended", DateTime.Now.ToString());
            }
        }
    }
}
