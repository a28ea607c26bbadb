/*
 * Fills one DryIoc container with the app's services, repositories, mappers, timers and screen
 * models, and keeps the thermometer service matched to the saved device brand. The constructor
 * runs once per locator and skips any service type that is already present. It binds the Bluetooth
 * adapter objects and, when the thermometer service or temperature screen model is absent, picks a
 * thermometer service. UnRegisterViewModels and RegisterViewModels work as a pair: the first
 * removes screen models, report services, thermometer bindings and helpers, and the second adds
 * them back with no checks. RegisterBluetoothDevice and UnregisterBluetoothDevice keep one
 * IBluetoothLeService bound and dispose it before removing it, and the IViewModelBase members at
 * the end resolve the container's BaseViewModel on each call.
 */
using Acr.UserDialogs;
using DryIoc;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.CommonServices;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.CommonServices.Services;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.MarketGuard365.Mobile.Interfaces;
using RalmeMex.BluetoothDevices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.Common.Services;
using RalmeMex.DataServices;
using RalmeMex.DataServices.DataLayer;
using RalmeMex.DataServices.DataLayer.ChecklistRepositories;
using RalmeMex.DataServices.DataLayer.ConfigStorageServices;
using RalmeMex.DataServices.DataLayer.DownloadReportRepositories;
using RalmeMex.DataServices.DataLayer.TemplateRepositories;
using RalmeMex.DataServices.DataLayer.TranslationRepositories;
using RalmeMex.DataServices.DataLayer.TranslationStorageService;
using RalmeMex.DataServices.Mappers;
using RalmeMex.DataServices.RestLayer;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Services;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Builds the app's dependency registrations on the given DryIoc container. The constructor
    /// only adds what is still missing, so a registration made beforehand always wins over the
    /// default here. RegisterViewModels and UnRegisterViewModels rebuild the screen-model part
    /// later.
    /// </summary>
    public class ViewModelLocator : IViewModelLocator, IViewModelBase
    {
        /// <summary>
        /// A plain settable flag. Nothing in this class reads or writes it, so it holds only what
        /// callers put on this locator instance.
        /// </summary>
        public bool IsActivityInProgress { get; set; }
        /// <summary>
        /// The keys are const, so the C# compiler copies each string into every assembly that reads
        /// it. A changed value takes effect there only after those assemblies are rebuilt. Several
        /// values below differ from their field names, so when a key is needed as a literal, copy
        /// the value, not the name.
        /// </summary>
        public const string MainPageKey = "MainPage";
        public const string LoginPageKey = "LoginPage";
        public const string AssociateHomePageKey = "AssociateHomePage";
        public const string DepartmentChecklistsPageKey = "DepartmentChecklistsPage";
        public const string ChecklistPageKey = "ChecklistPage";
        public const string TemperaturePageKey = "TemperaturePage";
        public const string PopupMessageDialogKey = "PopupMessageDialog";
        public const string CommentsPageKey = "CommentsPage";
        public const string CorrectiveActionsPageKey = "CorrectiveActionsPage";
        /// <summary>
        /// The field name is plural (Actions) but the value is singular
        /// (DynamicCorrectiveActionPage), so neither one can be derived from the other.
        /// </summary>
        public const string DynamicCorrectiveActionsPageKey = "DynamicCorrectiveActionPage";
        public const string ManagerHomePageKey = "ManagerHomePage";
        public const string TimezonePageKey = "TimezonePage";
        public const string TrainingPageKey = "TrainingPage";
        public const string DepartmentTrainingPageKey = "DepartmentTrainingPage";
        public const string OnlineTrainingPageKey = "OnlineTrainingPage";
        public const string ContactBrateroPageKey = "ContactBrateroPage";
        public const string NotificationsPageKey = "NotificationsPage";
        public const string NotificationDetailsPageKey = "NotificationDetailsPage";
        public const string AutoLogoutPageKey = "AutoLogoutPage";
        public const string StoreAssignmentPageKey = "StoreAssignmentPage";
        public const string SettingsPageKey = "SettingsPage";
        public const string AboutPageKey = "AboutPage";
        public const string ReportsHomePageKey = "ReportsHomePage";
        public const string DepartmentReportsPageKey = "DepartmentReportsPage";
        public const string YesterdayReportPageKey = "YesterdayReportPage";
        public const string StoreReportPageKey = "StoreReportPage";
        public const string HybridReportPageKey = "HybridReportPage";
        public const string UserHomePageKey = "UserHomePage";
        public const string UserDetailsPageKey = "UserDetailsPage";
        /// <summary>
        /// Unlike most of its neighbours, the value keeps the Key suffix, so the key string is
        /// literally UserPasswordSetPageKey.
        /// </summary>
        public const string UserPasswordSetPageKey = "UserPasswordSetPageKey";
        public const string AddUserPageKey = "AddUserPage";
        public const string ManagerSignoffPageKey = "ManagerSignoffPage";
        /// <summary>
        /// This field and LoginWebViewPage further down have no Key suffix in their names, yet they
        /// hold page keys in the same form as the rest.
        /// </summary>
        public const string NotificationAlertPage = "NotificationAlertPage";
        public const string LoadingPageKey = "LoadingPage";
        public const string LoginWebViewPage = "LoginWebViewPage";
        public const string DailyPendingChecklistsPageKey = "DailyPendingChecklistsPage";
        public const string QuestionHelpModalDialogKey = "QuestionHelpModalDialog";
        public const string WebViewPageKey = "WebViewPage";
        public const string SupportWebViewPageKey = "SupportWebViewPage";
        /// <summary>
        /// The value repeats the field name, Key suffix included, as UserPasswordSetPageKey does,
        /// instead of ending in Page.
        /// </summary>
        public const string HaccpReportPageKey = "HaccpReportPageKey";
        public const string FoodSafetyAuditDetailPageKey = "FoodSafetyAuditDetailPage";
        public const string SparkLanguageSelectionPageKey = "SparkLanguageSelectionPage";
        public const string QRCodeScanPageKey = "QRCodeScanPage";
        public const string DepartmentListPageKey = "DepartmentListPage";
        public const string MorePageKey = "MorePage";
        /// <summary>
        /// The value drops the word Page and is just AcceptTermsOfUse, so it cannot be built from
        /// the field name.
        /// </summary>
        public const string AcceptTermsOfUsePageKey = "AcceptTermsOfUse";
        public const string OilMonitoringPageKey = "OilMonitoringPage";
        public const string DownloadChecklistReportPageKey = "DownloadChecklistReportPage";
        public const string ReportDetailsSelectorPageKey = "ReportDetailsSelectorPage";
        public const string CompanySelectionPageKey = "CompanySelectionPage";
        public const string CompanySelectionHelpPageKey = "CompanySelectionHelpPage";
        public const string CompanySelectionConfirmationPageKey = "CompanySelectionConfirmationPage";
        public const string TimeZoneMismatchPageKey = "TimeZoneMismatchPage";
        public const string EnterpriseCorrectiveActionPageKey = "EnterpriseCorrectiveActionPage";
        public const string FoodServiceIntelligencePageKey = "FoodServiceIntelligencePage";

        /// <summary>
        /// Static, so one value is shared by every locator instance and can be read without an
        /// instance. Nothing in this class assigns it.
        /// </summary>
        public static double ScreenWidth { get; set; }
        /// <summary>
        /// The constructor registers INavigationServiceExtension in the container but never assigns
        /// this property, so it stays null until a caller sets it.
        /// </summary>
        public INavigationServiceExtension NavigationService { get; set; }

        /// <summary>
        /// Set once in the constructor and never replaced. Every registration, removal and
        /// forwarded call of this locator therefore acts on the same container.
        /// </summary>
        private readonly DryIoc.IContainer _container;
        /// <summary>
        /// Almost every registration is guarded by IsRegistered, so building a second locator on
        /// the same container keeps the first registrations instead of adding duplicates.
        /// The Bluetooth adapter instances and the Bluetooth device choice are the exceptions.
        /// </summary>
        public ViewModelLocator(DryIoc.IContainer container)
        {
            _container = container;
            // DryIoc only records a registration at this point and builds the object on Resolve,
            // so the order of these guarded blocks does not matter among themselves. For example,
            // a service registered near the end can still satisfy a constructor parameter of one
            // registered near the top. Order matters only where a call resolves at once, and in
            // the constructor that happens only inside RegisterBluetoothDevice.
            if (!_container.IsRegistered<INavigationServiceExtension>())
            {
                // No reuse is passed, so DryIoc's default applies. That default is transient
                // unless the container's rules change it, so each resolve builds a new object. The
                // same holds for every other Register call in this class that names no reuse.
                _container.Register<INavigationServiceExtension, NavigationServiceExtension>();
            }
            if (!_container.IsRegistered<ITimerActivityRemoveChecklist>())
            {
                // All the timer activities use the default reuse. Each consumer that resolves one
                // gets its own instance, and nothing in these registrations makes two consumers
                // share a timer object.
                _container.Register<ITimerActivityRemoveChecklist, TimerActivityRemoveChecklist>();
            }
            if (!_container.IsRegistered<ITimerActivityNetworkCheck>())
            {
                _container.Register<ITimerActivityNetworkCheck, TimerActivityNetworkCheck>();
            }
            if (!_container.IsRegistered<ITimerActivityChecklistStatusCheck>())
            {
                _container.Register<ITimerActivityChecklistStatusCheck, TimerActivityChecklistStatusCheck>();
            }
            if (!_container.IsRegistered<ITimerActivityAutoSubmitChecklists>())
            {
                _container.Register<ITimerActivityAutoSubmitChecklists, TimerActivityAutoSubmitChecklists>();
            }
            if (!_container.IsRegistered<INavigationPerformanceMetricsService>())
            {
                // Reuse.Singleton keeps one metrics object for the whole lifetime of the
                // container, even while a scope is open. The ScopedOrSingleton registrations
                // further down behave differently inside a scope, where each scope gets its own
                // object.
                _container.Register<INavigationPerformanceMetricsService, NavigationPerformanceMetricsService>(Reuse.Singleton);
            }
            if (!_container.IsRegistered<ILoggingService>())
            {
                _container.Register<ILoggingService, LoggingService>();
            }
            if (!_container.IsRegistered<ITimerAutoLogout>())
            {
                _container.Register<ITimerAutoLogout, TimerAutoLogout>();
            }
            if (!_container.IsRegistered<IChecklistService>())
            {
                // IChecklistService takes no part in the UnRegisterViewModels and
                // RegisterViewModels cycle, so the registration made here stays for the
                // container's lifetime. Most services and all ScopedOrSingleton repositories in
                // this constructor behave the same way.
                _container.Register<IChecklistService, ChecklistService>();
            }
            if (!_container.IsRegistered<IDataServices>())
            {
                // Inside namespace RalmeMex.ViewModels, the bare name DataServices would bind to
                // the RalmeMex.DataServices namespace, so the class name is written out in full.
                // RegisterViewModels does the same when it adds this service again.
                _container.Register<IDataServices, RalmeMex.DataServices.DataServices>();
            }
            if (!_container.IsRegistered<ILanguageService>())
            {
                // The Setup.With flags are passed by position. Changing their order or count
                // changes which setup options are switched on, so every copy of this call has to
                // be kept the same.
                _container.Register<ILanguageService, LanguageService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ILanguageLocalisationRepository>())
            {
                _container.Register<ILanguageLocalisationRepository, LanguageDataService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ILanguageRestService>())
            {
                _container.Register<ILanguageRestService, LanguageRestService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDepartmentTrainingService>())
            {
                _container.Register<IDepartmentTrainingService, DepartmentTrainingService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IUserManagementService>())
            {
                _container.Register<IUserManagementService, UserManagementService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IAuthorizationHelper>())
            {
                // One AuthorizationHelper serves the whole container. UnRegisterViewModels does
                // not remove it, so whatever it holds carries across a screen-model rebuild.
                _container.Register<IAuthorizationHelper, AuthorizationHelper>(Reuse.Singleton);
            }
            if (!_container.IsRegistered<IMG365APIChecklistClientService>())
            {
                _container.Register<IMG365APIChecklistClientService, MG365APIChecklistClientService>();
            }
            if (!_container.IsRegistered<ILoginViewModel>())
            {
                // The login screen model is never removed by UnRegisterViewModels or added by
                // RegisterViewModels. This registration, with its Setup.With options, therefore
                // lasts as long as the container. The loading and time zone mismatch screen models
                // further down are handled the same way.
                _container.Register<ILoginViewModel, LoginViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ITimezoneViewModel>())
            {
                // RegisterViewModels later adds this type again without the Setup.With options
                // given here, as it does for most screen models that get options in this
                // constructor. After a rebuild, the registration no longer carries them.
                _container.Register<ITimezoneViewModel, TimezoneViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IManagerHomeViewModel>())
            {
                _container.Register<IManagerHomeViewModel, ManagerHomeViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IAssociateHomeViewModel>())
            {
                // Registered here with plain setup, exactly as RegisterViewModels adds it again,
                // so a rebuild leaves this registration's form unchanged.
                _container.Register<IAssociateHomeViewModel, AssociateHomeViewModel>();
            }
            if (!_container.IsRegistered<IDepartmentChecklistsViewModel>())
            {
                _container.Register<IDepartmentChecklistsViewModel, DepartmentChecklistsViewModel>();
            }
            if (!_container.IsRegistered<IChecklistViewModel>())
            {
                _container.Register<IChecklistViewModel, ChecklistViewModel>();
            }
            if (!_container.IsRegistered<ICommentsViewModel>())
            {
                _container.Register<ICommentsViewModel, CommentsViewModel>();
            }
            if (!_container.IsRegistered<ICorrectiveActionsViewModel>())
            {
                _container.Register<ICorrectiveActionsViewModel, CorrectiveActionsViewModel>();
            }
            if (!_container.IsRegistered<IDynamicCorrectiveActionsViewModel>())
            {
                _container.Register<IDynamicCorrectiveActionsViewModel, DynamicCorrectiveActionsViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ITrainingViewModel>())
            {
                _container.Register<ITrainingViewModel, TrainingViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IMorePageViewModel>())
            {
                _container.Register<IMorePageViewModel, MorePageViewModel>();
            }
            if (!_container.IsRegistered<IDepartmentTrainingViewModel>())
            {
                _container.Register<IDepartmentTrainingViewModel, DepartmentTrainingViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IOnlineTrainingViewModel>())
            {
                // Online training stays out of the rebuild cycle. UnRegisterViewModels leaves it
                // in place and RegisterViewModels does not add it, so the registration with
                // options from this constructor stays in force.
                _container.Register<IOnlineTrainingViewModel, OnlineTrainingViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IContactBrateroViewModel>())
            {
                _container.Register<IContactBrateroViewModel, ContactBrateroViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<INotificationService>())
            {
                // Outside a scope this is one shared instance. The service takes no part in the
                // rebuild cycle, so it keeps the same instance while NotificationsViewModel is
                // removed and registered again.
                _container.Register<INotificationService, NotificationService>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<INotificationsViewModel>())
            {
                // NotificationsViewModel shares its ScopedOrSingleton reuse with
                // NotificationService, so all screens get the same notification list outside a
                // scope.
                _container.Register<INotificationsViewModel, NotificationsViewModel>(Reuse.ScopedOrSingleton);
                // The details screen model is only registered when the list screen model is
                // missing. If INotificationsViewModel was registered elsewhere,
                // INotificationDetailsViewModel must be registered there too.
                _container.Register<INotificationDetailsViewModel, NotificationDetailsViewModel>();
            }
            if (!_container.IsRegistered<INotificationRestService>())
            {
                _container.Register<INotificationRestService, NotificationRestService>();
            }
            if (!_container.IsRegistered<IChecklistsHomeProperties>())
            {
                // The three home-property registrations use default reuse, so each consumer gets
                // its own object and their state is not shared between screens through the
                // container. None of them takes part in the rebuild cycle.
                _container.Register<IChecklistsHomeProperties, ChecklistsHomeProperties>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IChecklistsHomePropertiesDepartment>())
            {
                _container.Register<IChecklistsHomePropertiesDepartment, ChecklistsHomePropertiesDepartment>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IChecklistsHomePropertiesManager>())
            {
                _container.Register<IChecklistsHomePropertiesManager, ChecklistsHomePropertiesManager>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDeviceConfigurationsService>())
            {
                _container.Register<IDeviceConfigurationsService, DeviceConfigurationsService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ILoginService>())
            {
                _container.Register<ILoginService, LoginService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IStoreSelectionService>())
            {
                _container.Register<IStoreSelectionService, StoreSelectionService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ITimezoneMismatchService>())
            {
                _container.Register<ITimezoneMismatchService, TimezoneMismatchService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ITimeZoneInformationService>())
            {
                _container.Register<ITimeZoneInformationService, TimeZoneInformationService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IStartupService>())
            {
                _container.Register<IStartupService, StartupService>();
            }
            if (!_container.IsRegistered<IStoreAssignmentViewModel>())
            {
                _container.Register<IStoreAssignmentViewModel, StoreAssignmentViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<INetworkStateManager>())
            {
                // ScopedOrSingleton, so outside a scope every consumer reads the same network
                // state object. It is not removed during a rebuild.
                _container.Register<INetworkStateManager, NetworkStateManager>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ISettingsViewModel>())
            {
                _container.Register<ISettingsViewModel, SettingsViewModel>();
            }
            if (!_container.IsRegistered<IAboutViewModel>())
            {
                _container.Register<IAboutViewModel, AboutViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IReportsHomeViewModel>())
            {
                _container.Register<IReportsHomeViewModel, ReportsHomeViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IUserHomeViewModel>())
            {
                // The four user management screen models that start here stay registered through a
                // rebuild, because neither UnRegisterViewModels nor RegisterViewModels names them.
                _container.Register<IUserHomeViewModel, UserHomeViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IUserDetailsViewModel>())
            {
                _container.Register<IUserDetailsViewModel, UserDetailsViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IUserPasswordSetViewModel>())
            {
                _container.Register<IUserPasswordSetViewModel, UserPasswordSetViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IAddUserViewModel>())
            {
                _container.Register<IAddUserViewModel, AddUserViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IManagerSignoffViewModel>())
            {
                _container.Register<IManagerSignoffViewModel, ManagerSignoffViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ILoadingViewModel>())
            {
                _container.Register<ILoadingViewModel, LoadingViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IEnterpriseCorrectiveActionViewModel>())
            {
                _container.Register<IEnterpriseCorrectiveActionViewModel, EnterpriseCorrectiveActionViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IFoodServiceIntelligenceViewModel>())
            {
                _container.Register<IFoodServiceIntelligenceViewModel, FoodServiceIntelligenceViewModel>();
            }
            if (!_container.IsRegistered<IDailyPendingChecklistsViewModel>())
            {
                _container.Register<IDailyPendingChecklistsViewModel, DailyPendingChecklistsViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IQuestionHelpDialogViewModel>())
            {
                _container.Register<IQuestionHelpDialogViewModel, QuestionHelpDialogViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IWebViewModel>())
            {
                _container.Register<IWebViewModel, WebViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ISupportWebViewModel>())
            {
                _container.Register<ISupportWebViewModel, SupportWebViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IEBXDataService>())
            {
                _container.Register<IEBXDataService, EBXDataService>();
            }
            if (!_container.IsRegistered<IEventHubService>())
            {
                _container.Register<IEventHubService, EventHubService>();
            }
            if (!_container.IsRegistered<IEventhubChecklistDataConversion>())
            {
                _container.Register<IEventhubChecklistDataConversion, EventhubChecklistDataConversion>();
            }
            if (!_container.IsRegistered<ITimerActivityRefreshSubmitttedChecklists>())
            {
                _container.Register<ITimerActivityRefreshSubmitttedChecklists, TimerActivityRefreshSubmitttedChecklists>();
            }
            if (!_container.IsRegistered<ITimerActivityPerformChecklistsRefresh>())
            {
                _container.Register<ITimerActivityPerformChecklistsRefresh, TimerActivityPerformChecklistsRefresh>();
            }
            if (!_container.IsRegistered<ITimerActivityRefreshChecklistTemplates>())
            {
                _container.Register<ITimerActivityRefreshChecklistTemplates, TimerActivityRefreshChecklistTemplates>();
            }
            if (!_container.IsRegistered<ISecureStorageAsync>())
            {
                // Default reuse, so each consumer of ISecureStorageAsync holds its own
                // SecureStorageAsync object. Anything that must be shared has to live in the
                // storage behind it, not in this object.
                _container.Register<ISecureStorageAsync, SecureStorageAsync>();
            }
            if (!_container.IsRegistered<ISessionManager>())
            {
                // ISessionManager also uses default reuse. Any state it keeps belongs to the
                // instance a consumer resolved, not to one object shared by all consumers.
                _container.Register<ISessionManager, SessionManager>();
            }
            if (!_container.IsRegistered<IDepartmentChecklistsManagementService>())
            {
                _container.Register<IDepartmentChecklistsManagementService, DepartmentChecklistsManagementService>();
            }
            if (!_container.IsRegistered<ITranslationService>())
            {
                _container.Register<ITranslationService, TranslationService>();
            }
            if (!_container.IsRegistered<IChecklistDataService>())
            {
                _container.Register<IChecklistDataService, ChecklistDataService>();
            }
            if (!_container.IsRegistered<IChecklistHeaderModelGenerator>())
            {
                _container.Register<IChecklistHeaderModelGenerator, ChecklistHeaderModelGenerator>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            // UseInstance replaces any earlier instance, so the adapter and BLE objects are always
            // re-bound to the current CrossBluetoothLE.Current. The Bluetooth services resolved in
            // RegisterBluetoothDevice can then take them as dependencies.
            _container.UseInstance<IAdapter>(CrossBluetoothLE.Current.Adapter); // global injection for IAdapter
            _container.UseInstance<IBluetoothLE>(CrossBluetoothLE.Current); // global injection for IBluetoothLE
            if (!_container.IsRegistered<ITemplateDataService>())
            {
                // ITemplateDataService stays registered through a rebuild. ITemplateService,
                // registered a few lines below, is removed and added again by the rebuild cycle,
                // so a consumer of the latter may get a new object after a rebuild.
                _container.Register<ITemplateDataService, TemplateDataService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDynamicChecklistServices>())
            {
                _container.Register<IDynamicChecklistServices, DynamicChecklistServices>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ITranslationDataService>())
            {
                _container.Register<ITranslationDataService, TranslationDataService>();
            }
            if (!_container.IsRegistered<ITemplateService>())
            {
                _container.Register<ITemplateService, TemplateService>();
            }
            if (!_container.IsRegistered<INotificationDataService>())
            {
                _container.Register<INotificationDataService, NotificationDataService>();
            }
            if (!_container.IsRegistered<IChecklistDayPercentRepository>())
            {
                // Repositories are mostly ScopedOrSingleton. Outside a scope, every consumer sees
                // the same repository object and whatever state it holds.
                _container.Register<IChecklistDayPercentRepository, ChecklistDayPercentRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IChecklistRepository>())
            {
                // ScopedOrSingleton, so outside a scope every screen works against the same
                // checklist repository object. UnRegisterViewModels removes none of the
                // repositories in this block, so their shared instances outlive a rebuild.
                _container.Register<IChecklistRepository, ChecklistRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IQuestionNotAvailableRepository>())
            {
                _container.Register<IQuestionNotAvailableRepository, QuestionNotAvailableRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IScoredChecklistDetailsRepository>())
            {
                _container.Register<IScoredChecklistDetailsRepository, ScoredChecklistDetailsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IChecklistMapper>())
            {
                // The checklist, corrective action, question and response option mappers share the
                // ScopedOrSingleton reuse of the repositories. The device configuration mapper
                // below does not.
                _container.Register<IChecklistMapper, ChecklistMapper>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IDeviceConfigurationMapper>())
            {
                // Unlike its sibling mappers, this one has no reuse argument, so each consumer
                // gets a new mapper and keeps no state in common with the others.
                _container.Register<IDeviceConfigurationMapper, DeviceConfigurationMapper>();
            }
            if (!_container.IsRegistered<ICorrectiveActionMapper>())
            {
                _container.Register<ICorrectiveActionMapper, CorrectiveActionMapper>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IChecklistQuestionMapper>())
            {
                _container.Register<IChecklistQuestionMapper, ChecklistQuestionMapper>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ICorrectiveActionResponseRepository>())
            {
                _container.Register<ICorrectiveActionResponseRepository, CorrectiveActionResponseRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ICorrectiveActionRepository>())
            {
                _container.Register<ICorrectiveActionRepository, CorrectiveActionRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ICorrectiveActionsTemplateRepository>())
            {
                _container.Register<ICorrectiveActionsTemplateRepository, CorrectIveActionTemplateRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ICriticalItemRepository>())
            {
                _container.Register<ICriticalItemRepository, CriticalItemRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ICriticalItemTrainingsRepository>())
            {
                _container.Register<ICriticalItemTrainingsRepository, CriticalItemTrainingsRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDepartmentsRepository>())
            {
                _container.Register<IDepartmentsRepository, DepartmentsRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ILanguagesRepository>())
            {
                _container.Register<ILanguagesRepository, LanguagesRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IFoodItemRepository>())
            {
                _container.Register<IFoodItemRepository, FoodItemRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ICodeValueTranslationRepository>())
            {
                _container.Register<ICodeValueTranslationRepository, CodeValueTranslationRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IExpiryAlertTemplateRepository>())
            {
                _container.Register<IExpiryAlertTemplateRepository, ExpiryAlertTemplateRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IListReviewRepository>())
            {
                _container.Register<IListReviewRepository, ListReviewRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IResponseOptionRepository>())
            {
                _container.Register<IResponseOptionRepository, ResponseOptionRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IQuestionRepository>())
            {
                _container.Register<IQuestionRepository, QuestionRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IRtmDetailsRepository>())
            {
                _container.Register<IRtmDetailsRepository, RtmDetailsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IProductsRepository>())
            {
                _container.Register<IProductsRepository, ProductRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IResponseOptionsMapper>())
            {
                _container.Register<IResponseOptionsMapper, ResponseOptionsMapper>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IUserCommentsRepository>())
            {
                _container.Register<IUserCommentsRepository, UserCommentsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ITranslationRestService>())
            {
                _container.Register<ITranslationRestService, TranslationRestService>();
            }
            if (!_container.IsRegistered<ITextValueTranslationRepository>())
            {
                _container.Register<ITextValueTranslationRepository, TextValueTranslationRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ITrainingTranslationRepository>())
            {
                _container.Register<ITrainingTranslationRepository, TrainingTranslationRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IFoodItemTranslationRepository>())
            {
                _container.Register<IFoodItemTranslationRepository, FoodItemTranslationRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ICustomTempGaugeStorageService>())
            {
                // The storage-service interface is bound to a repository class here. Consumers
                // only see ICustomTempGaugeStorageService, and the object is shared outside a
                // scope like the repositories around it.
                _container.Register<ICustomTempGaugeStorageService, CustomTempGaugeRepository>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDeviceConfigurationsRepository>())
            {
                _container.Register<IDeviceConfigurationsRepository, DeviceConfigurationsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IQuestionResponseRepository>())
            {
                _container.Register<IQuestionResponseRepository, QuestionResponseRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IQRScanViewModel>())
            {
                _container.Register<IQRScanViewModel, QRScanViewModel>();
            }
            if (!_container.IsRegistered<IViewModelBase>())
            {
                _container.Register<IViewModelBase, BaseViewModel>();
            }
            if (!_container.IsRegistered<IHttpClientHelperService>())
            {
                // Default reuse. Any sharing between consumers has to come from inside the
                // implementation, because this registration alone gives each consumer its own
                // object.
                _container.Register<IHttpClientHelperService, ReusableHttpClientPool>();
            }
            if (!_container.IsRegistered<ISvcConfigDataService>())
            {
                // The service configuration data and REST services are ScopedOrSingleton. Outside
                // a scope, state held by one consumer's instance is seen by every other consumer,
                // and neither service is touched by a rebuild.
                _container.Register<ISvcConfigDataService, SvcConfigDataService>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ISvcConfigRestService>())
            {
                _container.Register<ISvcConfigRestService, SvcConfigRestService>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IWorkflowService>())
            {
                _container.Register<IWorkflowService, WorkflowService>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IAcceptTermsOfUseService>())
            {
                _container.Register<IAcceptTermsOfUseService, AcceptTermsOfUseService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IPowerBIReportService>())
            {
                _container.Register<IPowerBIReportService, PowerBIReportServices>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IAcceptTermsOfUseViewModel>())
            {
                _container.Register<IAcceptTermsOfUseViewModel, AcceptTermsOfUseViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IOilMonitoringViewModel>())
            {
                // This registration lasts only while RegisterBluetoothDevice below is skipped. On
                // a first run against an empty container, this line adds the type with options.
                // RegisterBluetoothDevice then removes it and adds IOilMonitoringViewModel again
                // with plain setup, and that plain registration is the one in force afterwards.
                _container.Register<IOilMonitoringViewModel, OilMonitoringViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ITimeZoneMismatchViewModel>())
            {
                _container.Register<ITimeZoneMismatchViewModel, TimeZoneMismatchViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }

            // Missing either registration rebuilds both. RegisterBluetoothDevice always drops and
            // re-adds the thermometer service and the temperature screen model together, so they
            // never point at different device brands.
            if (!_container.IsRegistered<IBluetoothLeService>()
                || !_container.IsRegistered<ITemperatureViewModel>())
            {
                // This has to come after the BLE instances, the device repository check and the
                // data stores above, because the service chosen here is resolved straight away.
                RegisterBluetoothDevice();
            }

            if (!_container.IsRegistered<ITimerActivityCheckClockStatus>())
            {
                _container.Register<ITimerActivityCheckClockStatus, TimerActivityCheckClockStatus>();
            }
            if (!_container.IsRegistered<IDownloadChecklistReportViewModel>())
            {
                _container.Register<IDownloadChecklistReportViewModel, DownloadChecklistReportViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IReportDetailsSelectorViewModel>())
            {
                _container.Register<IReportDetailsSelectorViewModel, ReportDetailsSelectorViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDownloadReportRestService>())
            {
                // The two download report services take part in the rebuild cycle, but
                // RegisterViewModels adds them again without the Setup.With options given here.
                _container.Register<IDownloadReportRestService, DownloadReportRestService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IDownloadReportService>())
            {
                _container.Register<IDownloadReportService, DownloadReportService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IChecklistNameRepository>())
            {
                // The checklist name and area name repositories are the only repositories in the
                // rebuild cycle. Unlike the repositories above, they use default reuse, so each
                // consumer gets its own object.
                _container.Register<IChecklistNameRepository, ChecklistNameRepository>();
            }
            if (!_container.IsRegistered<IChecklistAreaNameRepository>())
            {
                _container.Register<IChecklistAreaNameRepository, ChecklistAreaNameRepository>();
            }
            if (!_container.IsRegistered<ITimezoneRepository>())
            {
                _container.Register<ITimezoneRepository, TimezoneRepository>();
            }
            if (!_container.IsRegistered<IAppSupportService>())
            {
                _container.Register<IAppSupportService, AppSupportService>();
            }
            if (!_container.IsRegistered<IGeoLocationService>())
            {
                _container.Register<IGeoLocationService, GeoLocationService>();
            }
            if (!_container.IsRegistered<ICompanySelectionViewModel>())
            {
                _container.Register<ICompanySelectionViewModel, CompanySelectionViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ICompanySelectionHelpViewModel>())
            {
                _container.Register<ICompanySelectionHelpViewModel, CompanySelectionHelpViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<ICompanySelectionService>())
            {
                // The company selection service stays through a rebuild, while its two screen
                // models just above are removed and added again.
                _container.Register<ICompanySelectionService, CompanySelectionService>(setup: Setup.With(null, null, false, false, false, false, true));
            }
            if (!_container.IsRegistered<IChildFoodItemRepository>())
            {
                // The child, trigger, response, template, workflow and batch repositories from
                // here on all use ScopedOrSingleton. All of them stay registered through a
                // rebuild.
                _container.Register<IChildFoodItemRepository, ChildFoodItemRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ITriggerQuestionRepository>())
            {
                _container.Register<ITriggerQuestionRepository, TriggerQuestionRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IResponseRepository>())
            {
                _container.Register<IResponseRepository, ResponseRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IFoodItemTemplateRepository>())
            {
                _container.Register<IFoodItemTemplateRepository, FoodItemTemplateRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IWorkflowDetailRepository>())
            {
                _container.Register<IWorkflowDetailRepository, WorkflowDetailsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IBatchChildChecklistDetailRepository>())
            {
                _container.Register<IBatchChildChecklistDetailRepository, BatchChildChecklistDetailsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IBatchFoodIteamRepository>())
            {
                _container.Register<IBatchFoodIteamRepository, BatchFoodItemRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IBatchChildFoodItemsRepository>())
            {
                _container.Register<IBatchChildFoodItemsRepository, BatchChildFoodItemsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IChildQuestionTemplateRepository>())
            {
                _container.Register<IChildQuestionTemplateRepository, ChildQuestionRepository>(Reuse.ScopedOrSingleton);
            }
            // If RegisterBluetoothDevice took its generic branch above, that branch has already
            // registered this repository with default reuse. This guard then finds it and keeps
            // that registration, so the ScopedOrSingleton one below is only added when a branded
            // device was picked or the Bluetooth step was skipped.
            if (!_container.IsRegistered<IBuletoothDeviceRepository>())
            {
                _container.Register<IBuletoothDeviceRepository, BluetoothDeviceRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IAppLauncer>())
            {
                _container.Register<IAppLauncer, AppLauncherHelper>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IPrintDataHelper>())
            {
                _container.Register<IPrintDataHelper, PrintDataHelper>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<IReportItemsRepository>())
            {
                _container.Register<IReportItemsRepository, ReportItemsConfigsRepository>(Reuse.ScopedOrSingleton);
            }
            if (!_container.IsRegistered<ITagsRespository>())
            {
                _container.Register<ITagsRespository, TagRepository>(Reuse.ScopedOrSingleton);
            }
            // Skipped when the helpers are already registered, so a second locator adds no
            // duplicates.
            if (!_container.IsRegistered<IAppSettings>())
            {
                // Only IAppSettings is tested. The other three helpers are assumed to be present
                // or absent together with it, which holds while RegisterHelpers and
                // UnregisterHelpers are the only code that adds or removes them.
                RegisterHelpers();
            }

        }

        /// <summary>
        /// Registers without IsRegistered checks. It expects UnRegisterViewModels to have removed
        /// these types first, for example when the session or user changes.
        /// </summary>
        public void RegisterViewModels()
        {
            // None of these lines has a guard. If UnRegisterViewModels did not run first, each
            // line adds a second registration for a type that already has one. For example,
            // calling this method twice in a row leaves two IManagerHomeViewModel registrations,
            // and under DryIoc's default rules resolving such a type then fails.
            _container.Register<IManagerHomeViewModel, ManagerHomeViewModel>();
            _container.Register<IAssociateHomeViewModel, AssociateHomeViewModel>();
            _container.Register<IDepartmentChecklistsViewModel, DepartmentChecklistsViewModel>();
            _container.Register<IChecklistViewModel, ChecklistViewModel>();
            _container.Register<ICommentsViewModel, CommentsViewModel>();
            _container.Register<ICorrectiveActionsViewModel, CorrectiveActionsViewModel>();
            _container.Register<IDynamicCorrectiveActionsViewModel, DynamicCorrectiveActionsViewModel>();
            _container.Register<ITrainingViewModel, TrainingViewModel>();
            _container.Register<IMorePageViewModel, MorePageViewModel>();
            _container.Register<IDepartmentTrainingViewModel, DepartmentTrainingViewModel>();
            _container.Register<IContactBrateroViewModel, ContactBrateroViewModel>();
            // TemplateService and DataServices are services rather than screen models, but
            // UnRegisterViewModels removes them. They must be added again here, or their consumers
            // would have nothing to resolve.
            _container.Register<ITemplateService, TemplateService>();
            _container.Register<IDataServices, RalmeMex.DataServices.DataServices>();
            // Unlike the constructor, this registers NotificationDetailsViewModel on its own line,
            // so the details screen model is always re-added here.
            _container.Register<INotificationsViewModel, NotificationsViewModel>(Reuse.ScopedOrSingleton, setup: Setup.With(null, null, false, false, false, false, true));
            _container.Register<INotificationDetailsViewModel, NotificationDetailsViewModel>();
            _container.Register<IStoreAssignmentViewModel, StoreAssignmentViewModel>();
            _container.Register<ISettingsViewModel, SettingsViewModel>();
            _container.Register<IAboutViewModel, AboutViewModel>();
            _container.Register<IReportsHomeViewModel, ReportsHomeViewModel>();
            _container.Register<IManagerSignoffViewModel, ManagerSignoffViewModel>();
            _container.Register<IDailyPendingChecklistsViewModel, DailyPendingChecklistsViewModel>();
            _container.Register<IQuestionHelpDialogViewModel, QuestionHelpDialogViewModel>();
            _container.Register<IWebViewModel, WebViewModel>();
            _container.Register<ISupportWebViewModel, SupportWebViewModel>();
            _container.Register<ITimezoneViewModel, TimezoneViewModel>();
            _container.Register<IQRScanViewModel, QRScanViewModel>();
            // Adds back the base view model that LogoutCommand and the other forwarding members at
            // the end of this class resolve.
            _container.Register<IViewModelBase, BaseViewModel>();
            _container.Register<IAcceptTermsOfUseViewModel, AcceptTermsOfUseViewModel>();
            // RegisterBluetoothDevice, called below, removes this registration and adds its own
            // plain one. The registration in force after this method is the one made there.
            _container.Register<IOilMonitoringViewModel, OilMonitoringViewModel>();
            _container.Register<IDownloadChecklistReportViewModel, DownloadChecklistReportViewModel>();
            _container.Register<IReportDetailsSelectorViewModel, ReportDetailsSelectorViewModel>();
            _container.Register<IDownloadReportRestService, DownloadReportRestService>();
            _container.Register<IDownloadReportService, DownloadReportService>();
            _container.Register<IChecklistAreaNameRepository, ChecklistAreaNameRepository>();
            _container.Register<IChecklistNameRepository, ChecklistNameRepository>();
            _container.Register<ICompanySelectionViewModel, CompanySelectionViewModel>();
            _container.Register<ICompanySelectionHelpViewModel, CompanySelectionHelpViewModel>();
            _container.Register<IEnterpriseCorrectiveActionViewModel, EnterpriseCorrectiveActionViewModel>(setup: Setup.With(null, null, false, false, false, false, true));
            _container.Register<IFoodServiceIntelligenceViewModel, FoodServiceIntelligenceViewModel>();
            // Re-selects the thermometer service from the current Settings.BluetoothDevice. A
            // brand change in the settings only takes effect through this call or the constructor.
            RegisterBluetoothDevice();
            // Runs last, after UnRegisterViewModels has removed the four helpers. Without that
            // earlier removal, these unguarded registrations would be added a second time.
            RegisterHelpers();
        }

        /// <summary>
        /// Removes screen models, report services and helpers so RegisterViewModels can add fresh
        /// ones. The Bluetooth part goes first so the live BLE service is disposed before anything
        /// it depends on is removed.
        /// </summary>
        public void UnRegisterViewModels()
        {
            UnregisterBluetoothDevice();
            _container.Unregister<ITimezoneViewModel>();
            _container.Unregister<IManagerHomeViewModel>();
            _container.Unregister<IAssociateHomeViewModel>();
            _container.Unregister<IDepartmentChecklistsViewModel>();
            _container.Unregister<IChecklistViewModel>();
            _container.Unregister<ICommentsViewModel>();
            _container.Unregister<ICorrectiveActionsViewModel>();
            _container.Unregister<IDynamicCorrectiveActionsViewModel>();
            _container.Unregister<ITrainingViewModel>();
            _container.Unregister<IMorePageViewModel>();
            _container.Unregister<IDepartmentTrainingViewModel>();
            _container.Unregister<ITemplateService>();
            _container.Unregister<IDataServices>();
            _container.Unregister<IContactBrateroViewModel>();
            _container.Unregister<INotificationsViewModel>();
            _container.Unregister<INotificationDetailsViewModel>();
            _container.Unregister<IStoreAssignmentViewModel>();
            _container.Unregister<ISettingsViewModel>();
            _container.Unregister<IAboutViewModel>();
            _container.Unregister<IReportsHomeViewModel>();
            // Nothing in this class registers these report screen models or the store report one
            // below, and RegisterViewModels does not add them back. After a rebuild they stay
            // absent unless something else registers them.
            _container.Unregister<IDepartmentReportsViewModel>();
            _container.Unregister<IYesterdayReportViewModel>();
            _container.Unregister<IHaccpViewModel>();
            _container.Unregister<IManagerSignoffViewModel>();
            _container.Unregister<IDailyPendingChecklistsViewModel>();
            _container.Unregister<IQuestionHelpDialogViewModel>();
            _container.Unregister<IWebViewModel>();
            _container.Unregister<ISupportWebViewModel>();
            _container.Unregister<IStoreReportViewModel>();
            _container.Unregister<IQRScanViewModel>();
            // From here until RegisterViewModels runs, LogoutCommand and the other forwarding
            // members of this class have no IViewModelBase to resolve.
            _container.Unregister<IViewModelBase>();
            _container.Unregister<IAcceptTermsOfUseViewModel>();
            _container.Unregister<IOilMonitoringViewModel>();
            _container.Unregister<IDownloadChecklistReportViewModel>();
            _container.Unregister<IReportDetailsSelectorViewModel>();
            _container.Unregister<IDownloadReportRestService>();
            _container.Unregister<IDownloadReportService>();
            _container.Unregister<IChecklistNameRepository>();
            _container.Unregister<IChecklistAreaNameRepository>();
            _container.Unregister<ICompanySelectionViewModel>();
            _container.Unregister<ICompanySelectionHelpViewModel>();
            _container.Unregister<IEnterpriseCorrectiveActionViewModel>();
            _container.Unregister<IFoodServiceIntelligenceViewModel>();

            // Must stay paired with RegisterHelpers, which re-adds the same four types.
            UnregisterHelpers();
        }

        /// <summary>
        /// Disposes and removes whatever thermometer service and screen models are registered now.
        /// Each step is guarded, so calling it with nothing registered does nothing.
        /// </summary>
        private void UnregisterBluetoothDevice()
        {

            // RegisterBluetoothDevice adds the temperature screen model back only after choosing a
            // service. Between the two calls, no temperature screen model can be resolved.
            if (_container.IsRegistered<ITemperatureViewModel>())
            {
                _container.Unregister<ITemperatureViewModel>();
            }

            // The oil monitoring screen model is removed with the Bluetooth part because
            // RegisterBluetoothDevice adds it again each time. The guard makes this step do
            // nothing when the type is already gone.
            if (_container.IsRegistered<IOilMonitoringViewModel>())
            {
                _container.Unregister<IOilMonitoringViewModel>();
            }

            if (_container.IsRegistered<IBluetoothLeService>())
            {
                // Dispose has to run before Unregister. Once the service is unregistered it can no
                // longer be resolved to release its Bluetooth connection.
                _container.Resolve<IBluetoothLeService>().Dispose();
                _container.Unregister<IBluetoothLeService>();
            }

            // The generic service can also be registered under its own concrete type, so that
            // registration is disposed and removed as well. Otherwise it would survive a brand
            // change.
            if (_container.IsRegistered<GenericBluetoothLeService>())
            {
                ((BaseBluetoothLeService)_container.Resolve<GenericBluetoothLeService>()).Dispose();
                _container.Unregister<GenericBluetoothLeService>();
            }
        }

        /// <summary>
        /// Forces the Android TMD service in as IBluetoothLeService whatever brand is in the
        /// settings. It leaves Settings.IsTMDKitKat and the temperature screen model as they are.
        /// </summary>
        public void RegisterTMDBluettoth()
        {
            // Resolved through its interface, then bound with UseInstance. Every later
            // IBluetoothLeService resolve returns this one object until the binding is replaced or
            // removed, and no Dispose runs on the object bound before.
            var tmdBluetoothLeService = _container.Resolve<ITmdKitKatBluetoothLeService>();
            _container.UseInstance(typeof(IBluetoothLeService), tmdBluetoothLeService);
        }

        /// <summary>
        /// Picks the IBluetoothLeService that matches Settings.BluetoothDevice, then registers the
        /// temperature screen model that uses it. It always starts by unregistering so that only
        /// one thermometer service is live.
        /// </summary>
        public void RegisterBluetoothDevice()
        {
            // Clears the previous brand first. Without this, the old service would stay connected
            // and UseInstance would swap it out without disposing it.
            UnregisterBluetoothDevice();

            // Registered before the brand checks and with no guard. It relies on
            // UnregisterBluetoothDevice above having removed any earlier registration of this
            // type.
            _container.Register<IOilMonitoringViewModel, OilMonitoringViewModel>();

            // Reset on every call. It becomes true only for TMD on Android, so switching to
            // another brand or platform clears it.
            Settings.IsTMDKitKat = false;
            // The setting holds the family name of the server's device list (FamilyName), which
            // is compared with the brand keys, not with the brands' display texts. A setting that
            // matches none of the brands falls through to the generic service.
            if (Settings.BluetoothDevice == Models.BluetoothDeviceType.TMDKey)
            {

                // TMD uses a different service on each platform. On any platform other than iOS
                // and Android, no IBluetoothLeService is bound at this point, yet
                // TemperatureViewModel is still registered below.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS, the concrete TmdBluetoothLeService is resolved and bound.
                    // IsTMDKitKat keeps the false value set by the reset above.
                    var tmdBluetoothService = _container.Resolve<TmdBluetoothLeService>();
                    _container.UseInstance(typeof(IBluetoothLeService), tmdBluetoothService);
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android, the KitKat variant is resolved through its interface. The flag
                    // below is the only place in this class that sets IsTMDKitKat to true. For
                    // example, with the setting at TMDKey on Android: the flag is reset to false,
                    // this service is bound, the flag becomes true, and TemperatureViewModel is
                    // registered last.
                    var tmdBluetoothService = _container.Resolve<ITmdKitKatBluetoothLeService>();
                    _container.UseInstance(typeof(IBluetoothLeService), tmdBluetoothService);
                    Settings.IsTMDKitKat = true;
                }
            }
            else if (Settings.BluetoothDevice == Models.BluetoothDeviceType.TestoKey)
            {
                // Each non-TMD brand resolves its own concrete service type and binds it. None of
                // these branches touches IsTMDKitKat, so for Testo it stays false from the reset
                // above.
                var testoBluetoothService = _container.Resolve<Testo104IrBluetoothLeService>();
                _container.UseInstance(typeof(IBluetoothLeService), testoBluetoothService);
            }
            else if(Settings.BluetoothDevice == Models.BluetoothDeviceType.THERMOWORKS_BLUE_KEY)
            {
                // The local is named Device, which hides the Xamarin.Forms.Device alias inside
                // this block only. The RuntimePlatform checks sit in a sibling block and are not
                // affected.
                var Device = _container.Resolve<ThermoworksBlueBluetoothLeService>();
                _container.UseInstance(typeof(IBluetoothLeService), Device);
            }
            else if (Settings.BluetoothDevice == Models.BluetoothDeviceType.EmersonKey)
            {
                var Device = _container.Resolve<EmersonBluetoothLeService>();
                _container.UseInstance(typeof(IBluetoothLeService), Device);
            }
            else
            {
                // The generic service needs the device repository. This registers it again here as
                // well, in case RegisterViewModels runs after the repository was removed.
                if (!_container.IsRegistered<IBuletoothDeviceRepository>())
                {
                    // Unlike the constructor's ScopedOrSingleton registration of the same
                    // interface, this one gives no reuse. When this line runs, each consumer of
                    // the repository gets its own object.
                    _container.Register<IBuletoothDeviceRepository, BluetoothDeviceRepository>();
                }
                // Resolved by its concrete type. UnregisterBluetoothDevice checks this concrete
                // type as well as the interface, so both are disposed and removed on the next
                // brand change.
                var genericBluetoothLeService = _container.Resolve<GenericBluetoothLeService>();
                _container.UseInstance(typeof(IBluetoothLeService), genericBluetoothLeService);
                // Runs after the service is bound. It passes the raw setting, so the generic
                // service can pick the matching device configuration.
                genericBluetoothLeService.SetSelectedDeviceConfig(Settings.BluetoothDevice);
            }

            // Registered last, so resolving it always gets the IBluetoothLeService chosen above.
            _container.Register<ITemperatureViewModel, TemperatureViewModel>();
        }

        /// <summary>
        /// Static, with no body, so calling it leaves the container and every locator unchanged.
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// Registered without a guard. Call UnregisterHelpers first when re-registering.
        /// </summary>
        public void RegisterHelpers()
        {
            // All four use default reuse, so each resolve of a helper builds a new object. Nothing
            // in these registrations makes consumers share helper state.
            _container.Register<IAppSettings, AppSettings>();
            _container.Register<IDeviceHelper, DeviceHelper>();
            _container.Register<IAppConfigHelper, AppConfigHelper>();
            _container.Register<IDeviceConfigurationsManagerHelper, DeviceConfigurationsManagerHelper>();
        }
        public void UnregisterHelpers()
        {
            // Removes exactly the four types that RegisterHelpers adds. Adding a helper to one
            // method without the other breaks the pair, and the constructor only checks
            // IAppSettings before calling RegisterHelpers.
            _container.Unregister<IAppSettings>();
            _container.Unregister<IDeviceHelper>();
            _container.Unregister<IAppConfigHelper>();
            _container.Unregister<IDeviceConfigurationsManagerHelper>();
        }

        /// <summary>
        /// Calling these launch and page members through this locator does nothing. Unlike the
        /// members at the end of the class, they are not handed on to BaseViewModel.
        /// </summary>
        public void LaunchSessionTimeoutPage()
        {
        }

        public void LaunchRefreshTimeoutPage(bool isfromAADByRefresh = false)
        {

        }

        public void LaunchBeareTokenTimeoutPage()
        {
        }

        public void GetCurrentPageLaunched(Page aPage = null) { }

        // The remaining IViewModelBase members are handed to the base view model registered in
        // the container.
        public Prism.Commands.DelegateCommand LogoutCommand => _container.Resolve<IViewModelBase>().LogoutCommand;

        /// <summary>
        /// Each forwarding member resolves IViewModelBase again on every call. BaseViewModel is
        /// registered with default reuse, so that is normally a new object each time, and no state
        /// carries from one forwarded call to the next.
        /// </summary>
        public void DisplayOfflineMoreThanTwelveHourPopup() => _container.Resolve<IViewModelBase>().DisplayOfflineMoreThanTwelveHourPopup();

        /// <summary>
        /// Returns the task of the resolved base view model unchanged, so awaiting it awaits that
        /// object's work. This locator keeps no reference to the resolved instance.
        /// </summary>
        public System.Threading.Tasks.Task HandleB2C_JITNAVIGATION() => _container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();

        /// <summary>
        /// Returns the answer of a base view model resolved just for this call. This class stores
        /// no copy of the result.
        /// </summary>
        public bool IsB2CLoginForBRASAFEN() => _container.Resolve<IViewModelBase>().IsB2CLoginForBRASAFEN();

        /// <summary>
        /// Like the other forwarding members, this and HandleBadgeCount act on whatever
        /// BaseViewModel the container returns at call time. Their effects land on that object, not
        /// on this locator.
        /// </summary>
        public void GetUnsyncedChecklists() => _container.Resolve<IViewModelBase>().GetUnsyncedChecklists();

        public void HandleBadgeCount() => _container.Resolve<IViewModelBase>().HandleBadgeCount();
    }
}
