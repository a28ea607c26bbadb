/*
 * Shows the device and store times passed in through navigation and lets the user either open the
 * device time-zone settings or continue without changing them. OnNavigatedTo copies the incoming
 * values into bindable properties. The OnAppearing command later compares the stored device zone
 * id with the current local zone. When they differ, it reports the new zone to the server, backs
 * up and uploads the local database, submits pending checklists, wipes local entries and reloads
 * configuration before going back. NavigateBack always strips the page bindings through Destroy
 * and passes a FromTimezoneMismatch parameter, and OnNavigatedFrom logs the user out only on an
 * exit that carries no parameters.
 */
#region

using System;
using System.Threading.Tasks;
using System.Web;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using RalmeMex.Interfaces.RestLayer;

#endregion

namespace RalmeMex.ViewModels
{
    /// <summary>
    ///     Class to represents the TimeZoneMismatchViewModel
    /// </summary>
    public class TimeZoneMismatchViewModel : BaseViewModel, ITimeZoneMismatchViewModel
    {
      
        private readonly ISettings _settings;
        private readonly IAppSettings _appSettings;
        private readonly ITimezoneRepository _timeZoneRespository;
        private readonly ITimezoneMismatchService _timezoneMismatchService;
        private readonly ISvcConfigRestService _svcConfigRestService;
        private readonly IFileAccessHelper _fileAccessHelper;
        private readonly IImageFileManager _imageFileManager;
        /// <summary>
        /// Backing fields for the five display strings; in this class they are filled only in
        /// OnNavigatedTo, each from the navigation parameter of the matching key.
        /// </summary>
        private string _storeTime;
        private string _storeTimeOffset;
        private string _deviceTimeID;
        private string _deviceTime;
        private string _deviceTimeOffset;

        public string StoreTime
        {
            get { return _storeTime; }
            set { SetProperty(ref _storeTime, value); }
        }

        public string StoreTimeOffset
        {
            get { return _storeTimeOffset; }
            set { SetProperty(ref _storeTimeOffset, value); }
        }
        /// <summary>
        /// The zone id the caller captured; OnAppearingCommandHandlerAsync does nothing at all
        /// while this is null or empty.
        /// </summary>
        public string DeviceTimeID
        {
            get { return _deviceTimeID; }
            set { SetProperty(ref _deviceTimeID, value); }
        }

        public string DeviceTime
        {
            get { return _deviceTime; }
            set { SetProperty(ref _deviceTime, value); }
        }


        public string DeviceTimeOffset
        {
            get { return _deviceTimeOffset; }
            set { SetProperty(ref _deviceTimeOffset, value); }
        }
       /// <summary>
       /// Page recorded by GetCurrentPageLaunched, which Destroy reads to strip bindings from named
       /// elements.
       /// </summary>
       private Page currentpage;
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZoneMismatchViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="timezoneRepository">The timezone repository.</param>
        /// <param name="timezoneMismatchService">The timezone mismatch service.</param>
        /// <param name="appSettings">The application settings.</param>
        /// <param name="svcConfigRestService">The resetsvc config service.</param>
        /// <param name="fileAccessHelper">The file access helper.</param>
        /// <param name="imageFileManager">The image file manager.</param>
        public TimeZoneMismatchViewModel(INavigationServiceExtension navigationService, ISettings settings,
            ITimezoneRepository timezoneRepository, ITimezoneMismatchService timezoneMismatchService, IAppSettings appSettings,
            ISvcConfigRestService svcConfigRestService, IFileAccessHelper fileAccessHelper, IImageFileManager imageFileManager)
        {
            NavigationService = navigationService;
            _settings = settings;
            _appSettings = appSettings;
            _timeZoneRespository = timezoneRepository;
            _timezoneMismatchService = timezoneMismatchService;
            _svcConfigRestService = svcConfigRestService;
            _fileAccessHelper = fileAccessHelper;
            _imageFileManager = imageFileManager;

            // Each command wraps its handler; the appearing command runs an async handler, so its
            // work carries on after Execute returns.
            OpenSettingsCommand = new DelegateCommand(() => { OpenSettingsCommandHandler(); });
            ContinueWithoutUpdatingCommand =new DelegateCommand(() => { ContinueWithoutUpdatingCommandHandler(); });
            OnAppearingCommand = new DelegateCommand(async () => { await OnAppearingCommandHandlerAsync(); });

        }

