/*
 * Backs the About screen. OnLoadInitializations copies the user, store, sync dates, install date,
 * device id and serial from app settings and platform services into bindable properties, then
 * SetCurrentVersion builds the version label. OnBackupLocaldb sends each tap to BackupLocalDB,
 * which counts taps within a one-second window. On the third tap it calls Createbackup if internet
 * is available. Createbackup copies the local SQLite file under a name built from DeviceId and
 * uploads it, so OnLoadInitializations should run first. Errors in these three methods are logged
 * and not rethrown.
 */
using System;
using System.Threading.Tasks;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Bratero.CustomerAuditApplication;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace RalmeMex.ViewModels
{
    public class AboutViewModel : BaseViewModel, IAboutViewModel
    {
        private string _currentUser;
        private string _currentLocation;
        private string _currentVersion;
        private string _currentVersionInstallDate;
        private string _lastManualSubmittedChecklistsDate;
        private string _lastAutoSubmittedChecklistsDate;
        private string _lastReceivedChecklistsDate;
        private string _deviceId;
        private string _deviceSerialNumber;
        private bool _isDeviceSerialNumberVisible;
        private double _isUpdating;
        /// <summary>
        /// These two are resolved from Settings.Container inside Createbackup rather than injected,
        /// so they stay null until a backup is first attempted.
        /// </summary>
        private IAppSettings _appSettings;
        private IFileAccessHelper _fileAccessHelper;
        private IImageFileManager _imageFileManager;
        private IDeviceHelper _deviceHelper;
        private IDevicePlatform _devicePlatform;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// Tap tracking for BackupLocalDB. LastTap is null before the first tap and after a backup
        /// attempt. NumberOfTaps counts taps that each came within ToleranceInMs of the previous
        /// one.
        /// </summary>
        DateTime? LastTap;
        byte NumberOfTaps;
        const int NumberOfTapsRequired = 3;
        const int ToleranceInMs = 1000;

        public string CurrentUser
        {
            get
            {

                return _currentUser;
            }
            set
            {
                _currentUser = value;
                RaisePropertyChanged("CurrentUser");
            }
        }

        public string CurrentLocation
        {
            get
            {

                return _currentLocation;
            }
            set
            {
                _currentLocation = value;
                RaisePropertyChanged("CurrentLocation");
            }
        }
        /// <summary>
        /// Only the exact string "Manager" yields the manager label. Any other value, null
        /// included, shows the associate label after the translated role prefix.
        /// </summary>
        public string UserPermission
        {
            get
            {
                return (Settings.UserPermission == "Manager" ? Translate.GetValue("USER_ROLE") + " : " + Translate.GetValue("USER_MANAGER") : Translate.GetValue("USER_ROLE") + " : " + Translate.GetValue("USER_ASSOCIATE"));

            }

        }
        public string TIME_ZONE
        {
            get
            {
                return Translate.GetValue("TIME_ZONE") + " : " + Settings.StoreTimeZone;
            }

        }
        public string CurrentVersion
        {
            get
            {

                return _currentVersion;
            }
            set
            {
                _currentVersion = value;
                RaisePropertyChanged("CurrentVersion");
            }
        }

        public string CurrentVersionInstallDate
        {
            get
            {

                return _currentVersionInstallDate;
            }
            set
            {
                _currentVersionInstallDate = value;
                RaisePropertyChanged("CurrentVersionInstallDate");
            }
        }

        public string LastManualSubmittedChecklistsDate
        {
            get => _lastManualSubmittedChecklistsDate;
            set
            {
                _lastManualSubmittedChecklistsDate = value;
                RaisePropertyChanged("LastManualSubmittedChecklistsDate");
            }
        }

        public string LastAutoSubmittedChecklistsDate
        {
            get => _lastAutoSubmittedChecklistsDate;
            set
            {
                _lastAutoSubmittedChecklistsDate = value;
                RaisePropertyChanged("LastAutoSubmittedChecklistsDate");
            }
        }

        public string LastReceivedChecklistsDate
        {
            get => _lastReceivedChecklistsDate;
            set
            {
                _lastReceivedChecklistsDate = value;
                RaisePropertyChanged("LastReceivedChecklistsDate");
            }
        }

        public bool IsDeviceSerialNumberVisible
        {
            get { return _isDeviceSerialNumberVisible; }
            set
            {
                _isDeviceSerialNumberVisible = value;
                RaisePropertyChanged("IsDeviceSerialNumberVisible");
            }
        }

        public string DeviceId
        {
            get => _deviceId;
            set
            {
                _deviceId = value;
                RaisePropertyChanged("DeviceId");
            }
        }

        public string DeviceSerialNumber
        {
            get => _deviceSerialNumber;
            set
            {
                _deviceSerialNumber = value;
                RaisePropertyChanged("DeviceSerialNumber");
            }
        }

        /// <summary>
        /// Holds 1 at rest and drops to 0.5 while BackupLocalDB awaits an upload. SetProperty
        /// raises the change notification.
        /// </summary>
        public double IsUpdating
        {
            get { return _isUpdating; }
            set
            {
                SetProperty(ref _isUpdating, value);
            }
        }



        public DelegateCommand OnBackupLocaldb
        {
            get;
            private set;
        }

        public AboutViewModel(IAppSettings appSettings, IDeviceHelper deviceHelper, IDevicePlatform devicePlatform, INavigationServiceExtension navigationService)
        {
            this._appSettings = appSettings;
            this._deviceHelper = deviceHelper;
            this._devicePlatform = devicePlatform;
            // Starts at the resting value 1, matching the state with no upload running.
            IsUpdating = 1;
            // DelegateCommand does not await the lambda. BackupLocalDB catches and logs its own
            // exceptions, so none escape the command.
            OnBackupLocaldb = new DelegateCommand(async () => await BackupLocalDB());
            NavigationService = navigationService;
        }

        public void OnLoadInitializations()
        {
            try
            {
                CurrentUser = _appSettings.UserName;
                CurrentLocation = _appSettings.AssignedStoreName;

                // A settings date equal to DateTime.MinValue, or to MinValue after ToUniversalTime
                // (which can shift it by the local offset), counts as never set and shows as an
                // empty string. Any other date is shown in local time in the current culture's
                // default format.
                LastManualSubmittedChecklistsDate = (_appSettings.LastManualSubmittedChecklistsDate != DateTime.MinValue
                     && _appSettings.LastManualSubmittedChecklistsDate != DateTime.MinValue.ToUniversalTime())
                      ? _appSettings.LastManualSubmittedChecklistsDate.ToLocalTime().ToString()
                      : string.Empty;

                LastAutoSubmittedChecklistsDate = (_appSettings.LastAutoSubmittedChecklistsDate != DateTime.MinValue
                    && _appSettings.LastAutoSubmittedChecklistsDate != DateTime.MinValue.ToUniversalTime())
                    ? _appSettings.LastAutoSubmittedChecklistsDate.ToLocalTime().ToString()
                    : string.Empty;

                // This setting is nullable. When it is null, both comparisons are true and the ?.
                // call leaves the property null rather than empty.
                LastReceivedChecklistsDate = (_appSettings.LastListUpdateCheckListServiceMetaDataCheck != DateTime.MinValue
                      && _appSettings.LastListUpdateCheckListServiceMetaDataCheck != DateTime.MinValue.ToUniversalTime())
                        ? _appSettings.LastListUpdateCheckListServiceMetaDataCheck?.ToLocalTime().ToString()
                        : string.Empty;
                CurrentVersionInstallDate = _devicePlatform.GetAppInstalledDate().ToLocalTime().ToString();
                DeviceId = _appSettings.DeviceId;

                // The serial number row is hidden only on iOS. Every other runtime platform shows
                // it.
                IsDeviceSerialNumberVisible = _deviceHelper.RuntimePlatform == _deviceHelper.iOS ? false : true;
                DeviceSerialNumber = _devicePlatform.GetDeviceSerialNumber();
                // The platform's "unknown" value is matched in any letter case and replaced with a
                // translated label. A null serial makes ToLower throw, which skips
                // SetCurrentVersion and lands in the catch below.
                if (DeviceSerialNumber.ToLower() == "unknown")
                {
                    DeviceSerialNumber = Translate.GetValue("jri_technical_Unknown");
                }

                SetCurrentVersion();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "OnLoadInitializations");
            }
        }

        /// <summary>
        /// Returns true only when the copied file exists and the upload reports success. A missing
        /// copy or any exception leaves it false.
        /// </summary>
        public async Task<bool> Createbackup()
        {
            bool result = false;
            try
            {
                _fileAccessHelper = Settings.Container.Resolve<IFileAccessHelper>();
                _imageFileManager = Settings.Container.Resolve<IImageFileManager>();

                // The database file is copied to a name shaped like
                // DeviceId_StoreIdentifier_yyyy-MM-dd_HH-mm-ss.db. It reads the DeviceId property,
                // so before OnLoadInitializations has run the name starts with an underscore.
                var NewFile = "MGM_SQLite.db3";
                string dateTime = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                var targetFile = DeviceId + "_" + Settings.AssignedStoreIdentifier + "_" + dateTime + ".db";

                _fileAccessHelper.CopyFile(NewFile, targetFile, true);
                if (_fileAccessHelper.DoesFileExist(targetFile))
                {
                    var localFilePath = _fileAccessHelper.GetLocalFilePath(targetFile);
                    // The upload target comes from ServiceConfig.UploadMobileSqlLiteDbBlobUrl. The
                    // upload runs on a pool thread, and its outcome is written into result before
                    // the awaited task completes.
                    var sasUri = new Uri(ServiceConfig.UploadMobileSqlLiteDbBlobUrl);
                    await Task.Run(async () => { result = await _imageFileManager.UploadMobileSqlDB(sasUri, localFilePath); });
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "Createbackup");
            }

            return result;
        }

        /// <summary>
        /// Worked sequence: the first tap finds LastTap null and NumberOfTaps 0, so the second
        /// branch raises the count to 1. A tap within 1000 ms raises it to 2. A third tap within
        /// 1000 ms reaches the last branch and attempts the backup. A tap 1000 ms or more after the
        /// previous one resets the count to 1.
        /// </summary>
        internal async Task BackupLocalDB()
        {
            try
            {
                // Checked first, so a slow tap restarts the sequence even when two taps were
                // already counted.
                if (LastTap != null && (DateTime.Now - LastTap.Value).TotalMilliseconds >= ToleranceInMs)
                {
                    NumberOfTaps = 1;
                    LastTap = DateTime.Now;
                }
                else if (NumberOfTaps != 2)
                {
                    NumberOfTaps++;
                    LastTap = DateTime.Now;
                }
                else if (NumberOfTaps == 2)
                {
                    Utility.APPDLOGSendEvent("Item Selected -", "About Screen - Triple Tapped Version");
                    // Without internet access the backup is skipped, but the counter still resets,
                    // so three new taps are needed.
                    if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                    {
                        // Createbackup catches its own exceptions, so IsUpdating returns to 1.0
                        // after a failed upload as well.
                        IsUpdating = 0.5;
                        await Createbackup();
                        IsUpdating = 1.0;
                    }
                    // Back to the initial state: count 0 and no last tap.
                    NumberOfTaps = 0;
                    LastTap = null;
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "BackupLocalDB");
            }
        }

        /// <summary>
        /// Example: an Environment of "Prod" in any letter case shows AppVersion alone. "QA" shows
        /// "QA - " followed by AppVersion. A null Environment gives " - " followed by AppVersion.
        /// </summary>
        private void SetCurrentVersion()
        {
            if (_platformSettings.Environment != null
                && _platformSettings.Environment.Equals("Prod", StringComparison.CurrentCultureIgnoreCase))
            {
                CurrentVersion = _appSettings.AppVersion;
            }
            else
            {
                CurrentVersion = _platformSettings.Environment + " - " + _appSettings.AppVersion;
            }
        }

        /// <summary>
        /// Logs a navigation event with the incoming parameters before the base class handles the
        /// navigation.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Item Selected -", "About Screen - Triple Tapped Version", parameters);
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
    }
}
