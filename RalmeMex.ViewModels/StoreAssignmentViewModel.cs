/*
 * Drives the store selection screen that a signed-in user passes through before the login
 * finishes. On navigation it either builds the store list from JSON handed in by the previous page
 * or asks the store selection service for the nearest stores, first reading the device position
 * when no coordinates are stored and location permission is not denied. The full list is kept
 * aside while the screen shows it in pages of 20 that grow as the last row appears, and typing a
 * search text filters it by location number. Picking a store, or tapping continue, resolves and
 * checks the store, registers notification tags, compares the store's time zone with the device's,
 * and then finishes the login, opens a time zone page or logs the user out. The _IsContinueTapped
 * and _IsLogoutTapped flags keep the continue and logout flows from running twice or at the same
 * time.
 */
namespace RalmeMex.ViewModels
{
    #region "Library Imports"

    using Bratero.CustomerAuditApplication;
    using RalmeMex.Common;
    using RalmeMex.Common.Core;
    using RalmeMex.Common.Helpers;
    using RalmeMex.DataServices.Helpers;
    using RalmeMex.Entities;
    using RalmeMex.Interfaces;
    using RalmeMex.Interfaces.DataLayer;
    using RalmeMex.Interfaces.Services;
    using RalmeMex.Interfaces.ViewModels;
    using RalmeMex.Models;
    using Microsoft.AppCenter.Analytics;
    using Newtonsoft.Json;
    using Prism.Commands;
    using Prism.Ioc;
    using Prism.Navigation;
    using Prism.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Settings = RalmeMex.Common.Core.Settings;

    #endregion

    public class StoreAssignmentViewModel : LocationBaseViewModel, IStoreAssignmentViewModel
    {
        private string _locationNumber;

        public int StoreLoadIndex
        {
            get; set;
        }
        #region "Constructor"

        private string _logoutImage = "Logout.png";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="notificationService"></param>
        /// <param name="storeSelectionService"></param>
        /// <param name="deviceConfigurationService"></param>
        /// <param name="ebxDataService"></param>
        /// <param name="loginService"></param>
        /// <param name="loginSupportService"></param>
        public StoreAssignmentViewModel(
            INavigationServiceExtension navigationService,
            INotificationService notificationService,
            IStoreSelectionService storeSelectionService,
            IDeviceConfigurationsService deviceConfigurationService,
            IEBXDataService ebxDataService,
            ILoginService loginService,
            IAppSupportService loginSupportService,
            IPageDialogService dialogService,
            Bratero.CustomerAuditApplication.CommonServices.Interfaces.INavigationPerformanceMetricsService navigationPerformanceMetricsService,
            Bratero.CustomerAuditApplication.Interfaces.INetworkStateManager networkStateManager, IGeoLocationService geoLocationService, Bratero.CustomerAuditApplication.Interfaces.ILoggingService loggingService) :
            base(deviceConfigurationService, loginSupportService, navigationService, notificationService, loginService)
        {

            // The constructor stores its services for later use by the command handlers and the
            // loading methods.
            this._storeSelectionService = storeSelectionService;
            this._ebxDataService = ebxDataService;
            this._networkStateManager = networkStateManager;
            this._navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            this._loggingService = loggingService;
            this._geoLocationService = geoLocationService;

            // Both commands wrap async handlers, so Execute returns before the handler finishes,
            // and overlapping taps are blocked only by the tapped flags.
            this.LogoutCommand = new DelegateCommand(async () =>
            {
                await this.LogoutCommandHandler();
            });

            this.ContinueLoginCommand = new DelegateCommand(async () =>
            {
                await this.ContinueLoginCommandHandler();
            });

            // The container is used later to resolve services on demand: timezone, notification
            // and settings services.
            this._container = Settings.Container;
            this._paigDialog = dialogService;

            // Navigation timing is paused while the user picks a store.
            // ContinueLoginCommandHandler resumes it with ContinueNavigationTime.
            this._navigationPerformanceMetricsService.PauseNavigationTime("StoreAssignmentPage");
        }

        #endregion

        #region "Events"
        public event EventHandler ConnectivityError;
        public event EventHandler StoreAssignmentError;
        public event EventHandler ForceUpgrade;
        #endregion