        public  void GetCurrentPageLaunched(Page aPage)
        {
            // Only the first page is kept; later calls are ignored because currentpage is not
            // cleared anywhere in this class.
            if (currentpage == null)
            {
                currentpage = aPage;
            }
        }


        /// <summary>
        /// Cleanups to be done when Login Page is being destroyed
        /// </summary>
        public override void Destroy()
        {
            // Nothing is done until a page has been recorded; a page that is not a ContentPage
            // only loses its own binding context at the end.
            if (currentpage != null)
            {
                Page currentPageElement = (Page)currentpage;
                if (currentPageElement != null)
                {
                    ContentPage content = currentPageElement as ContentPage;
                    if (content != null)
                    {
                        // The two named images lose their bindings and their Source is set to
                        // null, so they no longer reference the image content.
                        var MobileTimeNoZoneImageLabel = content.FindByName<Image>("MobileTimeNoZoneImage");
                        if (MobileTimeNoZoneImageLabel != null)
                        {
                            MobileTimeNoZoneImageLabel.RemoveBinding(BindableObject.BindingContextProperty);
                            MobileTimeNoZoneImageLabel.RemoveBinding(Image.SourceProperty);
                            MobileTimeNoZoneImageLabel.Source = null;
                        }

                        var MobileTimeZoneImageLabel = content.FindByName<Image>("MobileTimeZoneImage");
                        if (MobileTimeZoneImageLabel != null)
                        {
                            MobileTimeZoneImageLabel.RemoveBinding(BindableObject.BindingContextProperty);
                            MobileTimeZoneImageLabel.RemoveBinding(Image.SourceProperty);
                            MobileTimeZoneImageLabel.Source = null;
                        }


                        var TimeZoneMismatchPageMainGrid = content.FindByName<Grid>("TimeZoneMismatchPageMainGrid");
                        if (TimeZoneMismatchPageMainGrid != null)
                        {
                            TimeZoneMismatchPageMainGrid.RemoveBinding(BindableObject.BindingContextProperty);
                            TimeZoneMismatchPageMainGrid.RemoveBinding(VisualElement.BackgroundProperty);
                            TimeZoneMismatchPageMainGrid.RemoveBinding(VisualElement.StyleProperty);


                            // Children are removed from the last index down, so removing one does
                            // not shift the indices still to visit; for three children the loop
                            // visits 2, 1, then 0.
                            for (var i = TimeZoneMismatchPageMainGrid.Children.Count - 1; i >= 0; i--)
                            {
                                TimeZoneMismatchPageMainGrid.Children[i].BindingContext = null;
                                TimeZoneMismatchPageMainGrid.Children.Remove(TimeZoneMismatchPageMainGrid.Children[i]);
                            }

                            TimeZoneMismatchPageMainGrid.BindingContext = null;
                        }
                    }
                }
                // Runs for any recorded page, after the named elements have been cleared.
                currentPageElement.RemoveBinding(BindableObject.BindingContextProperty);
            }
        }
        /// <summary>
        /// Handles the OnAppearing command
        /// </summary>
        private async Task OnAppearingCommandHandlerAsync()
        {
            // With no device zone id passed in, the page stays where it is and nothing is updated
            // or navigated.
            if (!string.IsNullOrEmpty(DeviceTimeID))
            {
                var localTimeZoneId = TimeZoneInfo.Local.Id;

                // Ids are compared exactly; if the device has switched zones since the caller
                // captured the id, the ids differ and the server update and checklist cleanup run,
                // otherwise only the navigation back happens.
                if (!localTimeZoneId.Equals(DeviceTimeID))
                {
                    IsActivityInProgress = true;

                    //Update timezone and remove audit checklists

                    await _timezoneMismatchService.UpdateDeviceTimezoneAsync(_appSettings.DeviceId, localTimeZoneId);
                    // ClearChecklists resets IsActivityInProgress in its finally block, so the
                    // flag set above is cleared whether it succeeds, fails or finds the device
                    // offline.
                    await ClearChecklists();
                }

                // Navigation back is posted to the main thread because Destroy changes page
                // elements; the outer Task.Run is not awaited, so this handler returns before the
                // navigation runs.
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        this.NavigateBack();
                    });
                });
            }
        }

        /// <summary>
        /// Handles the ContinueWithoutUpdating command
        /// </summary>
        private void ContinueWithoutUpdatingCommandHandler()
        {
            // Logs the choice, returns to the previous page and marks the mismatch as
            // acknowledged, the same flag the settings button sets.
            Utility.APPDLOGSendEvent("Item Selected -",
                "Time Zone Mismatch Screen - Continue without updating");
            NavigateBack();
            Settings.AcknowledgedTimezoneMismatch = true;
        }

        /// <summary>
        /// Navigates back to Home page.
        /// </summary>
        private void NavigateBack()
        {
            // Destroy runs first so bindings are removed before the page leaves the stack; the
            // FromTimezoneMismatch entry makes the parameter count non-zero, which keeps
            // OnNavigatedFrom from logging the user out on this path.
            Destroy();
            NavigationParameters param = new NavigationParameters();
            param.Add("FromTimezoneMismatch", true);
            NavigationService.GoBackAsync(param);
        }

        /// <summary>
        /// Gets the OpenSettings command.
        /// </summary>
        public DelegateCommand OpenSettingsCommand { get; }

        /// <summary>
        /// Gets the ContinueWithoutUpdating command.
        /// </summary>
        public DelegateCommand ContinueWithoutUpdatingCommand { get; }

        /// <summary>
        /// Gets the OnAppearing command.
        /// </summary>
        public DelegateCommand OnAppearingCommand { get; set; }

        /// <summary>
        /// Handles the open settings command.
        /// </summary>
        private void OpenSettingsCommandHandler()
        {
            Utility.APPDLOGSendEvent("Item Selected -",
                "Time Zone Mismatch Screen - Change Device Time Zone");
            // Opens the device time-zone settings without leaving this page; the acknowledgement
            // flag is set right after, without waiting for the user to change anything.
            _settings.OpenTimeZoneSettings();
            Settings.AcknowledgedTimezoneMismatch = true;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Only a departure with an empty parameter set, unlike the one from NavigateBack, ends
            // the session and goes to the login flow.
            if (parameters.Count == 0)
            {
                NavigatetoLogin();
            }
        }

        private async void NavigatetoLogin()
        {

            // Cookies are cleared and the user logged out before navigating, so the login screen
            // does not start with the old session.
            await Settings.Container.Resolve<IWebViewCookies>()?.RemoveCookiesAsync();
            await Settings.Container.Resolve<ILoginService>()?.LogOutAsync();

            // For TownMobileApplication the absolute path starts a new stack at the web-view login
            // page; every other application hands off to HandleB2C_JITNAVIGATION.
            if (_platformSettings.MobileApplication == MobileApplicationEnum.TownMobileApplication)
            {
                await NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage", false);
            }
            else
            {
                await Settings.Container.Resolve<IViewModelBase>().HandleB2C_JITNAVIGATION();
            }
        }

        /// <summary>
        /// Called when the page is navigated to.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -",
                "Time Zone Mismatch Screen");
            // Cleared on each arrival so an acknowledgement from an earlier visit does not carry
            // over; it becomes true again only through one of the two buttons.
            Settings.AcknowledgedTimezoneMismatch = false; //to use when mismatch detected in maintab page after interval
            base.OnNavigatedTo(parameters);
            // Each key is optional and read with ToString; a missing key leaves the property at
            // its previous value rather than clearing it.
            if (parameters.ContainsKey("LOCAL_TIME_ID"))
            {
                DeviceTimeID = parameters["LOCAL_TIME_ID"].ToString();
            }

            if (parameters.ContainsKey("LOCAL_TIME"))
            {
                DeviceTime = parameters["LOCAL_TIME"].ToString();
            }

            if (parameters.ContainsKey("STORE_TIME"))
            {
                StoreTime = parameters["STORE_TIME"].ToString();
            }

            if (parameters.ContainsKey("LOCAL_TIME_OFFSET"))
            {
                DeviceTimeOffset = parameters["LOCAL_TIME_OFFSET"].ToString();
            }

            if (parameters.ContainsKey("STORE_TIME_OFFSET"))
            {
                StoreTimeOffset = parameters["STORE_TIME_OFFSET"].ToString();
            }
        }

        /// <summary>
        /// To be used when mismatch detected in maintab page after resume app
        /// send all manual submits or autosubmits
        /// clears all as they are of tz differents
        ///  </summary>
        private async Task ClearChecklists()
        {
            // While offline every step is skipped and only a toast is shown, so checklists and the
            // database stay untouched; an exception from any step is logged and swallowed, leaving
            // the remaining steps undone.
            try
            {
                if (AppConfig.AppConnectivityState == NetworkStates.Online)
                {
                    IsActivityInProgress = true;

                    //send then clear
                    var backupCreated = await Createbackup(); //Backup Started 
                    await _checklistService.AutoSubmitPartialCompleteChecklistAsync();
                    await _checklistService.SubmitAllManuallySubmittedChecklistsAsync();
                    // The two stored last-check values are cleared and local entries removed
                    // before configuration is fetched again under key "1" and platform settings
                    // are re-initialized.
                    Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                    Settings.LastFetchBluetoothCheck = null;
                    MGMDatabase.CleanupDatabaseEntries();
                    await _svcConfigRestService.FetchSvcConfigIfChanged("1");
                    _platformSettings.Initialize();
                    return;
                }

                _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                return;
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(ClearChecklists));
            }
            finally
            {
                IsActivityInProgress = false;
            }
        }

        public async Task<bool> Createbackup()
        {
            // Returns false unless the upload itself reports success; a missing copy or any
            // exception, including one from the Uri constructor for an absent or malformed upload
            // URL, also gives false.
            bool result = false;
            Uri blobURI = null;
            string localfilepath = null;
            try
            {

                //Copy mobile database to backup data
                string SQLiteDB = "MGM_SQLite.db3";
                // Example: device id D1, assigned store S9 and a local time of 14:05:07 give
                // D1_S9_, then the date, then _14-05-07.db; hyphens stand in for the time's
                // colons.
                string datetime = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                string backupFileName = _appSettings.DeviceId + "_" + Settings.AssignedStoreIdentifier + "_" + datetime + ".db";


                // Upload Backup file to cloud and return true if success  
                _fileAccessHelper.CopyFile(SQLiteDB, backupFileName, true);
                // The existence check after the copy is what decides whether an upload is
                // attempted at all.
                if (_fileAccessHelper.DoesFileExist(backupFileName))
                {
                    localfilepath = _fileAccessHelper.GetLocalFilePath(backupFileName);
                    blobURI = new Uri(AppConfig.ServiceConfig.UploadMobileSqlLiteDbBlobUrl);
                    // The upload runs on a thread-pool thread and is awaited, and its outcome is
                    // written into result inside the lambda.
                    await Task.Run(async () =>
                    {
                        result = await _imageFileManager.UploadMobileSqlDB(blobURI, localfilepath);
                    });
                }
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(Createbackup));
            }
            return result;
        }          
    }
}
