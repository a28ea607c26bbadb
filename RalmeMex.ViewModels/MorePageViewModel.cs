/*
 * Backs the "more" menu page: it decides which extra feature tiles appear, turns tile taps into
 * navigation, and runs the logout sequence. The constructor sets page chrome flags, enables user
 * management for managers only, and calls OnLoadInitialization. That method stores the shared
 * container and computes tile visibility by comparing role strings from settings with those in the
 * service configuration; every tile is suppressed when IsSpark is true. Taps arrive as strings
 * through MorepageCommand and PageNavigationCommand and are matched against enum names. Logout
 * counts unsynced checklists and submits them when online, clears stored report data, signs out,
 * and sends the user to a login route that depends on the mobile application.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using AppCenterAnalytics = Microsoft.AppCenter.Analytics.Analytics;
using Microsoft.Identity.Client;
using ChecklistEntity = RalmeMex.Entities.Checklist;
using System.Linq;
using RalmeMex.Models;
using RalmeMex.DataServices;
using Prism.Ioc;
using AlviRel.Agent;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using Bratero.CustomerAuditApplication.ClientServices;
using Newtonsoft.Json.Linq;
using ReportItems = RalmeMex.Entities.ReportItems;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.ViewModels
{
    public class MorePageViewModel : BaseViewModel, IMorePageViewModel
    {
        /// <summary>
        /// Assigned in OnLoadInitialization; LogoutCommandAction resolves all its services from
        /// this field, so logout relies on that initialization having run first.
        /// </summary>
        IContainerProvider container;
        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        /// <summary>
        /// Backing field for Usermanagement; the constructor writes this field directly, so no
        /// change notification is raised for that initial value.
        /// </summary>
        bool _Usermanagement;

        private readonly ILoggingService _loggingService;

        /// <summary>
        /// Builds the platform payload that OpenPnpApp hands to the external app launcher.
        /// </summary>
        private IPrintDataHelper _printDataHelper;
        #region Tilevisbility
        private bool _showCorrectiveActions;
        public bool Usermanagement
        {
            get => _Usermanagement; set => SetProperty(ref _Usermanagement, value);
        }

        public bool ShowCorrectiveActions
        {
            get { return _showCorrectiveActions; }
            set { SetProperty(ref _showCorrectiveActions, value); }
        }
        private bool _showPnP;
        private bool _showLobsterInk;
        public bool ShowPnP
        {
            get { return _showPnP; }
            set { SetProperty(ref _showPnP, value); }
        }

        public bool ShowLobsterInk
        {
            get { return _showLobsterInk; }
            set { SetProperty(ref _showLobsterInk, value); }
        }

        public string CurrentYear
        {
            // Read from the device clock on every get and never raises a change notification, so a
            // bound view shows a new year only when it reads the property again.
            get => DateTime.Now.Year.ToString();
        }
        private bool _showFoodServiceIntel;
        public bool ShowFoodServiceIntel
        {
            get { return _showFoodServiceIntel; }
            set { SetProperty(ref _showFoodServiceIntel, value); }
        }
        private bool _projectOneTileVisibility;
        public bool ProjectOneTileVisibility
        {
            get => _projectOneTileVisibility;
            // Unlike the other tile properties, this setter raises PropertyChanged even when the
            // value is unchanged.
            set
            {
                _projectOneTileVisibility = value;
                RaisePropertyChanged(nameof(ProjectOneTileVisibility));
            }
        }

        /// <summary>
        /// Each get creates a new DelegateCommand; the string argument is a HomeNavigation name,
        /// which NavigationEvents_Clicked dispatches on.
        /// </summary>
        public ICommand PageNavigationCommand => new DelegateCommand<string>(async (string x) => await NavigationEvents_Clicked(x));
        /// <summary>
        /// Read through _platformSettings, which is inherited from the base view model.
        /// </summary>
        public MobileApplicationEnum AppName { get { return _platformSettings.MobileApplication; } }
        #endregion

        public MorePageViewModel(INavigationServiceExtension navigationService, INavigationPerformanceMetricsService navigationPerformanceMetricsService, ILoggingService loggingService, IPrintDataHelper printDataHelper) : base()
        {
            ShowTabView = false;
            IsTopCustomToolBarVisible = false;

            NavigationService = navigationService;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            _loggingService = loggingService;
            _printDataHelper = printDataHelper;
            // User management is only considered for the manager role. For a manager, it follows
            // the device configuration flag unless the app is Spark, and it defaults to true when
            // no configuration is loaded; platform settings that can't be resolved count as
            // non-Spark. Every other role leaves it false.
            if (AppConfig.LoggedInRole == DescriptionAssociation.GetDescription(ChecklistRole.Manager))
            {
                var platformSettings = RalmeMex.Common.Core.Settings.Container.Resolve<IPlatformSettings>();
                if (platformSettings == null || platformSettings.MobileApplication != MobileApplicationEnum.Spark)
                {
                    _Usermanagement = DeviceConfigurationsManager.Configuration?.EnableUserManagement ?? true;
                }
            }
            ShowBackView = false;
            // The returned task isn't awaited, but OnLoadInitialization contains no await, so its
            // body has completed before the constructor returns.
            OnLoadInitialization();

        }
        /// <summary>
        /// Pops this page off the navigation stack.
        /// </summary>
        public ICommand CloseMorePageCommand => new DelegateCommand(async () => await CloseMorePageCommandAction());

        private async Task CloseMorePageCommandAction()
        {
            await NavigationService.GoBackAsync();

        }
        /// <summary>
        /// The string argument is a MorepageEvents name, which Events_Clicked dispatches on.
        /// </summary>
        public ICommand MorepageCommand => new DelegateCommand<string>(async (string x) => await Events_Clicked(x));



        /// <summary>
        /// Any exception is logged and swallowed, so tile flags not yet set when it occurs stay
        /// false and the container may stay unassigned.
        /// </summary>
        public async Task OnLoadInitialization()
        {
            try
            {
                container = RalmeMex.Common.Core.Settings.Container;
                LoadMoreApps();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnLoadInitialization));
            }
        }

        private async Task LogoutCommandAction()
        {
            IsActivityInProgress = true;
            // Resets the home page landing time so the next session starts without the previous
            // user's value.
            BaseViewModel.HomepageLandingDateTime = null;
            //Check if Logout action is triggered by user and unsynced checklists gets submitted
            List<ChecklistEntity> pendingSyncChecklists = _checklistInstanceStorageService.FindAll();
            // Review-and-signoff checklists are counted only when they are submitted but not yet
            // synced with the server.
            var reviewAndSignOffChecklistsForSync = pendingSyncChecklists.Where(t => t.ScheduleRecurrenceType == "Review and Signoff" 
            && !t.IsServersynched && t.SubmissionStatus == SubmissionStatus.Submitted.ToString() ).ToList().Count();

            // Other checklists count as unsubmitted when they are unsynced, started
            // (CompletionPercent not 0) and not active. For example, 3 such checklists plus 1
            // pending review checklist give 4, and that number is inserted into the alert message.
            var unsubmittedListsCount = pendingSyncChecklists.Where(t => !t.IsServersynched && t.CompletionPercent != 0 && !t.IsActive).ToList().Count() + reviewAndSignOffChecklistsForSync;
            // With nothing pending, the else branch logs out directly with no connectivity check.
            if (unsubmittedListsCount > 0)
            {
                var networkStateManager = container.Resolve<INetworkStateManager>();
                // The reachability probe runs only when the cached state says connected, and both
                // must hold for the online path to run.
                bool IsInternetAvailable = AppConfig.AppConnectivityState == NetworkStates.Connected;
                if (IsInternetAvailable)
                    IsInternetAvailable = await networkStateManager.IsNetworkReachable(false);

                if (IsInternetAvailable)
                {
                    // The alert has only an OK button, so it informs the user rather than asking;
                    // submission always follows it.
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_TITLE"),
                                                    string.Format(AppConfig.Translate.GetValue("SYNCCHECKLISTS_CONFIRMPOPUP_MESSAGE"), unsubmittedListsCount),
                                                    AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_OK"));
                    // Partially completed checklists are auto-submitted first, then manually
                    // submitted ones are sent, and the unsynced list is refreshed, all before
                    // sign-out tears down the session.
                    await _checklistService.AutoSubmitPartialCompleteChecklistAsync();
                    await _checklistService.SubmitAllManuallySubmittedChecklistsAsync();
                    //Gets unsubmitted checklist in onlone mode to display in home page
                    GetUnsyncedChecklists();
                    //Clear file and report details in user sandbox
                    ClearReportDetails();
                    await (container.Resolve<ILoginService>())?.LogOutAsync();
                    await (container.Resolve<IWebViewCookies>()).RemoveCookiesAsync();
                    //clear back navigation stack
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // Only on Android are pages removed from the back stack, and login pages
                        // and the MorePage are kept.
                        ResetNavigationStack();
                    }
                    var platformSettings = container.Resolve<IPlatformSettings>();
                    // For Spark, the last configuration sync time is cleared, the service
                    // configuration is saved as JSON under identifier "1", and the language is
                    // reset to en-US.
                    if (platformSettings != null && platformSettings.MobileApplication == MobileApplicationEnum.Spark)
                    {
                        AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = null;
                        var serviceConfig = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
                        container.Resolve<ISvcConfigDataService>().InsertOrUpdateSvcConfig(serviceConfig, "1");
                        container.Resolve<ILoginService>().AssignSelectedLanguageConfig("en-US");
                        // This navigation isn't awaited, so IsActivityInProgress is cleared before
                        // it finishes; the absolute URI makes Prism rebuild the navigation stack
                        // from the root.
                        NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage");

                    }
                    else
                    {
                        // Apps other than Spark hand the post-logout navigation to the base view
                        // model's handler.
                        await container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
                    }
                    // A new AlviRel session starts, so events after logout are not tied to the
                    // previous user.
                    Instrumentation.StartNextSession();
                    IsActivityInProgress = false;
                }
                else
                {
                    // When offline with pending checklists, logout stops at a toast, so no session
                    // data, cookies or reports are cleared.
                    _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_LOGOUT_ALERT"));
                    IsActivityInProgress = false;
                }
            }
            else
            {
                //Clear file and report details in user sandbox
                ClearReportDetails();
                // With no pending checklists, this branch repeats the same cleanup and navigation
                // as the online branch, without submission or the alert.
                await (container.Resolve<ILoginService>())?.LogOutAsync();
                await (container.Resolve<IWebViewCookies>()).RemoveCookiesAsync();
                //clear back navigation stack
                if (Device.RuntimePlatform == Device.Android)
                {
                    ResetNavigationStack();
                }

                var platformSettings = container.Resolve<IPlatformSettings>();
                if (platformSettings != null && platformSettings.MobileApplication == MobileApplicationEnum.Spark)
                {
                    AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = null;
                    var serviceConfig = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
                    container.Resolve<ISvcConfigDataService>().InsertOrUpdateSvcConfig(serviceConfig, "1");
                    container.Resolve<ILoginService>().AssignSelectedLanguageConfig("en-US");
                    NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage");
                }
                else
                {
                    await container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
                }
                Instrumentation.StartNextSession();
                IsActivityInProgress = false;

            }

        }

        private void ClearReportDetails()
        {
            try
            {
                //Delete files from sandbox
                var reportItemsInStore = RalmeMex.Common.Core.Settings.Container.Resolve<IReportItemsRepository>().FetchReportDetails();
                // A null result skips both the SecureStorage removal and the table deletion;
                // failures in either are logged and swallowed, so logout carries on.
                if (reportItemsInStore != null)
                {
                    foreach (var reportItem in reportItemsInStore)
                    {
                       
                        // Each report's ReportId is used as a SecureStorage key, so those entries
                        // are removed before the rows that list them are deleted.
                        SecureStorage.Remove(reportItem.ReportId);
                    }
                    MGMDatabase.DbConnection.DeleteAll<ReportItems>();
                }
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, "ClearReportDetails");
            }
        }

        private void ResetNavigationStack()
        {
            // The stack is copied first because removing pages while enumerating the live
            // NavigationStack would change the collection being iterated.
            List<Page> pages = new List<Page>();
            // MainPage is cast to NavigationPage on each access; any other page type throws
            // InvalidCastException, which reaches the caller's catch.
            if (((NavigationPage)Application.Current.MainPage).Navigation != null && ((NavigationPage)Application.Current.MainPage).Navigation.NavigationStack.Count > 0)
            {
                pages.AddRange(((NavigationPage)Application.Current.MainPage).Navigation.NavigationStack);
                foreach (var page in pages)
                {
                    string Name = page.GetType().Name;
                    // A page is kept when its type name contains "Login" or is exactly "MorePage".
                    // For example, LoginWebViewPage is kept and SettingsPage is removed.
                    if (!Name.Contains("Login") && !Name.Equals("MorePage"))
                    {
                        ((NavigationPage)Application.Current.MainPage).Navigation.RemovePage(page);
                    }
                }
            }
        }

        public async Task Events_Clicked(string parameter)
        {
            try
            {
                // An empty or unrecognised parameter does nothing; each known item sends a metrics
                // event and opens its page without animation.
                if (string.IsNullOrEmpty(parameter))
                    return;

                // Values are compared with the enum member names, so the XAML command parameters
                // must match them exactly, including case.
                if (parameter == MorepageEvents.Notification.ToString())
                {
                    _navigationPerformanceMetricsService.SendEvent("MorePage ItemTapped", parameter);
                    await NavigationService.NavigateToMenuDetailPageAsync("NotificationsPage", animated: false);
                }
                else if (parameter == MorepageEvents.UserManagement.ToString())
                {
                    _navigationPerformanceMetricsService.SendEvent("MorePage ItemTapped", parameter);
                    await NavigationService.NavigateToMenuDetailPageAsync("UserHomePage", animated: false);

                }
                else if (parameter == MorepageEvents.Settings.ToString())
                {
                    _navigationPerformanceMetricsService.SendEvent("MorePage ItemTapped", parameter);
                    await NavigationService.NavigateToMenuDetailPageAsync("SettingsPage", animated: false);
                }
                else if (parameter == MorepageEvents.About.ToString())
                {
                    _navigationPerformanceMetricsService.SendEvent("MorePage ItemTapped", parameter);
                    await NavigationService.NavigateToMenuDetailPageAsync("AboutPage", animated: false);
                }
                else if (parameter == MorepageEvents.ContactUs.ToString())
                {
                    _navigationPerformanceMetricsService.SendEvent("MorePage ItemTapped", parameter);
                    await NavigationService.NavigateToMenuDetailPageAsync("ContactBrateroPage", animated: false);
                }
                else if (parameter == MorepageEvents.Logout.ToString())
                {
                    // Logout is the only item that also sends an APPDLOG event, and any exception
                    // from the logout sequence is logged by the catch below.
                    Utility.APPDLOGSendEvent("Item Selected -", "More Screen - Logout");
                    _navigationPerformanceMetricsService.SendEvent("MorePage ItemTapped", parameter);
                    await LogoutCommandAction();
                }
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(Events_Clicked));
            }
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Records a screen-view event before the base class handles the navigation.
            Utility.APPDLOGSendEvent("Navigated To -", "More Screen");
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        #region

        private void LoadMoreApps()
        {

            // Each tile is shown when the settings role equals the configured role, ignoring case,
            // and IsSpark is false. The corrective actions tile compares RoleGroup, while the
            // other three compare their own settings roles. The flags are only ever set to true
            // here. For example, "PnPUser" against "pnpuser" shows the PnP tile.
            if (RalmeMex.Common.Core.Settings.RoleGroup.ToLower() == RalmeMex.Common.AppConfig.ServiceConfig.CorrectiveActionRole.ToLower()
                && !IsSpark)
            {
                ShowCorrectiveActions = true;

            }
            if (RalmeMex.Common.Core.Settings.PnPRole.ToLower() == RalmeMex.Common.AppConfig.ServiceConfig.PnPRole.ToLower()
                && !IsSpark)
            {
                ShowPnP = true;
            }
            if (RalmeMex.Common.Core.Settings.LobsterInkRole.ToLower() == RalmeMex.Common.AppConfig.ServiceConfig.LobsterInkRole.ToLower() 
                && !IsSpark)
            {
                ShowLobsterInk = true;
            }

            if (RalmeMex.Common.Core.Settings.FoodServiceIntelRole.ToLower() == RalmeMex.Common.AppConfig.ServiceConfig.FoodServiceIntelRole.ToLower()
                && !IsSpark)
            {
                ShowFoodServiceIntel = true;
            }
            // The umbrella tile is visible when any of the four feature tiles is.
            if (ShowCorrectiveActions || ShowPnP || ShowLobsterInk || this.ShowFoodServiceIntel)
            {
                ProjectOneTileVisibility = true;
            }
            else
            {
                ProjectOneTileVisibility = false;
            }
        }

        #region CorrectiveAction
        public async Task NavigationEvents_Clicked(string parameter)
        {
            try
            {
                if (string.IsNullOrEmpty(parameter))
                    return;
                // Unrecognised or empty parameters do nothing; unlike Events_Clicked, exceptions
                // here are rethrown rather than logged.
                if (parameter == HomeNavigation.Checklists.ToString())
                {
                    _navigationPerformanceMetricsService.SendEvent("Checklists Button Clicked", parameter);
                    await NavigationService.NavigateAsync("AssociateHomePage");
                }
                else if (parameter == HomeNavigation.PNP.ToString())
                {
                    // The metrics event is sent after the launch attempt, and because OpenPnpApp
                    // logs its own failures, the event is sent even when the launch fails.
                    await OpenPnpApp();
                    _navigationPerformanceMetricsService.SendEvent("Prep nd Print Tabbed", parameter);
                }
                else if (parameter == HomeNavigation.CorrectiveAction.ToString())
                {
                    // The corrective action and LobsterInk tiles open the same page and differ
                    // only in the parameter key and value passed to it.
                    NavigationParameters navigationParameters = new NavigationParameters();
                    navigationParameters.Add("CorrectiveAction", "FromCorrectiveAction");
                    _navigationPerformanceMetricsService.SendEvent("EnterpriseCorrectiveAction Button Clicked", parameter);
                    await NavigationService.NavigateAsync("EnterpriseCorrectiveActionPage", navigationParameters);
                }
                else if (parameter == HomeNavigation.LobsterInk.ToString())
                {
                    NavigationParameters navigationParameters = new NavigationParameters();
                    navigationParameters.Add("Training", "FromLobsterInk");
                    _navigationPerformanceMetricsService.SendEvent("LobsterInk Button clicked", parameter);
                    await NavigationService.NavigateAsync("EnterpriseCorrectiveActionPage", navigationParameters);

                }
                else if (parameter == HomeNavigation.FoodServiceIntel.ToString())
                {
                    NavigationParameters navigationParameters = new NavigationParameters();
                    navigationParameters.Add("FoodServiceIntel", "FromFoodServiceIntel");
                    _navigationPerformanceMetricsService.SendEvent("FoodServiceIntel Button clicked", parameter);
                    await NavigationService.NavigateAsync("FoodServiceIntelligencePage", navigationParameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private async Task OpenPnpApp()
        {
            try
            {
                _loggingService.SendEvent("Print Label Tapped-AssociatePage", "AssociateHomeViewModel,OpenPnpApp", RalmeMex.Common.Core.Settings.AppVersion, RalmeMex.Common.Core.Settings.UserRole, RalmeMex.Common.Core.Settings.AssignedStoreName);
                // The print data model is built with fixed associate-home-page arguments; the
                // result is logged and then passed to the resolved IAppLauncer, and any failure is
                // logged and swallowed.
                var platform = await _printDataHelper.CreatePrintDataModel("1", "AssociateHomePage", "NA", "AssociateHomePage", "NA");
                Utility.APPDLOGSendEvent("AssociateHomeViewModel", "OpenPnpApp", platform);
                await RalmeMex.Common.Core.Settings.Container.Resolve<IAppLauncer>()?.LauchExternalApp(platform);

            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(OpenPnpApp));
            }
        }
        #endregion

        #endregion

    }
}