        public string LocationNumber
        {
            get => _locationNumber;
            set
            {
                SetProperty(ref _locationNumber, value);
            }
        }

        private string _searchedLocationNumber;

        /// <summary>
        /// Each change of the search text copies it into LocationNumber, reapplies the filter and
        /// updates whether continue is enabled, so the text also serves as the store number sent on
        /// continue.
        /// </summary>
        public string SearchedLocationNumber
        {
            get => this._searchedLocationNumber; set
            {
                this.SetProperty(ref this._searchedLocationNumber, value);
                this.LocationNumber = this.SearchedLocationNumber;
                this.SearchedTextAction();
            }
        }

        private bool _isContinueEnabled;

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsContinueEnabled
        {
            get => this._isContinueEnabled; set
            {
                this._isContinueEnabled = value;
                this.RaisePropertyChanged(nameof(IsContinueEnabled));
            }
        }

        public string LogoutImage
        {
            get => _logoutImage; set
            {
                this.SetProperty(ref this._logoutImage, value);
            }
        }

        private readonly Bratero.CustomerAuditApplication.Interfaces.ILoggingService _loggingService;
        private readonly IStoreSelectionService _storeSelectionService;
        private readonly Bratero.CustomerAuditApplication.CommonServices.Interfaces.INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        private ServiceLocation _SelectedstoreLocationItem;
        private readonly IEBXDataService _ebxDataService;
        private readonly Prism.Ioc.IContainerProvider _container;
        private readonly IPageDialogService _paigDialog;
        private readonly Bratero.CustomerAuditApplication.Interfaces.INetworkStateManager _networkStateManager;
        private IGeoLocationService _geoLocationService;
        private Page currentpage;

