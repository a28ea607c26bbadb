using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Manager Home View Model
    /// </summary>
    public class ManagerHomeViewModel : BaseViewModel, IManagerHomeViewModel
    {
        #region Fields

        private readonly IDepartmentChecklistsManagementService _departmentChecklistsMgtSrv;
        private readonly ILoggingService LoggingService;
        private int currentTabIndex;
        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        private readonly INetworkStateManager _networkStateManager;
        private bool _isOfflineForTwelveHours;
        internal bool isDataUpdateInProgress = false;
        public bool _isBusyPullToRefresh = false;
        private IFileAccessHelper _fileAccessHelper;
        private IImageFileManager _imageFileManager;
        private IAppSettings _appSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerHomeViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">navigation service instance</param>
        /// <param name="checklistHomeProperties">The Checklist home properties.</param>
        /// <param name="loggingService">The loggingService.</param>
        ///  <param name="departmentChecklistsMgtSrv">The Department checklist management services.</param>
        ///  <param name="networkStateManager"> The network state manager</param>
        ///  <param name="navigationPerformanceMetricsService">navigation performance metrics service instance</param>
        public ManagerHomeViewModel(INavigationServiceExtension navigationService, IChecklistsHomePropertiesManager checklistHomeProperties,
            ILoggingService loggingService,
            IDepartmentChecklistsManagementService departmentChecklistsMgtSrv,
            INavigationPerformanceMetricsService navigationPerformanceMetricsService,
            INetworkStateManager networkStateManager)
        {
            var perfLoggerKey = "ManagerHomeViewModel.CTOR";
            PerfLogger.StartLog(perfLoggerKey, "Start " + perfLoggerKey);
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            LoggingService = loggingService;
            ChecklistsHomeProperties = checklistHomeProperties;
            _departmentChecklistsMgtSrv = departmentChecklistsMgtSrv;
            _networkStateManager = networkStateManager;
            ItemTappedCommand = new DelegateCommand<ChecklistHeaderModel>(obj =>
            {
                this.OnItemTapped(obj);
            });
            OnAppearingCommand = new DelegateCommand(async () => await OnAppearingCommandHandler());
            OnDisappearingCommand = new DelegateCommand(() => OnDisappearingCommandHandler());
            SetCurrentTabIndexCommand = new DelegateCommand<object>(OnSetCurrentTabIndexHandler);
            // This check runs after the commands are created, so a null navigation service still
            // fails construction.
            NavigationService = navigationService ?? throw new ArgumentException(nameof(navigationService));
            ShowBackView = false;
            PerfLogger.EndLog(perfLoggerKey, "End " + perfLoggerKey);
        }

        /// <summary>
        /// Gets Checklists Title.
        /// </summary>
        public string ChecklistsTitle => AppConfig.Translate.GetValue("MANAGERHOME_ACCORDIAN_TITLE_MANAGERCHECKLIST");

        /// <summary>
        /// is busy flag for refreshing the list
        /// </summary>
        public bool IsBusyPullToRefresh
        {
            get => _isBusyPullToRefresh;
            set
            {
                SetProperty(ref _isBusyPullToRefresh, value);
                // Dependent properties are raised every time the setter runs, even when the value
                // does not change, so tab enabling and the offline state follow the refresh state.
                RaisePropertyChanged(nameof(IsBusyPullToRefreshTabsActive));
                RaisePropertyChanged(nameof(IsOfflineForTwelveHours));
            }
        }

        /// <summary>
        /// tabs active is active if none of the tabs in checklist home page are refreshing
        /// </summary>
        public bool IsBusyPullToRefreshTabsActive => !IsBusyPullToRefresh;

        /// <summary>
        /// Gets the current header.
        /// </summary>
        /// <value>
        /// The current header.
        /// </value>
        public string CurrentHeader
        {
            get
            {
                if (CurrentTabIndex == 0)
                    return ChecklistsHomeProperties.ActiveHeader;
                else if (CurrentTabIndex == 1)
                    return ChecklistsHomeProperties.UpcomingHeader;
                else
                    return ChecklistsHomeProperties.HistoryHeader;
            }
        }

        /// <summary>
        /// [For Project ONE] Gets the active checklists count.
        /// </summary>
        /// <value>
        /// The active checklists count.
        /// </value>
        public int ActiveChecklistsCount => ChecklistsHomeProperties.ActiveChecklists?.Count ?? 0;

        /// <summary>
        /// [For Project ONE] Gets the checklists title with count.
        /// </summary>
        /// <value>
        /// The checklists title with count.
        /// </value>
        public string ChecklistsTitleWithCount
            => string.Format(string.Format("{0} ({1})", ChecklistsTitle, 0).Replace("(0)", "({0})"), ActiveChecklistsCount);

        /// <summary>
        /// Gets the current status header.
        /// </summary>
        /// <value>
        /// The current status header.
        /// </value>
        public string CurrentStatusHeader
        {
            get
            {
                if (CurrentTabIndex == 0)
                    return ChecklistsHomeProperties.ActiveStatusHeader;
                else if (CurrentTabIndex == 1)
                    return ChecklistsHomeProperties.UpcomingStatusHeader;
                else
                    return ChecklistsHomeProperties.HistoryStatusHeader;
            }
        }

        /// <summary>
        /// Gets or sets the index of the current tab.
        /// </summary>
        /// <value>
        /// The index of the current tab.
        /// </value>
        public int CurrentTabIndex
        {
            get { return currentTabIndex; }
            set
            {
                if (currentTabIndex != value)
                {
                    currentTabIndex = value;
                    // Changing tabs raises every property that depends on the index so headers and
                    // lists switch together.
                    RaisePropertyChanged(nameof(CurrentTabIndex));
                    RaisePropertyChanged(nameof(CurrentHeader));
                    RaisePropertyChanged(nameof(CurrentStatusHeader));
                    RaisePropertyChanged(nameof(CurrentTabChecklists));
                    RaisePropertyChanged(nameof(ChecklistsTitleWithCount));
                }
            }
        }

        /// <summary>
        /// Gets the current tab checklists.
        /// </summary>
        /// <value>
        /// The current tab checklists.
        /// </value>
        public ObservableCollection<ChecklistHeaderModel> CurrentTabChecklists
        {
            get
            {
                if (ChecklistsHomeProperties == null)
                {
                    return new ObservableCollection<ChecklistHeaderModel>();
                }
                if (CurrentTabIndex == 0)
                {
                    // Reading this property logs a navigation event every time, and each change
                    // notification for it triggers a read, so the events fire on repopulate as
                    // well as on tab taps.
                    Utility.APPDLOGSendEvent("Navigated To -",
                    "Manager Home Screen - Active Tab", ChecklistsHomeProperties.ActiveHeader);
                    _navigationPerformanceMetricsService.SendEvent("Active Tapped", ChecklistsHomeProperties.ActiveHeader);
                    return ChecklistsHomeProperties.ActiveChecklists;
                }
                else if (CurrentTabIndex == 1)
                {
                    Utility.APPDLOGSendEvent("Navigated To -",
                   "Manager Home Screen - Upcoming Tab", ChecklistsHomeProperties.UpcomingHeader);

                    _navigationPerformanceMetricsService.SendEvent("Upcoming Tapped", ChecklistsHomeProperties.UpcomingHeader);
                    return ChecklistsHomeProperties.UpcomingChecklists;
                }
                else
                {
                    Utility.APPDLOGSendEvent("Navigated To -",
                    "Manager Home Screen - History Tab", ChecklistsHomeProperties.HistoryHeader);

                    _navigationPerformanceMetricsService.SendEvent("History Tapped", ChecklistsHomeProperties.HistoryHeader);
                    return ChecklistsHomeProperties.HistoryChecklists;
                }
            }
        }

        /// <summary>
        /// Property contains delegate function for refreshing screen
        /// </summary>
        private Action _refresh;

        /// <summary>
        /// Gets or sets the refresh action.
        /// </summary>
        public Action Refresh
        {
            get { return _refresh; }
            set { _refresh = value; }
        }

        /// <summary>
        /// Gets or sets whether the app is online enough for the upcoming tab; false while refreshing.
        /// </summary>
        public bool IsOfflineForTwelveHours
        {
            // Despite the name, a true value enables the upcoming tab. It is forced to false while
            // a pull-to-refresh runs, so the IsBusyPullToRefresh setter raises this property too.
            get { return _isOfflineForTwelveHours && !_isBusyPullToRefresh; }
            set
            {
                _isOfflineForTwelveHours = value;
                RaisePropertyChanged(nameof(IsOfflineForTwelveHours));
            }
        }

        /// <summary>
        /// Store refresh command
        /// </summary>
        private ICommand refreshCommand;

        #endregion Fields

        /// <summary>
        /// Gets/sets Refresh Command
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return refreshCommand ?? (refreshCommand = new Command(async () => await RefreshCommandHandler())); }
        }

        /// <summary>
        /// async task for refresh command handler
        /// </summary>
        /// <returns></returns>
        private async Task RefreshCommandHandler()
        {
            IsBusyPullToRefresh = true;

            // The cached connectivity state is checked first, so the network probe only runs when
            // the app already believes it is online.
            bool isNetworkReachable = (AppConfig.AppConnectivityState == NetworkStates.Online);
            if (isNetworkReachable)
            {
                isNetworkReachable = await _networkStateManager.IsNetworkReachable(true);
            }
            if (isNetworkReachable)
            {
                var sessionMgrService = Settings.Container.Resolve<ISessionManager>();
                // When deep-linking with an expired bearer token, the timeout page opens instead
                // of a refresh. That branch never clears IsBusyPullToRefresh, so the spinner stays
                // until another populate runs.
                if (sessionMgrService.BearerTokenExpiration != default && DateTime.Now >= sessionMgrService.BearerTokenExpiration && Settings.IsDeeplinking)
                {
                    Settings.Container.Resolve<IViewModelBase>().LaunchBeareTokenTimeoutPage();
                }
                else
                {
                    // After more than twelve hours since the last checklist update, the two
                    // timestamps are cleared so the next download does not skip its metadata and
                    // bluetooth checks.
                    if ((DateTime.Now - Settings.ChecklistUpdateTime).TotalHours > 12)
                    {
                        Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                        Settings.LastFetchBluetoothCheck = null;
                    }
                    // The null-conditional with Task.CompletedTask lets the refresh go on without
                    // downloads when no checklist data service is set. Templates download before
                    // submitted checklists, and both finish before the lists are rebuilt.
                    await (this._checklistDataService?.DownloadChecklistTemplates() ?? Task.CompletedTask);
                    await (this._checklistDataService?.DownloadSubmittedChecklists() ?? Task.CompletedTask);
                    await this.PopulateChecklists();
                    this._checklistDataService?.PerformChecklistAlertSave();
                    IsBusyPullToRefresh = false;
                }
            }
            else
            {
                IsBusyPullToRefresh = false;
            }
        }

        /// <summary>
        /// isSelected Mobile DB.
        /// </summary>
        public bool isSelected { get; set; }

        /// <summary>
        /// Gets or sets whether the page has been initialized.
        /// </summary>
        public bool IsInitialized { get; set; }

        /// <summary>
        /// Create Mobile DB Backup.
        /// </summary>
        public async Task<bool> Createbackup()
        {
            var result = false;
            try
            {
                _fileAccessHelper = Settings.Container.Resolve<IFileAccessHelper>();
                _imageFileManager = Settings.Container.Resolve<IImageFileManager>();
                _appSettings = Settings.Container.Resolve<IAppSettings>();

                var sqlitefileName = "MGM_SQLite.db3";
                var dateformat = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");

                // The backup name is DeviceId_StoreId_timestamp.db, with second precision, and
                // overwriting is allowed. Two backups in the same second reuse the same name.
                var sqlitefileWithLocationName = _appSettings.DeviceId + "_" + Settings.AssignedStoreIdentifier + "_" + dateformat + ".db";
                _fileAccessHelper.CopyFile(sqlitefileName, sqlitefileWithLocationName, true);

                // Uploads only if the copy was actually written. Any failure is logged and
                // reported as false.
                if (_fileAccessHelper.DoesFileExist(sqlitefileWithLocationName))
                {
                    var path = _fileAccessHelper.GetLocalFilePath(sqlitefileWithLocationName);
                    var uri = new Uri(AppConfig.ServiceConfig.UploadMobileSqlLiteDbBlobUrl);
                    // The upload runs on a worker thread, and result is read only after it has
                    // been awaited.
                    await Task.Run(async () =>
                        {
                            result = await _imageFileManager.UploadMobileSqlDB(uri, path);
                        });
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
            return result;
        }

        /// <summary>
        /// Gets/Sets Work Item List
        /// </summary>
        public List<ManagerWorkItem> WorkItemList { get; set; }

        /// <summary>
        /// ChecklistSummaryModel Variable Declaration
        /// </summary>
        private ChecklistSummaryModel _checklistSummaryModel;

        /// <summary>
        /// Gets the Checklist summary instance which contain the available and History checklists
        /// </summary>
        public ChecklistSummaryModel ChecklistSummaryModel
        {
            get
            {
                return _checklistSummaryModel;
            }
            set
            {
                _checklistSummaryModel = value;
                RaisePropertyChanged(nameof(ChecklistSummaryModel));
            }
        }

        /// <summary>
        /// Gets the checklists home properties.
        /// </summary>
        public IChecklistsHomeProperties ChecklistsHomeProperties { get; }

        /// <summary>
        /// Checks whether the application is Spark
        /// </summary>
        public bool IsSpark
        {
            get
            {
                return _platformSettings.MobileApplication == MobileApplicationEnum.Spark;
            }
        }

        #region Commands

        /// <summary>
        /// Gets or sets the item tapped command.
        /// </summary>
        /// <value>
        /// The item tapped command.
        /// </value>
        public DelegateCommand<ChecklistHeaderModel> ItemTappedCommand { get; set; }

        #endregion Commands

        #region Appearing

        /// <summary>
        /// Gets or sets the on appearing command.
        /// </summary>
        /// <value>
        /// The on appearing command.
        /// </value>
        public DelegateCommand OnAppearingCommand { get; set; }

        #endregion Appearing

        #region Disappearing

        /// <summary>
        /// Gets or sets the on disappearing command.
        /// </summary>
        /// <value>
        /// The on disappearing command.
        /// </value>
        public DelegateCommand OnDisappearingCommand { get; set; }

        #endregion Disappearing

        /// <summary>
        /// Set current tab to command.
        /// </summary>
        public DelegateCommand<object> SetCurrentTabIndexCommand { get; set; }

        #region Event Handlers

        /// <summary>
        /// Callback handler from checklist data service to update the checklist and UI on refresh completed.
        /// </summary>
        /// <param name="sender">Who sent the event</param>
        /// <param name="e">The event args</param>
        public async Task OnChecklistDataRefreshCompleted(object sender, EventArgs e)
        {
            await PopulateChecklists();
        }

        #endregion Event Handlers

        /// <summary>
        /// Populates the checklists.
        /// </summary>
        private async Task PopulateChecklists()
        {
            // Re-entrancy guard: a refresh event, appearing and pull-to-refresh can all call this
            // method. A second caller returns at once and only clears the busy flag, so the
            // spinner stops while the first run is still populating the lists.
            if (isDataUpdateInProgress)
            {
                IsBusyPullToRefresh = false;
                return;
            }
            // The flag is a plain bool, checked and set without a lock, so it only guards callers
            // that reach it one after another. If anything below throws, it is never reset and
            // every later call returns early.
            isDataUpdateInProgress = true;

            await Task.Run(() =>
            {
                // While offline more than twelve hours the summary is derived from offline data
                // under the offline department key; otherwise it is derived for the Auditor role.
                // The derivation runs on a worker thread, so ChecklistSummaryModel raises its
                // change notification from that thread.
                ChecklistSummaryModel = AppConfig.IsAppOfflineMoreThanTweleveHours ? _departmentChecklistsMgtSrv.DeriveOfflineChecklists(_checklistService, "DEPARTMENT_NAME_OFFLINE") :
                _departmentChecklistsMgtSrv.DeriveDepartmentChecklists(ChecklistRole.Auditor, _checklistService);
            });

            if (ChecklistSummaryModel != null)
            {
                // Ad hoc checklists are dropped from all three tabs. Each tab gets a new
                // collection rather than changes to the old one, so bindings only see it after
                // CurrentTabChecklists is raised below.
                ChecklistsHomeProperties.ActiveChecklists = new ObservableCollection<ChecklistHeaderModel>(ChecklistSummaryModel.AvailableChecklists.Where(x => x.ListTypeCodeValueId != (int)ListTypeCategory.AdHoc));
                ChecklistsHomeProperties.UpcomingChecklists = new System.Collections.ObjectModel.ObservableCollection<ChecklistHeaderModel>(
                    ChecklistSummaryModel.UpcomingChecklists.Where(x => x.ListTypeCodeValueId != (int)ListTypeCategory.AdHoc));
                ChecklistsHomeProperties.HistoryChecklists = new System.Collections.ObjectModel.ObservableCollection<ChecklistHeaderModel>(
                    ChecklistSummaryModel.HistoryChecklist.Where(x => x.ListTypeCodeValueId != (int)ListTypeCategory.AdHoc));
            }
            // Raised even when the summary is null, so the view re-reads whatever lists it already
            // had.
            RaisePropertyChanged(nameof(CurrentTabChecklists));
            RaisePropertyChanged(nameof(ChecklistsTitleWithCount));
            // Runs after the lists are replaced so the upcoming tab's enabled state matches the
            // data just derived.
            SetIsEnabledUpcominTab();
            isDataUpdateInProgress = false;
            // Clearing the busy flag here also stops a pull-to-refresh spinner, because
            // RefreshCommandHandler awaits this method.
            IsBusyPullToRefresh = false;
        }

        /// <summary>
        /// Set Enable or Disable Upcoming Checklist
        /// </summary>
        private void SetIsEnabledUpcominTab()
        {
            // Inverted on purpose: being offline more than twelve hours disables the upcoming tab,
            // and being recently online enables it.
            if (AppConfig.IsAppOfflineMoreThanTweleveHours)
            {
                IsOfflineForTwelveHours = false;
            }
            else
            {
                IsOfflineForTwelveHours = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [project one tile visibility].
        /// </summary>
        /// <value>
        /// <c>true</c> if [project one tile visibility]; otherwise, <c>false</c>.
        /// </value>
        private bool _projectOneTileVisibility = false;

        /// <summary>
        /// Gets or sets a value indicating whether [project one tile visibility].
        /// </summary>
        /// <value>
        /// <c>true</c> if [project one tile visibility]; otherwise, <c>false</c>.
        /// </value>
        public bool ProjectOneTileVisibility
        {
            get
            {
                return _projectOneTileVisibility;
            }
            set
            {
                _projectOneTileVisibility = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Call OnLoadInitialization methods on page load
        /// </summary>
        /// <param name="isLoadReq"></param>
        /// <returns></returns>
        public async Task OnLoadInitialization(bool isLoadReq)
        {
            var perfLoggerKey = "ManagerHomeViewModel.OnLoadInitialization";
            PerfLogger.StartLog(perfLoggerKey, "Start " + perfLoggerKey);

            // IsActivityInProgress stays true from the first load until OnAppearingCommandHandler
            // finishes. Arriving here again in that window, for example after rotation, only
            // reloads the lists and skips the initial load steps.
            if (IsActivityInProgress)// after rotation need to reload the checklist
            {
                await OnChecklistDataRefreshCompleted(this, EventArgs.Empty);
                return;
            }

            // The caller decides whether this load counts as in progress.
            // OnAppearingCommandHandler passes true and clears it after the page finishes
            // initializing.
            IsActivityInProgress = isLoadReq;

            await PopulateChecklists();
            IsInitialized = true;

            PerfLogger.EndLog(perfLoggerKey, "End " + perfLoggerKey);
        }

        /// <summary>
        /// Method called when checklist and checklist history has have been refreshed.
        /// </summary>
        /// <param name="sender">object where the event is initiated from</param>
        /// <param name="e">event argumnets</param>
        private void ChecklistsRefreshedHandler(object sender, EventArgs e)
        {
            // This is fire-and-forget: the populate runs on the UI thread and any exception
            // it throws is not observed here.
            Device.BeginInvokeOnMainThread(async () => await OnChecklistDataRefreshCompleted(this, EventArgs.Empty));
        }

        private async Task OnAppearingCommandHandler()
        {
            // Subscribed on appearing and removed on disappearing, so refresh events only
            // repopulate while the page is shown. Appearing twice without disappearing subscribes
            // the handler twice.
            ChecklistEvents.ChecklistsRefresh += ChecklistsRefreshedHandler;

            if (!IsInitialized)
                await OnLoadInitialization(true);
            else
                await PopulateChecklists();

            _navigationPerformanceMetricsService.PageInitFinished("ManagerHomePage");
            IsActivityInProgress = false;
            // The Spark language-change alert shows once. The flag is cleared only after the user
            // dismisses it.
            if (AppConfig.IsSparkFirstRun && IsSpark)
            {
                await Application.Current.MainPage.DisplayAlert(string.Empty, AppConfig.Translate.GetValue("SPARKS_LANGUAGE_CHANGED_MESSAGE"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                AppConfig.IsSparkFirstRun = false;
            }
        }

        private void OnDisappearingCommandHandler()
        {
            ChecklistEvents.ChecklistsRefresh -= ChecklistsRefreshedHandler;
        }

        private void OnItemTapped(ChecklistHeaderModel checklistHeaderModel)
        {
            // Taps are ignored while refreshing, so a checklist cannot be opened from a list that
            // is about to be replaced.
            if (checklistHeaderModel == null || IsBusyPullToRefresh)
                return;

            Utility.APPDLOGSendEvent("Item Selected -",
                      "Manager Checklist Item - " + checklistHeaderModel.DisplayName + " - " + checklistHeaderModel.ListKey);
            // Navigation is marshalled to the UI thread because it touches pages.
            Device.BeginInvokeOnMainThread(async () =>
            {
                _navigationPerformanceMetricsService.SendEvent("Manager Checklist Itemtapped", checklistHeaderModel.DisplayName);
                await ChecklistsHomeProperties.DetermineNavigationForChecklist(checklistHeaderModel);
            });
        }

        Page currentpage;

        /// <summary>
        /// Stores the page that was launched.
        /// </summary>
        /// <param name="aPage">Param of page</param>
        public void GetCurrentPageLaunched(Page aPage)
        {
            // Only the first page is kept, and later calls are ignored. Destroy uses this page to
            // unhook its bindings.
            if (currentpage != null)
                return;

            currentpage = aPage;
        }

        /// <summary>
        /// Method for Destroy
        /// </summary>
        public override void Destroy()
        {
            if (currentpage != null)
            {
                switch (currentpage)
                {
                    case ContentPage page:
                        {
                            if (page.FindByName("managerCheckList") is ListView ManagerlistView)
                            {
                                ///To Remove Navigation Binding
                                ManagerlistView.RemoveBinding(ItemsView<Cell>.ItemsSourceProperty);
                                ManagerlistView.RemoveBinding(ItemsView<Cell>.ItemTemplateProperty);
                                ManagerlistView.RemoveBinding(BindableObject.BindingContextProperty);
                                ManagerlistView.ItemsSource = null;
                                ManagerlistView.BindingContext = null;
                            }

                            if (page.FindByName("ManagerChecklistGrid") is Grid ManagerlistGrid)
                            {
                                ///To Remove Navigation Binding
                                ManagerlistGrid.RemoveBinding(Grid.BindingContextProperty);
                                ManagerlistGrid.RemoveBinding(Grid.BackgroundProperty);
                                ManagerlistGrid.RemoveBinding(Grid.StyleProperty);

                                // Iterates backwards because children are removed inside the loop.
                                // Going forwards would skip elements as the indices shift.
                                for (int i = ManagerlistGrid.Children.Count - 1; i >= 0; i--)
                                {
                                    ManagerlistGrid.Children[i].BindingContext = null;
                                    ManagerlistGrid.Children.Remove(ManagerlistGrid.Children[i]);
                                }
                                ManagerlistGrid.BindingContext = null;
                            }
                        }
                        // The tab collections are cleared in place, so anything still holding them
                        // also sees them empty.
                        if (ChecklistsHomeProperties != null)
                        {
                            if(ChecklistsHomeProperties.ActiveChecklists != null)
                            {
                                ChecklistsHomeProperties.ActiveChecklists.Clear();
                            }
                            if (ChecklistsHomeProperties.UpcomingChecklists != null)
                            {
                                ChecklistsHomeProperties.UpcomingChecklists.Clear();
                            }
                            if(ChecklistsHomeProperties.HistoryChecklists != null)
                            {
                                ChecklistsHomeProperties.HistoryChecklists.Clear();
                            }
                        }
                        //To Remove Page Binding
                        page.RemoveBinding(ContentPage.BindingContextProperty);
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Handler for setting current tab index to this
        /// </summary>
        /// <param name="index"></param>
        private void OnSetCurrentTabIndexHandler(object index)
        {
            // A value that cannot be converted becomes -1. Any index other than 0 or 1 selects the
            // history tab in CurrentHeader and CurrentTabChecklists.
            CurrentTabIndex = index.ToInt(-1);
        }

        /// <summary> 
        /// Called when navigated to
        /// </summary> 
        /// <param name="parameters">Navigation query parameters</param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            OnAppearingCommand.Execute();
        }

        /// <summary>
        /// Called when navigated from
        /// </summary>
        /// <param name="parameters">Navigation query parameters</param>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Navigating away with no parameters resets the page to the active tab; otherwise the
            // selected tab is kept.
            CurrentTabIndex = parameters.Count == 0 ? 0 : CurrentTabIndex;
        }
        public class EventArray
        {
            public string ChecklistID { get; set; }
            public int ListKey { get; set; }

        }
    }
}
