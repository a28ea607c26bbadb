/*
 * Runs the associate home screen. It keeps a bindable list of departments, rebuilds that list from
 * the department checklist service and fills in each department's badge count. Navigating to the
 * page calls OnLoadInitialization, which sizes the tiles and queues SetDepartmentRows on the main
 * thread. SetDepartmentRows derives the departments, keeps one per ListAreaTextId and sets the
 * badges. Pull-to-refresh checks connectivity and the token, downloads checklist data and sets a
 * flag that forces SetDepartmentRows to derive the list again. IsActivityInProgress is the guard
 * those two loaders share, and the event handlers are attached in OnNavigatedTo and detached in
 * OnNavigatedFrom.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Department = RalmeMex.Models.Department;

namespace RalmeMex.ViewModels
{
    public class AssociateHomeViewModel : BaseViewModel, IAssociateHomeViewModel
    {
        /// <summary>
        /// Backing list for Departments; the loaders replace it with a new collection instead of
        /// editing it, so the view sees the change through the property notification.
        /// </summary>
        private ObservableCollection<Department> _departments;

        //Dual Nav Change
        public double ScreenWidth { get; set; }
        private double _screenPadding;
        /// <summary>
        /// Source of the derived department list and of the per-department badge counts.
        /// </summary>
        private readonly IDepartmentChecklistsManagementService _departmentChecklistsManagementService;

        #region Deps

        /// <summary>
        /// Backing field for IsBusyPullToRefresh; while it is true, department taps are ignored.
        /// </summary>
        private bool _isBusyPullToRefresh;
        /// <summary>
        /// Set by a pull-to-refresh so the next SetDepartmentRows derives the list again even when
        /// it is not empty; reset to false after that derive.
        /// </summary>
        private bool departmentCallOnPullToRefresh;
        /// <summary>
        /// Created on first read of RefreshCommand and reused afterwards.
        /// </summary>
        private ICommand refreshCommand;

        #endregion

        private INetworkStateManager _networkStateManager;
        private readonly ILoggingService _loggingService;
        /// <summary>
        /// The first page passed to GetCurrentPageLaunched; Destroy detaches bindings from it.
        /// </summary>
        private Page currentpage;


        /// <summary>
        ///     Initializes a new instance of the <see cref="AssociateHomeViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <exception cref="System.ArgumentException">navigationService</exception>
        public AssociateHomeViewModel(INavigationServiceExtension navigationService,
            IDepartmentChecklistsManagementService departmentChecklistsManagementService,
            ITranslationRestService translationRestService, IPlatformSettings platformSettings, INetworkStateManager networkStateManager, ILoggingService loggingService)
        {
            DepartmentItemTappedCommand = new DelegateCommand<object>(DepartmentItemTappedHandler);
            _departmentChecklistsManagementService = departmentChecklistsManagementService;
            _networkStateManager = networkStateManager;
            // A null navigation service throws at construction, before any field below is set.
            NavigationService = navigationService ?? throw new ArgumentException("navigationService");
            _departments = new ObservableCollection<Department>();
            ShowBackView = false;
            _loggingService = loggingService;
        }


        /// <summary>
        ///     Gets the refresh command.
        /// </summary>
        /// <value>
        ///     The refresh command.
        /// </value>
        public ICommand RefreshCommand => refreshCommand ?? (refreshCommand = new Command(async () => await RefreshCommandHandler()));


        /// <summary>
        ///     Refreshes the command handler.
        /// </summary>
        /// <returns></returns>
        private async Task RefreshCommandHandler()
        {
            // The spinner is shown before the connectivity checks, and each branch below that
            // finishes the refresh clears it.
            IsBusyPullToRefresh = true;
            // The stored connectivity state is checked first, and the network probe runs only when
            // that state is Online.
            var networkconnectivity = AppConfig.AppConnectivityState == NetworkStates.Online;
            if (networkconnectivity)
            {
                networkconnectivity = await _networkStateManager.IsNetworkReachable(true);
            }

            if (networkconnectivity)
            {
                var _sessionManager = Settings.Container.Resolve<ISessionManager>();

                // Only when an expiration is set (not the default DateTime), has passed and deep
                // linking is on does the refresh stop here and show the token timeout page.
                if (_sessionManager.BearerTokenExpiration != default(DateTime) && DateTime.Now >= _sessionManager.BearerTokenExpiration && Settings.IsDeeplinking)
                {
                    Settings.Container.Resolve<IViewModelBase>().LaunchBeareTokenTimeoutPage();
                    return;
                }

                // For example, 13 hours since the last checklist update clears both last-check
                // settings to null, the same as an empty department list does below.
                if ((DateTime.Now - Settings.ChecklistUpdateTime).TotalHours > 12)
                {
                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                    Settings.LastFetchBluetoothCheck = null;
                }

                // An empty department list also makes the device configuration initialize again
                // for the stored device id.
                if (Departments != null && Departments.Count() == 0)
                {
                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                    Settings.LastFetchBluetoothCheck = null;
                    await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);
                }

                // Templates are downloaded first, then submitted checklists, and only after both
                // is the checklist alert save performed.
                await _checklistDataService?.DownloadChecklistTemplates(true);
                await _checklistDataService?.DownloadSubmittedChecklists();
                _checklistDataService.PerformChecklistAlertSave();
                // This flag must be set before OnLoadInitialization so that SetDepartmentRows
                // derives the departments again instead of reusing the current list.
                departmentCallOnPullToRefresh = true;
                // OnLoadInitialization returns at once if an activity is already in progress, and
                // the department rebuild is not awaited, so the spinner can clear before
                // the badges update.
                OnLoadInitialization();
                IsBusyPullToRefresh = false;
            }
            else
            {
                // When offline, the spinner stays up for one second before it is cleared, so the
                // gesture still gets visible feedback.
                await Task.Delay(1000);
                IsBusyPullToRefresh = false;
            }
        }

        public bool IsBusyPullToRefresh
        {
            get => _isBusyPullToRefresh;
            set => SetProperty(ref _isBusyPullToRefresh, value);
        }

        /// <summary>
        /// Only the first page is kept, and later calls do nothing while currentpage is set.
        /// </summary>
        public void GetCurrentPageLaunched(Page aPage)
        {
            if (currentpage == null)
            {
                currentpage = aPage;
            }
        }

        public override void Destroy()
        {

            if (currentpage != null)
            {
                switch (currentpage)
                {

                    case ContentPage page:
                        // Each element is found by name; if it is absent or has another type, that
                        // cleanup step is skipped.
                        if (page.FindByName("Associteflex") is FlexLayout flexlayouts)
                        {
                            flexlayouts.RemoveBinding(BindableObject.BindingContextProperty);
                            flexlayouts.BindingContext = null;
                        }
                        if (page.FindByName("MainAssGrid") is Grid mainGrid)
                        {
                            mainGrid.RemoveBinding(BindableObject.BindingContextProperty);
                            mainGrid.RemoveBinding(VisualElement.BackgroundProperty);
                            mainGrid.RemoveBinding(VisualElement.StyleProperty);
                            // Children are removed from last to first so each removal does not
                            // shift the index of a child not yet visited.
                            for (int i = mainGrid.Children.Count - 1; i >= 0; i--)
                            {
                                mainGrid.Children[i].BindingContext = null;
                                mainGrid.Children.Remove(mainGrid.Children[i]);
                            }
                            mainGrid.BindingContext = null;
                        }

                        break;
                    default:
                        break;
                }
                currentpage.RemoveBinding(BindableObject.BindingContextProperty);

                // The department list is cleared only when a page was recorded, because the whole
                // cleanup sits inside the null check on currentpage.
                if (Departments != null)
                {
                    Departments.Clear();
                }
            }
        }

        /// <summary>
        /// The setter raises the change notification on every assignment, even when the same
        /// collection is assigned again.
        /// </summary>
        public ObservableCollection<Department> Departments
        {
            get => _departments;
            set
            {
                _departments = value;
                RaisePropertyChanged(nameof(Departments));
            }
        }

        //Dual nav change
        public double ScreenPadding
        {
            get
            {
                return _screenPadding;
            }
            set
            {
                _screenPadding = value;
                RaisePropertyChanged(nameof(ScreenPadding));
            }
        }

        /// <summary>
        /// Width of one department tile, set by OnLoadInitialization from the screen width.
        /// </summary>
        private double _templateWidth;
        public double TemplateWidth
        {
            get
            {
                return _templateWidth;
            }
            set
            {
                SetProperty(ref _templateWidth, value);
            }
        }

        private double _frameMargin;
        public double FrameMargin
        {
            get
            {
                return _frameMargin;
            }
            set
            {
                SetProperty(ref _frameMargin, value);
            }
        }

        /// <summary>
        /// Always set to TemplateWidth plus 12 by OnLoadInitialization.
        /// </summary>
        private double _templateHeight;
        public double TemplateHeight
        {
            get
            {
                return _templateHeight;
            }
            set
            {
                SetProperty(ref _templateHeight, value);
            }
        }

        /// <summary>
        /// Bound to department tile taps; the tapped item arrives as an object and is cast to
        /// Department.
        /// </summary>
        public DelegateCommand<object> DepartmentItemTappedCommand { get; set; }

        /// <summary>
        /// Decides both the IsSpark flag passed to device initialization and whether the first-run
        /// language popup may appear.
        /// </summary>
        public bool IsSpark => _platformSettings.MobileApplication == MobileApplicationEnum.SPARK;

        /// <summary>
        /// Declared async void, so callers cannot await it and continue before the department rows
        /// are built.
        /// </summary>
        public async void OnLoadInitialization()
        {
            string perfLoggerKey = "AssociateHomeViewModel.OnLoadInitialization";

            PerfLogger.StartLog(perfLoggerKey, "Start " + perfLoggerKey);
            // A load already running makes this call return at once; SetDepartmentRows clears the
            // guard when it finishes or fails.
            if (IsActivityInProgress)
            {
                return;
            }

            IsActivityInProgress = true;

            //Dual Nav chnages
            double width = ViewModelLocator.ScreenWidth <= 360 ? ((ViewModelLocator.ScreenWidth * 0.75) / 2) : ((ViewModelLocator.ScreenWidth * 0.75) / 3);
            // Screens up to 360 wide fit two tiles across 75% of the width, wider ones fit three:
            // a width of 360 gives 135 and height 147, and a width of 400 gives 100 and height
            // 112.
            TemplateWidth = width;
            TemplateHeight = TemplateWidth + 12;
            // The margin is 10 up to a width of 450 and 20 above that.
            FrameMargin = ViewModelLocator.ScreenWidth <= 450 ? 10 : 20;

            // The department rebuild is queued on the main thread and is not awaited, so the end log
            // entry records only the time to dispatch it, not the load itself.
            Device.BeginInvokeOnMainThread(async () => await SetDepartmentRows());
            PerfLogger.EndLog(perfLoggerKey, "End " + perfLoggerKey, false);
        }

        /// <summary>
        ///     Department Item Tapped Handler
        /// </summary>
        private void DepartmentItemTappedHandler(object obj)
        {
            // Taps during a pull-to-refresh are dropped so navigation does not start while the
            // list is being replaced.
            if (!IsBusyPullToRefresh)
            {
                NavigateToDepartmentChecklistsPage(obj as Department);
            }
        }


        /// <summary>
        /// A null department sends an error event and rebuilds the rows instead of navigating; any
        /// exception is logged and not rethrown.
        /// </summary>
        public async void NavigateToDepartmentChecklistsPage(Department selectedDepartment)
        {
            try
            {

                if (selectedDepartment != null)
                {
                    // The tapped department is passed to the next page under the key
                    // "selectedDepartment".
                    var navigationParameters = new NavigationParameters { { "selectedDepartment", selectedDepartment } };
                    if (selectedDepartment.ListAreaName != null)
                    {
                        // The tap event is sent only when the department has a list area name.
                        _navigationPerformanceMetricsService.SendEvent(
                            "Department ItemTapped",
                            selectedDepartment.ListAreaName);
                    }
                    await NavigationService.NavigateAsync("DepartmentChecklistsPage", navigationParameters, false);


                }
                else
                {
                    _navigationPerformanceMetricsService.SendEvent("Checklist Tapped Error", "Checklist Tapped Error");
                    // The guard is set here so a load started from OnLoadInitialization returns at
                    // once while this rebuild runs; SetDepartmentRows clears it again.
                    IsActivityInProgress = true;
                    await SetDepartmentRows().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        /// <summary>
        ///     Updates the department icons refreshed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public async void UpdateDepartmentIconsRefreshed(object sender, EventArgs e)
        {
            // Departments are derived for the associate role, and on the main thread only the
            // first entry for each ListAreaTextId is kept; for example, two entries with id A
            // become one.
            var upDatedList = new ObservableCollection<Department>(await _departmentChecklistsManagementService.DeriveDepartments(ChecklistRole.Associate));

            // The assignment runs on the main thread because Departments is bound to the view.
            Device.BeginInvokeOnMainThread(() => Departments = new ObservableCollection<Department>(upDatedList.GroupBy(x => x.ListAreaTextId)
                .Select(t => t.First()).ToList()));
        }

        public void ChecklistsRefreshed(object sender, EventArgs e)
        {
            OnLoadInitialization();
        }

        /// <summary>
        /// Builds the department list if needed and then fills every department's badge count; the
        /// guard is cleared before the badge loop, and on failure in the catch block.
        /// </summary>
        internal async Task SetDepartmentRows()
        {
            string perfLoggerKey = "AssociateHomeViewModel.SetDepartmentRows";

            PerfLogger.StartLog(perfLoggerKey, "Start " + perfLoggerKey);
            try
            {
                // The list is derived again only when it is empty, when the app has been offline
                // more than twelve hours, or after a pull-to-refresh.
                if (!Departments.Any() ||
                    AppConfig.IsAppOfflineMoreThanTweleveHours ||
                    departmentCallOnPullToRefresh)
                {
                    var upDatedList =
                        new ObservableCollection<Department>(
                            await _departmentChecklistsManagementService.DeriveDepartments(
                                ChecklistRole.Associate));
                    Departments = new ObservableCollection<Department>(upDatedList
                        .GroupBy(x => x.ListAreaTextId).Select(t => t.First()).ToList());
                    departmentCallOnPullToRefresh = false;
                }


                IsActivityInProgress = false;
                if (Departments != null && Departments.Count() > 0)
                {
                    foreach (Department department in Departments)
                    {
                        // The associate badge count is always taken for each department.
                        _departmentChecklistsManagementService.GetBadgeCount(
                            ChecklistRole.Associate,
                            department);
                        if (AppConfig.IsAppOfflineMoreThanTweleveHours)
                        {
                            // When offline more than twelve hours, the associate count saved here
                            // is added to the Count that remains after the supervisor call; for
                            // example, 3 and 2 give 5.
                            int countAssociateBlood = department.Count;
                            _departmentChecklistsManagementService.GetBadgeCount(
                                ChecklistRole.Supervisor,
                                department);
                            department.Count = department.Count + countAssociateBlood;
                        }

                        // The badge shows only for a positive count, so a count of zero hides it.
                        department.IsCountVisible = department.Count > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The guard is cleared on failure too, so a failed load does not block later
                // loads.
                IsActivityInProgress = false;
                ex.Log(GetType().FullName);
            }
            // Page initialization is reported as finished after the try block, whether or not an
            // exception was caught.
            _navigationPerformanceMetricsService.PageInitFinished("AssociateHomePage");
            PerfLogger.EndLog(perfLoggerKey, "End " + perfLoggerKey, false);
        }

        #region Overridden Methods

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Records the navigation to the associate home screen along with the navigation
            // parameters.
            RalmeMex.DataServices.Helpers.Utility.APPDLOGSendEvent("Navigated To -", "Associate Home Screen", parameters);
            base.OnNavigatedTo(parameters);
            OnLoadInitialization();
            // Handlers are added on each arrival and removed in OnNavigatedFrom, so repeated
            // visits do not stack duplicate subscriptions.
            ChecklistEvents.ChecklistsRefresh += ChecklistsRefreshed;
            ChecklistEvents.UpdateDepartmentIcons += UpdateDepartmentIconsRefreshed;
            // The language popup appears only on the Spark first run, and only for a user whose
            // stored role matches the associate role description.
            if (AppConfig.IsSparkFirstRun && IsSpark && Settings.UserRole == ChecklistRole.Associate.GetDescription())
            {
                SparkLanguageChangedPopup();
            }

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            ChecklistEvents.ChecklistsRefresh -= ChecklistsRefreshed;
            ChecklistEvents.UpdateDepartmentIcons -= UpdateDepartmentIconsRefreshed;
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Declared async void, so OnNavigatedTo does not wait for the alert to be dismissed.
        /// </summary>
        private async void SparkLanguageChangedPopup()
        {
            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("", AppConfig.Translate.GetValue("SPARKS_LANGUAGE_CHANGED_MESSAGE"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            // The first-run flag is cleared only after the alert is dismissed, so the popup can
            // appear again if it is never closed.
            AppConfig.IsSparkFirstRun = false;
        }


        #endregion
    }
}