        /// <summary>
        /// _storeLocationDetails is the list being paged right now: the full list, or the filtered
        /// result after a search.
        /// </summary>
        private List<ServiceLocation> _storeLocationDetails;
        /// <summary>
        /// Selecting a row acts as an immediate continue. The store's number becomes LocationNumber
        /// and ContinueLoginCommand runs with no separate tap. Setting the value to null only
        /// raises the change and does nothing else.
        /// </summary>
        public ServiceLocation SelectedstoreLocationItem
        {
            get => _SelectedstoreLocationItem;
            set
            {
                SetProperty(ref _SelectedstoreLocationItem, value);

                if (SelectedstoreLocationItem != null)
                {
                    Utility.APPDLOGSendEvent("Item Selected -", "Store Selection Screen, Store - " + SelectedstoreLocationItem.Name);
                    this.LocationNumber = SelectedstoreLocationItem.LocationNumber;

                    this._navigationPerformanceMetricsService.SendEvent("Selected Store", SelectedstoreLocationItem.Name);

                    this.ContinueLoginCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// This is the collection shown on screen. It holds only the rows loaded so far from
        /// StoreLocationDetails, and it grows through LoadMoreStores.
        /// </summary>
        private ObservableCollectionExtn<ServiceLocation> _storeLocationDetailCollection = new ObservableCollectionExtn<ServiceLocation>();
        public ObservableCollectionExtn<ServiceLocation> StoreLocationDetailCollection
        {
            get
            {
                return _storeLocationDetailCollection;
            }
            set
            {
                _storeLocationDetailCollection = value;
                this.RaisePropertyChanged("StoreLocationDetailCollection");
            }
        }

        /// <summary>
        /// _tempoLocationDetails keeps the unfiltered store list, so AddFilter can restore it or
        /// filter it again from the start on each keystroke.
        /// </summary>
        private List<ServiceLocation> _tempoLocationDetails = new List<ServiceLocation>();

        /// <summary>
        /// The getter builds a new command on every read, and each one forwards the appearing item
        /// to ListItemAppearEvent.
        /// </summary>
        public DelegateCommand<object> ItemAppearingCommand
        {
            get
            {
                return new DelegateCommand<object>(e =>
                {
                    ListItemAppearEvent(e);
                });
            }
        }

        public List<ServiceLocation> StoreLocationDetails
        {
            get => _storeLocationDetails; set
            {
                _storeLocationDetails = value;
                RaisePropertyChanged(nameof(this.StoreLocationDetails));
            }
        }

        /// <summary>
        /// Continue is enabled only while LocationNumber is non-empty. Filtering runs first, so the
        /// list reflects the text before the button state changes.
        /// </summary>
        private void SearchedTextAction()
        {
            this.AddFilter(this.LocationNumber);
            this._navigationPerformanceMetricsService.SendEvent("Store Search", this.LocationNumber);
            if (!string.IsNullOrEmpty(this.LocationNumber))
            {
                this.IsContinueEnabled = true;
            }
            else
            {
                this.IsContinueEnabled = false;
            }
        }

        /// <summary>
        /// Getting current location detais with nearest location
        /// </summary>
        /// <returns></returns>
        public async Task getStoreLocations()
        {
            // The device position is fetched only when both stored coordinates equal zero, which
            // is when CompareTo returns 0 for each, and location permission has not been denied.
            // Any other permission status, including not yet asked, still tries the lookup.
            AlviRel.Agent.Instrumentation.StartTimerWithName("StoreAssignmentViewModel.GetStoreLocations");
            this.IsActivityInProgress = true;
            int lat = Settings.DeviceLatitude.CompareTo(0);
            int lon = Settings.DeviceLongitude.CompareTo(0);
            PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            if (lat == 0 && lon == 0 && status != PermissionStatus.Denied)
            {
                await this.GetDeviceLocation();
            }
            // The nearest-store request always runs. When no fresh position was obtained, it runs
            // with whatever coordinates Settings already holds.
            List<ServiceLocation> storelocationDetails = await this._storeSelectionService.GetNearestStores(Settings.AssignedCorporateIdentifier, Settings.UserName);
            this.IsActivityInProgress = false;

            // When the service returns null, the list stays unchanged.
            if (storelocationDetails != null)
            {
                // A new list resets the continue guard, so a store from the fresh list can be
                // chosen even if an earlier attempt left the flag set.
                this._IsContinueTapped = false;
                StoreLocationDetails = storelocationDetails;
                // Both references point to the same list instance, so the full list and the
                // current list start out identical.
                _tempoLocationDetails = storelocationDetails;

                // Only the first page goes onto the screen. For example, 35 stores load items 0 to
                // 19, and 12 stores load all 12.
                if (StoreLocationDetails.Count >= 20)
                {
                    this.LoadMoreStores(0, 20);
                }
                else
                {
                    this.LoadMoreStores(0, StoreLocationDetails.Count);
                }
            }
            AlviRel.Agent.Instrumentation.StopTimerWithName("StoreAssignmentViewModel.GetStoreLocations");
        }

        private async Task GetDeviceLocation()
        {
            // The position is read on BYOD devices and on devices that are neither BYOD nor
            // store-based. Store-based devices skip the lookup entirely.
            if (Settings.BYODDevice || (!Settings.BYODDevice && !Settings.StoreBasedDevice))
            {
                try
                {
                    Location location = await this._geoLocationService.GetLocationAsync(GeolocationAccuracy.Medium);
                    // A null location leaves the stored coordinates untouched. A failure is logged
                    // and swallowed, so the store request still goes ahead.
                    if (location != null)
                    {
                        Settings.DeviceLatitude = location.Latitude;
                        Settings.DeviceLongitude = location.Longitude;
                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, nameof(GetDeviceLocation));
                }
            }
        }

        /// <summary>
        /// An empty input restores the full list and shows its first 20 rows, so paging resumes.
        /// Any other input keeps the stores whose LocationNumber contains the input, ignoring case,
        /// and shows every match at once. For example, "12" keeps "1203" and "412". Because the
        /// shown count then equals the filtered count, no further pages load.
        /// </summary>
        public void AddFilter(string aInput)
        {
            if (string.IsNullOrEmpty(aInput))
            {
                this.StoreLocationDetails = this._tempoLocationDetails;
                this.StoreLocationDetailCollection = new ObservableCollectionExtn<ServiceLocation>(this.StoreLocationDetails.Take(20));
            }
            else
            {
                this.StoreLocationDetails = this._tempoLocationDetails.Where(X => X.LocationNumber.ToLower().Contains(aInput.ToLower())).ToList();
                this.StoreLocationDetailCollection = new ObservableCollectionExtn<ServiceLocation>(this.StoreLocationDetails);
            }
        }

        #region Commands

        public DelegateCommand LogoutCommand { get; private set; }

        public ICommand ContinueLoginCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The range is appended to the collection already on screen and does not replace it.
        /// GetRange throws when startindex plus count runs past StoreLocationDetails, and the catch
        /// only logs, so the collection is left as it was. Negative arguments are ignored quietly.
        /// </summary>
        public void LoadMoreStores(int startindex, int count)
        {
            try
            {
                if (count >= 0 && startindex >= 0)
                {
                    StoreLocationDetailCollection.AddRange(StoreLocationDetails.GetRange(startindex, count));
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(LoadMoreStores));
            }
        }

        private bool _IsLogoutTapped { get; set; }

        /// <summary>
        /// More rows load only when the row that appears is the last one shown and rows remain, at
        /// most 20 per step. For example, with 35 stores and 20 shown, the 20th row appearing loads
        /// 15 more from index 20.
        /// </summary>
        private void ListItemAppearEvent(object e)
        {
            int remainingitems = this.StoreLocationDetails.Count - this.StoreLocationDetailCollection.Count;
            int numberofitems = remainingitems >= 20 ? 20 : remainingitems;
            if (e == (object)this.StoreLocationDetailCollection[this.StoreLocationDetailCollection.Count - 1] && this.StoreLocationDetailCollection.Count != this.StoreLocationDetails.Count)
            {
                this.LoadMoreStores(this.StoreLocationDetailCollection.Count, numberofitems);
            }
        }

        /// <summary>
        /// Setting current latest content page
        /// </summary>
        /// <param name="aPage"></param>
        public void GetCurrentPageLaunched(Page aPage)
        {
            // Only the first page passed in is kept, and Destroy later uses it to detach bindings.
            if (currentpage == null)
            {
                currentpage = aPage;
            }
        }
        /// <summary>
        /// Looks up the named image, list and grid on the stored page and strips their bindings,
        /// sources and binding contexts, so the page's controls stop pointing at this view model.
        /// Elements not found by name are skipped.
        /// </summary>
        public override void Destroy()
        {
            if (currentpage != null)
            {
                Page currentPage = currentpage as Page;
                if (currentPage != null)
                {
                    var image = (currentpage as ContentPage).FindByName("lbuton") as Image;
                    if (image != null)
                    {
                        image.RemoveBinding(BindableObject.BindingContextProperty);
                        image.RemoveBinding(Image.SourceProperty);
                        image.Source = null;
                    }

                    var listSol = (currentpage as ContentPage).FindByName("listView") as ListView;
                    if (listSol != null)
                    {
                        listSol.RemoveBinding(ItemsView<Cell>.ItemsSourceProperty);
                        listSol.RemoveBinding(ItemsView<Cell>.ItemTemplateProperty);
                        listSol.RemoveBinding(BindableObject.BindingContextProperty);
                        listSol.ItemsSource = null;
                        listSol.BindingContext = null;
                    }

                    var grid = (currentpage as ContentPage).FindByName("mainGrid") as Grid;
                    if (grid != null)
                    {
                        grid.RemoveBinding(BindableObject.BindingContextProperty);
                        grid.RemoveBinding(Grid.BackgroundProperty);
                        grid.RemoveBinding(Grid.StyleProperty);
                        // Children are removed from the last index down to the first, so removing
                        // one never shifts the index of a child still to be visited.
                        for (int i = grid.Children.Count - 1; i >= 0; i--)
                        {
                            grid.Children[i].BindingContext = null;
                            grid.Children.Remove(grid.Children[i]);
                        }
                        grid.BindingContext = null;
                    }
                    currentPage?.RemoveBinding(BindableObject.BindingContextProperty);
                }
            }
        }

        private async Task LogoutCommandHandler()
        {
            try
            {
                // When offline, only the no-connection alert is shown. The instrumentation session
                // call after the try block still runs.
                if (AppConfig.AppConnectivityState == Bratero.CustomerAuditApplication.Enum.NetworkStates.SinOptionInternet)
                {
                    //No connection
                    await this._networkStateManager.DisplayNoConnectionAlert();
                }
                else
                {
                    // Logout goes ahead only if the user is not already logged out and neither a
                    // logout nor a continue is running.
                    if (!_loginService.IsLoggedOut && !_IsLogoutTapped && !_IsContinueTapped)
                    {
                        _IsLogoutTapped = true;
                        await _loginService.LogOutAsync();
                        // IsLoggedOut is set only after LogOutAsync returns without throwing. If
                        // it throws, the catch resets the tapped flag and the user stays marked
                        // logged in.
                        _loginService.IsLoggedOut = true;

                        this._navigationPerformanceMetricsService.SendEvent("Logout Tapped in StoreSelection", this._loginService.IsLoggedOut.ToString());

                        if (NavigationService != null)
                        {
                            // B2C builds go straight to the login web view. Other builds hand
                            // navigation to the view model resolved from the container.
                            if (_platformSettings?.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.B2CApp)
                            {
                                await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
                            }
                            else
                            {
                                await this._container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
                            }
                        }
                        _IsLogoutTapped = false;
                    }
                }
            }
            catch (Exception ex)
            {
                _IsLogoutTapped = false;
                ex.Log(GetType().FullName, nameof(LogoutCommandHandler));
            }
            // A new instrumentation session starts after every logout attempt, whether it was
            // blocked, succeeded or failed.
            AlviRel.Agent.Instrumentation.StartNextSession();

        }

        /// <summary>
        /// Runs the store-confirmation part of the login in a fixed order: connectivity, store
        /// identifier lookup, device access check, notification cleanup and registration, then the
        /// time zone decision. An early return at any step still reaches the finally block, which
        /// clears the activity indicator and the continue flag.
        /// </summary>
        private async Task ContinueLoginCommandHandler()
        {
            PerfLogger.StartLog("PostCredentialLogin", "Start Post-Store Number Login Initialization");
            this._navigationPerformanceMetricsService.ContinueNavigationTime();
            // The start time is recorded before the connectivity check, so even an attempt made
            // offline resets it.
            KPIHelper.PostCredentialLoginStartTime = DateTime.Now;
            try
            {
                if (AppConfig.AppConnectivityState == Bratero.CustomerAuditApplication.Enum.NetworkStates.SinOptionInternet)
                {
                    //No connection
                    await this._networkStateManager?.DisplayNoConnectionAlert();
                    return;
                }
                else
                {
                    // The guard drops a second continue while one is running, and any continue
                    // while a logout runs.
                    if (!_IsContinueTapped && !_IsLogoutTapped)
                    {
                        _IsContinueTapped = true;
                        this.IsActivityInProgress = true;
                        bool registerDeviceToStore = false;

                        if (!string.IsNullOrEmpty(LocationNumber))
                        {
                            // The store name comes from the selected row. When the number was
                            // typed rather than picked, SelectedstoreLocationItem may be null and
                            // the name is stored as null.
                            Settings.AssignedStoreName = this.SelectedstoreLocationItem?.Name;
                            Settings.JITStoreBasedDevice = true;
                            registerDeviceToStore = true;

                            string locIdentifier = await this._storeSelectionService?.GetLocationIdentifier(Settings.AssignedCorporateIdentifier, this.LocationNumber);
                            // A result of "-1" ends the attempt with no alert and leaves
                            // AssignedStoreIdentifier as it was.
                            if (locIdentifier == "-1")
                            {
                                this._IsContinueTapped = false;
                                return;
                            }
                            else
                            {
                                Settings.AssignedStoreIdentifier = locIdentifier;
                            }

                            // The service must confirm that this user may use the resolved store.
                            // An empty identifier or a refusal shows the invalid-location alert.
                            bool allowAccessToStore = await this._ebxDataService.DeviceLocationCheck(new Bratero.CustomerAuditApplication.SharedModels.API.DeviceLocationCheck()
                            {
                                StoreIdentifier = Settings.AssignedStoreIdentifier,
                                UserName = Settings.UserName
                            });

                            if (string.IsNullOrEmpty(Settings.AssignedStoreIdentifier) || !allowAccessToStore)
                            {
                                this._IsContinueTapped = false;
                                await this.OnStoreAssignmentError();
                                return;
                            }
                        }
                        else
                        {
                            await this.OnStoreAssignmentError();
                            return;
                        }

                        // This runs after AssignedStoreIdentifier has been updated, so it compares
                        // the previous store with the new one.
                        await this.ClearPreviousNotification();

                        // Notification tags are registered only outside the B2C build. A null tag
                        // list means fetching the tags failed, and then registration is skipped
                        // while the login carries on.
                        if (_platformSettings?.MobileApplication != Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.B2CApp)
                        {
                            var tags = await this.GetNotificationTags();
                            if (tags != null)
                            {
                                await this._container.Resolve<IFirebaseRegistrationService>().SendRegistrationTokenToAzureNotificationHub(tags);
                            }
                        }
                        // hasTimeZone pairs the store's time zone details with a flag. A named
                        // zone with the flag set takes the comparison path, a blank name with the
                        // flag set opens the time zone page, and every other case, including a
                        // null result, logs the user out.
                        if (!(string.IsNullOrEmpty(Settings.AssignedStoreIdentifier)))
                        {
                           var hasTimeZone = await _storeSelectionService.HasLocationTimezone(Settings.AssignedStoreIdentifier);
                            TimezoneDetails localTimeZone = null;
                            if (hasTimeZone != null && hasTimeZone.Item1 != null && !string.IsNullOrWhiteSpace(hasTimeZone.Item1.TimezoneName) && hasTimeZone.Item2)
                            {
                                var timeZonedetailsRepo = _container.Resolve<ITimezoneRepository>();
                                // When the local timezone table is empty, all timezones are
                                // downloaded first so the lookup by device zone id can succeed.
                                var timezones = timeZonedetailsRepo?.FirstTableItem();
                                if (timezones == null)
                                {
                                    await _container.Resolve<ITimeZoneInformationService>()?.GetAllTimezones();
                                }
                                if (localTimeZone == null)
                                {
                                    localTimeZone = timeZonedetailsRepo?.GetLocalTimezone(TimeZoneInfo.Local.Id);
                                }
                                // When the repository has no entry for the device zone id, an
                                // entry is built from the current UTC offset. Its TimeZoneFormat
                                // has the form "UTC-05:00 - <zone id>".
                                if (localTimeZone == null)
                                {
                                    // The sign is applied after taking the magnitude. For example,
                                    // -5:30 gives 5*60 + 30 = 330, which becomes -330. 5:30 gives
                                    // +330.
                                    var timeOffset = Math.Abs(DateTimeOffset.Now.Offset.Hours * 60 +
                                    DateTimeOffset.Now.Offset.Minutes);
                                    if (DateTimeOffset.Now.Offset < TimeSpan.Zero)
                                        timeOffset *= -1;
                                    localTimeZone = new TimezoneDetails
                                    {
                                        OffSet = timeOffset,
                                        TimezoneName = TimeZoneInfo.Local.Id,
                                        TimeZoneFormat = $"UTC{DateTimeOffset.Now.ToOffset(DateTimeOffset.Now.Offset):zzz} - {TimeZoneInfo.Local.Id}"
                                    };
                                }

                                // Offsets are compared in minutes. A mismatch sends the user to
                                // the mismatch page, and a match completes the login here.
                                if (localTimeZone != null && localTimeZone.OffSet != hasTimeZone.Item1.OffSet)
                                {
                                    NavigationParameters navParam = new NavigationParameters();
                                    navParam.Add("LOCAL_TIME_ID", localTimeZone.TimezoneName);
                                    navParam.Add("LOCAL_TIME", System.DateTime.Now.ToString("hh:mm tt"));
                                    // Store time is UTC now shifted by the store offset. For
                                    // example, an offset of -300 at 15:00 UTC shows "10:00 AM".
                                    navParam.Add("STORE_TIME", DateTime.UtcNow.AddMinutes(hasTimeZone.Item1.OffSet).ToString("hh:mm tt"));
                                    var idx = localTimeZone.TimeZoneFormat.IndexOf(" - ");
                                    // Keeps only the text before " - ". For example, "UTC-05:00 -
                                    // <zone id>" gives "UTC-05:00".
                                    navParam.Add("LOCAL_TIME_OFFSET", localTimeZone.TimeZoneFormat.Substring(0, idx));
                                    navParam.Add("STORE_TIME_OFFSET", hasTimeZone.Item1.TimeZoneFormat);
                                    await this.NavigationService.NavigateAsync("TimeZoneMismatchPage", navParam, false);
                                }
                                else
                                {
                                    await this.CompleteLoginProcess(registerDeviceToStore);
                                }
                                // After either branch, the device's time zone is reported for this
                                // device id, but only when the repository knows the local zone id.
                                var localTimeZone_ = _container.Resolve<ITimezoneRepository>().GetLocalTimezone(TimeZoneInfo.Local.Id);
                                if (localTimeZone_ != null)
                                    await _container.Resolve<ITimezoneMismatchService>().UpdateDeviceTimezoneAsync(_container.Resolve<IAppSettings>().DeviceId, localTimeZone_.TimezoneName);

                            }
                            else
                            {
                                if (hasTimeZone != null && hasTimeZone.Item1 != null && string.IsNullOrWhiteSpace(hasTimeZone.Item1.TimezoneName) && hasTimeZone.Item2)
                                {
                                    await this.NavigationService.NavigateAsync("/NavigationPage/TimezonePage", false);
                                    _loggingService.SendEvent("TimeZone: Navigated To Time Zone Page ", $"Navigated DateTime:{ DateTime.Now } " +
                                        $"timezoneset={hasTimeZone.Item1} hasTimeZone={hasTimeZone.Item2} " +
                                        $"DeviceId={Settings.DeviceId}",
                                        Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                                }
                                else
                                {
                                    await this.ShowAlertAndLogoutUser();
                                }
                            }
                        }
                        else
                        {
                            await this.ShowAlertAndLogoutUser();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this._IsContinueTapped = false;
                ex.Log(GetType().FullName, nameof(ContinueLoginCommandHandler));
            }
            finally
            {
                this.IsActivityInProgress = false;
                this._IsContinueTapped = false;
            }
        }

        /// <summary>
        /// Shows the missing-store alert, clears the saved settings and logs the user out, then
        /// sends them to the login screen that fits the build.
        /// </summary>
        public async Task ShowAlertAndLogoutUser()
        {
            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("SERVICELOCATION_NULL_ERROR"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));

            await this._loginService.ClearSettingsAndLogoutUser();
            // For B2C builds the last configuration sync time is cleared, and the configuration is
            // saved again as JSON under key "1", so a later launch syncs it in full.
            if (this._container.Resolve<Bratero.CustomerAuditApplication.Interfaces.IPlatformSettings>()?.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.B2CApp)
            {
                AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = null;
                var s = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
                this._container.Resolve<ISvcConfigDataService>().InsertOrUpdateSvcConfig(s, "1");

                // Menu items are cleared only when no culture has been saved.
                if (String.IsNullOrEmpty(Settings.SavedSelectedCulture))
                {
                    BaseViewModel.menuItems.Clear();
                }
                Destroy();
                this.NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage", false);

            }
            else
            {
                // The stored login URL decides the target page. Either of the two values tested
                // opens the native login page, and anything else opens the web view. Both receive
                // the URL as a parameter.
                var loginURL = SecureStorage.GetAsync("LoginURL").Result;
                NavigationParameters navigationParameters = new NavigationParameters();
                navigationParameters.Add("LoginURL", loginURL);
                if (loginURL == "OktaCustomPage" || loginURL == "MSAL")
                {
                    Destroy();
                    await this.NavigationService.NavigateAsync("/NavigationPage/LoginPage", navigationParameters, false);
                }
                else
                {
                    Destroy();
                    await this.NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", navigationParameters, false);
                }
            }
        }

        private async Task ClearPreviousNotification()
        {
            // Old notifications are deleted only when a previous store exists and differs from the
            // new one. Choosing "A" after "A" keeps them, and choosing "B" after "A" deletes them.
            if (!string.IsNullOrEmpty(Settings.PreviousAssignedStoreIdentifier) && Settings.PreviousAssignedStoreIdentifier != Settings.AssignedStoreIdentifier)
            {
                await this._notificationService.DeleteAllNotification();
            }
        }

        /// <summary>
        /// Returns an empty list when the service returns null and null when the call throws. The
        /// caller uses null to skip hub registration.
        /// </summary>
        private async Task<List<string>> GetNotificationTags()
        {
            try
            {
                var result = await this._notificationService.GetTags(Settings.AssignedStoreIdentifier);
                return result != null ? result.ToList() : new List<string>();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(GetNotificationTags));
            }
            return null;
        }

        private async Task OnConnectivityError()
        {
            await this._paigDialog.DisplayAlertAsync(AppConfig.Translate.GetValue("CONNECTION_ERROR_TITLE"), AppConfig.Translate.GetValue("RECONNECT_ALERT_MESSAGE"), AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_CANCEL"));
        }

        private async Task OnStoreAssignmentError()
        {
            // The activity indicator is hidden before the alert, so it does not stay on screen
            // behind the dialog.
            this.IsActivityInProgress = false;
            await this._paigDialog.DisplayAlertAsync(AppConfig.Translate.GetValue("RECONNECT_ALERT_TITLE"), AppConfig.Translate.GetValue("STORE_SELECTION_INVALID_LOCATION_SEARCH"), AppConfig.Translate.GetValue("SETTINGS_CONFIRMPOPUP_CANCEL"));
        }

        /// <summary>
        /// Downloads checklist templates and then the submitted checklists, logging any failure.
        /// The result is true whether or not the downloads succeeded.
        /// </summary>
        internal async Task<bool> InitChecklists()
        {
            try
            {
                await _checklistDataService.DownloadChecklistTemplates(true);
                await _checklistDataService.DownloadSubmittedChecklists().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(InitChecklists));
            }
            return true;
        }

        #endregion

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Store Selection Screen");
            base.OnNavigatedTo(parameters);

            // There are three entry routes. Returning from the mismatch page resumes the login, a
            // B2CStores JSON payload supplies the list directly, and any other route fetches the
            // nearest stores.
            if (parameters.ContainsKey("FromTimezoneMismatch"))
            {
                ProcessLogin(parameters["FromTimezoneMismatch"] as bool?);
            }
            else if (parameters.ContainsKey("B2CStores"))
            {
                var Stores = parameters["B2CStores"] as string;
                if (!string.IsNullOrEmpty(Stores))
                {
                    // Each store from the payload is copied field by field into a ServiceLocation,
                    // and its numeric location number becomes text so the search filter can match
                    // on it.
                    var stores = JsonConvert.DeserializeObject<List<Store>>(Stores);
                    StoreLocationDetails = new List<ServiceLocation>();
                    foreach (var store in stores)
                    {
                        ServiceLocation storeLocation = new ServiceLocation();
                        storeLocation.LocationIdentifier = store.LocationIdentifier;
                        storeLocation.LocationNumber = store.LocationNumber.ToString();
                        storeLocation.Name = store.LocationName;
                        storeLocation.CorporateId = store.CorporateAccountId;
                        storeLocation.City = store.City;
                        storeLocation.StreetAddress1 = store.StreetAddress1;
                        storeLocation.State = store.StateProviceName;
                        storeLocation.PostalCode = store.PostalCode;
                        StoreLocationDetails.Add(storeLocation);
                    }
                    _tempoLocationDetails = StoreLocationDetails;
                    // Every store from the payload is loaded at once, so no further paging happens
                    // on this route.
                    this.LoadMoreStores(0, StoreLocationDetails.Count);
                }
                else
                {
                    await getStoreLocations();
                }

            }
            else
            {
                await getStoreLocations();
            }
        }

        /// <summary>
        /// Only an explicit true finishes the login with store registration. False or null leaves
        /// the user on the selection screen.
        /// </summary>
        private async void ProcessLogin(bool? isBackFromTimezoneMismatchPage)
        {
            if (isBackFromTimezoneMismatchPage == true)
            {
                this.IsActivityInProgress = true;
                await this.CompleteLoginProcess(true);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
    }
}
