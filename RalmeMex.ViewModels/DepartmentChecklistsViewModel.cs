/*
 * Shows one department's checklists in three tabs (active, upcoming, history) and keeps them
 * current. Navigation sets SelectedDepartment, which also sets Title, and then runs the appearing
 * command. That command subscribes to the checklist events and starts PopulateChecklists on a
 * background task. PopulateChecklists runs the workflow auto-submit and then, on the main thread,
 * derives a summary and copies its lists into the ChecklistsHomeProperties collections;
 * CurrentTabIndex picks which collection and headers the view binds to. Pull-to-refresh checks
 * connectivity and token expiry, downloads data and repopulates, a tap opens ChecklistPage, and
 * Destroy detaches the page captured by GetCurrentPageLaunched and clears the lists.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using AlviRel.Agent;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class DepartmentChecklistsViewModel : BaseViewModel, IDepartmentChecklistsViewModel
    {
        #region Properties
        /// <summary>
        /// Resolved from the container when the field is initialized, not injected; used to send
        /// diagnostic events when a tapped header, a checklist or the home properties turn out
        /// null.
        /// </summary>
        ILoggingService _loggingService = PrismHelper.Instance.Container.Resolve<ILoggingService>();
        readonly IDepartmentChecklistsManagementService _departmentChecklistsManagementService;
        readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;

        /// <summary>
        /// Backing field for IsBusyPullToRefresh; assign through the property so the two dependent
        /// flags get change notifications.
        /// </summary>
        public bool _isBusyPullToRefresh;

        private IWorkflowService _workflowService;
        private INetworkStateManager _networkStateManager;
        /// <summary>
        /// Holds only the first page passed to GetCurrentPageLaunched; Destroy reads it to detach
        /// that page's bindings.
        /// </summary>
        Page currentPage;
        /// <summary>
        /// Set false on appearing and disappearing, and true once a populate pass has filled the
        /// collections on the main thread.
        /// </summary>
        private bool isEnabledThreadSafe;

        /// <summary>
        /// Stamped with the local time at the end of each PopulateChecklists pass.
        /// </summary>
        DateTime lastUpdateToChecklistData;

        private int currentTabIndex;
        /// <summary>
        /// Raw flag from SetIsEnabledUpcominTab; the IsOfflineForTwelveHours getter masks it while
        /// a refresh is running.
        /// </summary>
        private bool _isOfflineForTwelveHours;
        public DelegateCommand RefreshCommand { get; set; }
        public DelegateCommand<object> SetCurrentTabIndexCommand { get; set; }
        public DelegateCommand<ChecklistHeaderModel> ItemTappedCommand { get; set; }

        public DelegateCommand OnAppearingCommand { get; set; }

        public DelegateCommand OnDisappearingCommand { get; set; }

        public int CurrentTabIndex
        {
            get => currentTabIndex;

            set
            {
                // The equality check skips redundant notifications. The three derived properties
                // are raised too because they are computed from the index, so bound headers and
                // the list would not update otherwise.
                if ((currentTabIndex != value))
                {
                    currentTabIndex = value;
                    RaisePropertyChanged(nameof(CurrentTabIndex));
                    RaisePropertyChanged(nameof(CurrentHeader));
                    RaisePropertyChanged(nameof(CurrentStatusHeader));
                    RaisePropertyChanged(nameof(CurrentTabChecklists));
                }
            }
        }

        public string CurrentHeader
        {
            get
            {
                // Tab mapping shared by the three derived properties: 0 is active, 1 is upcoming,
                // and any other value, including 2 or a negative one, falls through to history.
                if (CurrentTabIndex == 0)
                {
                    return ChecklistsHomeProperties.ActiveHeader;
                }
                else if (CurrentTabIndex == 1)
                {
                    return ChecklistsHomeProperties.UpcomingHeader;
                }
                else
                {
                    return ChecklistsHomeProperties.HistoryHeader;
                }
            }
        }

        #region Busy Indicator
        public string CurrentStatusHeader
        {
            get
            {
                if (CurrentTabIndex == 0)
                {
                    return ChecklistsHomeProperties.ActiveStatusHeader;
                }
                else if (CurrentTabIndex == 1)
                {
                    return ChecklistsHomeProperties.UpcomingStatusHeader;
                }
                else
                {
                    return ChecklistsHomeProperties.HistoryStatusHeader;
                }
            }
        }

        public bool IsBusyPullToRefresh
        {
            get => _isBusyPullToRefresh;
            set
            {
                SetProperty(ref _isBusyPullToRefresh, value);
                // Both derived flags read IsBusyPullToRefresh in their getters, so they must be
                // re-raised whenever it changes.
                RaisePropertyChanged(nameof(IsBusyPullToRefreshTabsActive));
                RaisePropertyChanged(nameof(IsOfflineForTwelveHours));
            }
        }

        /// <summary>
        /// Inverse of the busy flag: true whenever no pull-to-refresh is running.
        /// </summary>
        public bool IsBusyPullToRefreshTabsActive => !IsBusyPullToRefresh;

        #endregion

        public ObservableCollection<ChecklistHeaderModel> CurrentTabChecklists
        {
            get
            {
                // A new empty collection is returned when no home properties are set, so the bound
                // list gets an empty source rather than null.
                if (ChecklistsHomeProperties == null)
                {
                    return new ObservableCollection<ChecklistHeaderModel>();
                }
                if (CurrentTabIndex == 0)
                {
                    return ChecklistsHomeProperties.ActiveChecklists;
                }
                else if (CurrentTabIndex == 1)
                {
                    return ChecklistsHomeProperties.UpcomingChecklists;
                }
                return ChecklistsHomeProperties.HistoryChecklists;
            }
        }

        public bool IsOfflineForTwelveHours
        {
            // True only when the stored flag is set and no refresh runs; for example, a stored
            // true during a refresh reads as false until IsBusyPullToRefresh returns to false.
            get { return _isOfflineForTwelveHours && IsBusyPullToRefreshTabsActive; }
            set
            {
                _isOfflineForTwelveHours = value;
                RaisePropertyChanged(nameof(IsOfflineForTwelveHours));
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Stores the services and wires each command to its handler; the home properties go
        /// straight into the backing field, so no change notification is raised at construction.
        /// </summary>
        public DepartmentChecklistsViewModel(IDepartmentChecklistsManagementService departmentChecklistsManagementService,
                                             IChecklistsHomePropertiesDepartment checklistsHomeProperties,
                                             INavigationServiceExtension navigationService,
                                             INavigationPerformanceMetricsService navigationPerformanceMetricsService,
                                             INetworkStateManager networkStateManager)
        {
            IsChecklistDataInitialized = false;
            _departmentChecklistsManagementService = departmentChecklistsManagementService;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;

            _checklistsHomeProperties = checklistsHomeProperties;
            NavigationService = navigationService;
            _networkStateManager = networkStateManager;

            SetCurrentTabIndexCommand = new DelegateCommand<object>(OnSetCurrentTabIndexHandler);

            ItemTappedCommand = new DelegateCommand<ChecklistHeaderModel>((obj) =>
            {
                OnItemTapped(obj);
            });

            OnAppearingCommand = new DelegateCommand(() =>
            {
                OnAppearingCommandHandler();
            });

            OnDisappearingCommand = new DelegateCommand(() =>
            {
                OnDisappearingCommandHandler();
            });

            RefreshCommand = new DelegateCommand(async () =>
            {
                await RefreshCommandHandler();
            });
        }
        #endregion

        #region Handlers

        private void OnSetCurrentTabIndexHandler(object index)
        {
            // The command parameter is converted with the ToInt extension; a value that converts
            // to 2 selects the history tab.
            CurrentTabIndex = index.ToInt();
        }

        //Pull to refresh command handler
        private async Task RefreshCommandHandler()
        {
            // The recorded connectivity state is checked first, and the reachability probe runs
            // only when that state is Connected.
            var networkState = RalmeMex.Common.AppConfig.AppConnectivityState == NetworkStates.Connected;

            // B-60583 - To verify  network reachability and pullrefresh requires to check the apis which need network check for retry and crashes
            if (networkState)
            {
                networkState = await _networkStateManager.IsNetworkReachable(true);
            }

            if (networkState)
            {
                var container = Settings.Container;
                ISessionManager _sessionManager = null;
                if (container != null)
                {
                    _sessionManager = container.Resolve<ISessionManager>();
                }
                // A default DateTime means no token expiry is recorded. When an expiry is recorded
                // and has passed during deep linking, the timeout page is launched and the method
                // returns before the busy flag is touched.
                if (_sessionManager.BearerTokenExpiration != new DateTime() && DateTime.Now >= _sessionManager.BearerTokenExpiration && Settings.IsDeeplinking)
                {
                    RalmeMex.Interfaces.ViewModels.IViewModelBase _viewModelBase = null;
                    if (container != null)
                    {
                        _viewModelBase = container.Resolve<RalmeMex.Interfaces.ViewModels.IViewModelBase>();
                    }
                    _viewModelBase.LaunchBeareTokenTimeoutPage();
                    return;
                }
                // The busy flag is raised only after the token check, so the early return above
                // leaves it unchanged.
                IsBusyPullToRefresh = true;

                // If the last checklist update is more than 12 hours old, the metadata-check
                // timestamp is cleared; for example, an update at 08:00 and a refresh at 21:00
                // gives 13 hours, so it is cleared.
                if ((DateTime.Now - Settings.ChecklistUpdateTime).TotalHours > 12)
                {
                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                }

                try
                {
                    // Order matters: templates and submitted checklists are downloaded before
                    // PopulateChecklists, so the lists it derives reflect the new data, and the
                    // alert save runs last.
                    await _checklistDataService?.DownloadChecklistTemplates(true);

                    // Download Checklist
                    await _checklistDataService?.DownloadSubmittedChecklists();

                    await PopulateChecklists();
                    _checklistDataService.PerformChecklistAlertSave();
                }
                finally
                {
                    // Set back to false in every case, including when an awaited call above throws.
                    IsBusyPullToRefresh = false;
                }

            }
            else
            {
                // Without network or reachability, nothing is downloaded and the flag is just
                // forced off.
                IsBusyPullToRefresh = false;
            }
        }

        //Active callback
        private void ActiveChecklistsCallback(IEnumerable collection, object context, Action accessMethod, bool writeAccess)
        {
            lock (collection) //Enter into lock
            {
                try
                {
                    accessMethod?.Invoke();
                }
                catch (Exception)
                {

                }
            }
        }
        //Upcomming callback
        private void UpcommingChecklistsCallback(IEnumerable collection, object context, Action accessMethod, bool writeAccess)
        {
            lock (collection) //Enter into lock
            {
                try
                {
                    accessMethod?.Invoke();
                }
                catch (Exception)
                {

                }
            }
        }
        //History Callback
        private void HistoryChecklistsCallback(IEnumerable collection, object context, Action accessMethod, bool writeAccess)
        {
            lock (collection) //Enter into lock
            {
                try
                {
                    accessMethod?.Invoke();
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Keeps the first page it is given; later calls are ignored while a page is held.
        /// </summary>
        public void GetCurrentPageLaunched(Page aPage)
        {
            if (currentPage == null)
            {
                currentPage = aPage;
            }
        }

        private async Task PopulateChecklists()
        {
            try
            {
                // The workflow service is resolved lazily from the container once and then reused.
                _workflowService = _workflowService ?? Settings.Container?.Resolve<IWorkflowService>();
                // The auto-submit is awaited before the lists are derived, so checklists it
                // submits can already be reflected in the summary.
                await _workflowService.AutoSubmitChecklistToStartWorkflow();


                // The rebuild is posted to the main thread because it replaces collections bound
                // to the view. The post is not awaited, so the steps after this block can run
                // before the collections are replaced.
                Settings.DeviceBeginInvokeOnMainThread.Invoke(() =>
                {

                    // Locks the view model instance so rebuilds from overlapping populate passes
                    // (appearing and the refresh events both start one) do not interleave.
                    lock (this)
                    {
                        //Fetch checklists
                        ChecklistSummaryModel = RalmeMex.Common.AppConfig.IsAppOfflineMoreThanTweleveHours ?
                                            _departmentChecklistsManagementService.DeriveOfflineChecklists(_checklistService, "DEPARTMENT_NAME_OFFLINE") :
                                            _departmentChecklistsManagementService.DeriveDepartmentChecklists(ChecklistRole.Associate, _checklistService, SelectedDepartment);

                        // Each collection is replaced only when the summary supplies that list; a
                        // null list leaves the previous collection in place.
                        if (ChecklistSummaryModel != null && ChecklistSummaryModel.AvailableChecklists != null)
                        {
                            this.ChecklistsHomeProperties.ActiveChecklists = new ObservableCollection<ChecklistHeaderModel>(ChecklistSummaryModel.AvailableChecklists);
                        }

                        if (ChecklistSummaryModel != null && ChecklistSummaryModel.UpcomingChecklists != null)
                        {
                            this.ChecklistsHomeProperties.UpcomingChecklists = new ObservableCollection<ChecklistHeaderModel>(ChecklistSummaryModel.UpcomingChecklists);
                        }

                        if (ChecklistSummaryModel != null && ChecklistSummaryModel.HistoryChecklist != null)
                        {
                            this.ChecklistsHomeProperties.HistoryChecklists = new ObservableCollection<ChecklistHeaderModel>(ChecklistSummaryModel.HistoryChecklist);
                        }

                        isEnabledThreadSafe = true;
                        // Re-raised here so the list bound to the current tab picks up the
                        // replaced collection.
                        RaisePropertyChanged(nameof(CurrentTabChecklists));

                    }
                });

                // Clears the activity indicator, updates the offline flag and stamps the update
                // time once the auto-submit has finished and the rebuild has been posted.
                IsActivityInProgress = false;
                SetIsEnabledUpcominTab();
                lastUpdateToChecklistData = DateTime.Now;
                RaisePropertyChanged(nameof(CurrentTabChecklists));
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so background callers and the refresh
                // command continue; the refresh's finally block still clears its busy flag.
                ex.Log(nameof(DepartmentChecklistsViewModel), nameof(PopulateChecklists), ex.StackTrace);
            }
        }

        private void SetIsEnabledUpcominTab()
        {
            // The property is set to false when the app has been offline for more than twelve
            // hours, and to true otherwise.
            if (RalmeMex.Common.AppConfig.IsAppOfflineMoreThanTweleveHours)
            {
                IsOfflineForTwelveHours = false;
            }
            else
            {
                IsOfflineForTwelveHours = true;
            }
        }

        private void OnItemTapped(ChecklistHeaderModel checklistHeaderModel)
        {
            // Taps are ignored while a pull-to-refresh is running.
            if (IsBusyPullToRefresh)
            {
                return;
            }
            IsActivityInProgress = true;
            if (checklistHeaderModel == null)
            {
                IsActivityInProgress = false;
                // A null header is logged with the department's list area name and not opened.
                _loggingService.SendEvent("checklistHeaderModel", "Department:" + SelectedDepartment.ListAreaName, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreIdentifier);
                return;
            }
            // Navigation is queued on the main thread and not awaited, so the activity flag below
            // is cleared right after queueing, before the checklist page opens.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await CheckListTappedCommandAction(checklistHeaderModel);
            });
            IsActivityInProgress = false;
        }

        private void OnAppearingCommandHandler()
        {
            // Turns the indicator on and starts a background load; PopulateChecklists turns the
            // indicator off when it finishes.
            IsActivityInProgress = true;
            isEnabledThreadSafe = false;
            OnLoadInitializations();
            // Each appearing adds these handlers with +=, so every appearing needs a matching
            // OnDisappearingCommandHandler call to remove them.
            ChecklistEvents.ChecklistsRefresh += ChecklistsRefreshed;
            ChecklistEvents.OnAssociateWorkFlowChecklistSubmitted += ChecklistsRefreshed;
            // Runs only on the first landing. LoginTappedDateTime must have a value here because
            // its Value is read; for example, a login at 10:00:00.000 and a landing at
            // 10:00:03.456 send "3.46".
            if (HomepageLandingDateTime == null)
            {
                HomepageLandingDateTime = DateTime.Now;
                string seconds = Math.Round(HomepageLandingDateTime.Value.Subtract(LoginTappedDateTime.Value).TotalSeconds, 2).ToString();
                Utility.APPDLOGSendEvent("AssociateHomeLoginSpeedInSeconds", seconds);
            }

        }
        //Disappearing
        private void OnDisappearingCommandHandler()
        {
            ChecklistEvents.ChecklistsRefresh -= ChecklistsRefreshed;
            ChecklistEvents.OnAssociateWorkFlowChecklistSubmitted -= ChecklistsRefreshed;
            isEnabledThreadSafe = false;

        }

        #endregion
        public bool IsChecklistDataInitialized { get; set; }
        /// <summary>
        /// set intial values to available controls
        /// </summary>
        public void OnLoadInitializations()
        {
            // Starts a fire-and-forget background task and returns immediately without waiting for
            // the load.
            Task.Run(async () =>
            {
                await PopulateChecklists();
            });
        }

        /// <summary>
        /// Event handler for checklist refresh and workflow submission events; it starts a
        /// fire-and-forget reload in the same way as OnLoadInitializations.
        /// </summary>
        public void ChecklistsRefreshed(object sender, EventArgs e)
        {
            Task.Run(async () =>
            {
                await PopulateChecklists();
            });
        }

        Department _selecteddepartment;

        /// <summary>
        /// The setter raises no notification for itself; it derives Title from ListAreaText and
        /// uses an empty string when the department is null.
        /// </summary>
        public Department SelectedDepartment
        {
            get => _selecteddepartment;
            set
            {
                _selecteddepartment = value;
                if (value != null)
                {
                    Title = value.ListAreaText;
                }
                else
                {
                    Title = string.Empty;
                }
            }
        }

        string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        ChecklistSummaryModel _checklistSummaryModel;

        public ChecklistSummaryModel ChecklistSummaryModel
        {
            get { return _checklistSummaryModel; }
            set
            {
                _checklistSummaryModel = value;
                RaisePropertyChanged(nameof(ChecklistSummaryModel));
            }
        }

        IChecklistsHomeProperties _checklistsHomeProperties;
        public IChecklistsHomeProperties ChecklistsHomeProperties
        {
            get { return _checklistsHomeProperties; }
            set
            {
                _checklistsHomeProperties = value;
                RaisePropertyChanged(nameof(ChecklistsHomeProperties));
            }
        }

        /// <summary>
        /// Resolves the full checklist for a tapped header and opens ChecklistPage with it. On the
        /// history tab (index 2) the checklist is marked as history. Navigation still happens when
        /// the lookup returns null, in which case the null checklist is passed as the parameter.
        /// </summary>
        private async Task CheckListTappedCommandAction(object obj)
        {
            if (ChecklistsHomeProperties != null && obj != null)
            {
                var header = obj as ChecklistHeaderModel;
                if (header != null)
                {
                    var checklist = await ChecklistsHomeProperties.GetSelectedChecklist(header);
                    if (checklist == null)
                    {
                        _loggingService.SendEvent("Checklist Is Null", "Department:" + SelectedDepartment.ListAreaName + SelectedDepartment.ListAreaName, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreIdentifier);
                    }
                    if (currentTabIndex == 2 && checklist != null)
                    {
                        checklist.IsHistoryChecklist = true;
                    }
                    NavigationParameters navParams = new NavigationParameters();
                    navParams.Add("checklistInstance", checklist);
                    // The page-init metric starts before navigation so the timing covers the page
                    // load; the tap event is sent only when a checklist was found.
                    _navigationPerformanceMetricsService.PageInitStarted("DepartmentChecklistsPage", "ChecklistPage");
                    if (checklist != null)
                    {
                        _navigationPerformanceMetricsService.SendEvent("Checklist Tapped", checklist.Name);
                    }
                    await NavigationService?.NavigateAsync("ChecklistPage", navParams);
                }
                else
                {
                    _loggingService.SendEvent("Checklist Header Is Null", "Department:" + SelectedDepartment.ListAreaTextId.ToString() + SelectedDepartment.ListAreaName, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreIdentifier);
                }
            }
            else
            {
                _loggingService.SendEvent("Checklist Home Properties Is Null", "Department:" + SelectedDepartment.ListAreaTextId.ToString() + SelectedDepartment.ListAreaName, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreIdentifier);
            }
        }

        /// <summary>
        /// Acts only when the parameter is a Department; the activity indicator goes on here,
        /// before the load that OnNavigatedTo starts.
        /// </summary>
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            if (parameters["selectedDepartment"] is Department department)
            {
                IsActivityInProgress = true;
                SelectedDepartment = department;
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Runs the appearing command so that subscriptions and the first load also happen on
            // navigation.
            OnAppearingCommand.Execute();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Detaches the captured page's named list and grid from their bindings and clears the
        /// checklist collections, so views and items stop referencing this view model.
        /// </summary>
        public override void Destroy()
        {
            if (currentPage != null)
            {
                var controlObj = currentPage as object;
                if (controlObj != null)
                {
                    if (controlObj is ContentPage)
                    {
                        // The list is looked up by name; if the page has no ListView with that
                        // name, the cast gives null and the block is skipped.
                        var childList = (controlObj as ContentPage).FindByName("departmentCheckList") as ListView;
                        if (childList != null)
                        {
                            childList.RemoveBinding(ListView.ItemsSourceProperty);
                            childList.RemoveBinding(ListView.ItemTemplateProperty);
                            childList.RemoveBinding(ListView.BindingContextProperty);
                            childList.ItemsSource = null;
                            childList.BindingContext = null;
                        }
                        var contentLayout = (controlObj as ContentPage).FindByName("contentMainGrid") as Grid;
                        if (contentLayout != null)
                        {
                            contentLayout.RemoveBinding(Grid.BindingContextProperty);
                            contentLayout.RemoveBinding(Grid.BackgroundProperty);
                            contentLayout.RemoveBinding(Grid.StyleProperty);

                            for (int i = 0; i < contentLayout.Children.Count; i++)
                            {
                                contentLayout.Children[i].BindingContext = null;
                                contentLayout.Children.Remove(contentLayout.Children[i]);
                            }
                            contentLayout.BindingContext = null;
                        }
                    }
                    (controlObj as ContentPage).RemoveBinding(ContentPage.BindingContextProperty);
                }
            }

            // Each collection is cleared before the reference is nulled, so views still bound to
            // it receive a reset and drop their items.
            if (ChecklistsHomeProperties != null && ChecklistsHomeProperties.ActiveChecklists != null)
            {
                ChecklistsHomeProperties.ActiveChecklists.Clear();
                ChecklistsHomeProperties.ActiveChecklists = null;
            }

            if (ChecklistSummaryModel != null && ChecklistSummaryModel.UpcomingChecklists != null)
            {
                ChecklistsHomeProperties.UpcomingChecklists.Clear();
                ChecklistsHomeProperties.UpcomingChecklists = null;
            }

            if (ChecklistSummaryModel != null && ChecklistSummaryModel.HistoryChecklist != null)
            {
                ChecklistSummaryModel.HistoryChecklist.Clear();
                ChecklistSummaryModel.HistoryChecklist = null;
            }
        }

        /// <summary>
        /// Nested data holder carrying one checklist identifier.
        /// </summary>
        public class EventArray
        {
            public string ChecklistID { get; set; }
        }

    }
}
