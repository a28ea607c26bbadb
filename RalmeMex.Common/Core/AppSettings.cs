/*
 * Implements IAppSettings as a thin pass-through: each property reads and writes the matching
 * property of the static Core.Settings, except GeneralSettings, which goes to Helpers.Settings. No
 * value is cached, converted or checked here. All instances therefore share the same state, and a
 * write is visible at once to code that reads Settings directly, such as AppConfig's twelve-hour
 * offline check. Defaults, storage and null handling are whatever those Settings properties
 * provide.
 */
using System;

namespace RalmeMex.Common.Core
{
    /// <summary>
    /// IAppSettings over the kept settings in Settings; GeneralSettings is the one in
    /// Helpers.Settings.
    /// </summary>
    public class AppSettings : IAppSettings
    {
        /// <summary>
        /// A numeric value kept apart from the IsAppFirstRun flag; setting one here does not change
        /// the other.
        /// </summary>
        public int AppFirstRun
        {
            get => Settings.AppFirstRun;
            set => Settings.AppFirstRun = value;
        }

        public DateTime AppInstalledDate
        {
            get => Settings.AppInstalledDate;
            set => Settings.AppInstalledDate = value;
        }

        public string AppVersion
        {
            get => Settings.AppVersion;
            set => Settings.AppVersion = value;
        }

        public string AssignedCorporateIdentifier
        {
            get => Settings.AssignedCorporateIdentifier;
            set => Settings.AssignedCorporateIdentifier = value;
        }

        public string AssignedStoreIdentifier
        {
            get => Settings.AssignedStoreIdentifier;
            set => Settings.AssignedStoreIdentifier = value;
        }

        public string AssignedStoreName
        {
            get => Settings.AssignedStoreName;
            set => Settings.AssignedStoreName = value;
        }

        public string BluetoothDevice
        {
            get => Settings.BluetoothDevice;
            set => Settings.BluetoothDevice = value;
        }

        /// <summary>
        /// BYODDevice and StoreBasedDevice are separate flags, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        public bool BYODDevice
        {
            get => Settings.BYODDevice;
            set => Settings.BYODDevice = value;
        }

        /// <summary>
        /// Non-nullable, unlike the Last…MetaDataCheck times, so an unset value comes back as
        /// whatever default Settings supplies rather than null.
        /// </summary>
        public DateTime ChecklistUpdateTime
        {
            get => Settings.ChecklistUpdateTime;
            set => Settings.ChecklistUpdateTime = value;
        }

        public string DeviceId
        {
            get => Settings.DeviceId;
            set => Settings.DeviceId = value;
        }

        public double DeviceLatitude
        {
            get => Settings.DeviceLatitude;
            set => Settings.DeviceLatitude = value;
        }

        public double DeviceLongitude
        {
            get => Settings.DeviceLongitude;
            set => Settings.DeviceLongitude = value;
        }

        public DateTime EnteredBackgroundTime
        {
            get => Settings.EnteredBackgroundTime;
            set => Settings.EnteredBackgroundTime = value;
        }

        /// <summary>
        /// The only property that uses the Settings class in the Helpers namespace instead of
        /// Core.Settings, so it is kept apart from the rest.
        /// </summary>
        public string GeneralSettings
        {
            get => Helpers.Settings.GeneralSettings;
            set => Helpers.Settings.GeneralSettings = value;
        }

        public bool IsAppFirstRun
        {
            get => Settings.IsAppFirstRun;
            set => Settings.IsAppFirstRun = value;
        }

        public bool IsBluetoothDeviceChanged
        {
            get => Settings.IsBluetoothDeviceChanged;
            set => Settings.IsBluetoothDeviceChanged = value;
        }

        public bool IsChecklistPickerOpened
        {
            get => Settings.IsChecklistPickerOpened;
            set => Settings.IsChecklistPickerOpened = value;
        }

        public bool IsStoreAssignmentSubmitted
        {
            get => Settings.IsStoreAssignmentSubmitted;
            set => Settings.IsStoreAssignmentSubmitted = value;
        }

        public DateTime LastAutoSubmittedChecklistsDate
        {
            get => Settings.LastAutoSubmittedChecklistsDate;
            set => Settings.LastAutoSubmittedChecklistsDate = value;
        }

        /// <summary>
        /// Nullable times: null means no such check time is kept, and callers must handle that
        /// before using the value.
        /// </summary>
        public DateTime? LastBatchUpdateCheckListServiceMetaDataCheck
        {
            get => Settings.LastBatchUpdateCheckListServiceMetaDataCheck;
            set => Settings.LastBatchUpdateCheckListServiceMetaDataCheck = value;
        }

        public string LastBtDeviceGuid
        {
            get => Settings.LastBtDeviceGuid;
            set => Settings.LastBtDeviceGuid = value;
        }

        public DateTime? LastDeleteUpdateCheckListServiceMetaDataCheck
        {
            get => Settings.LastDeleteUpdateCheckListServiceMetaDataCheck;
            set => Settings.LastDeleteUpdateCheckListServiceMetaDataCheck = value;
        }

        /// <summary>
        /// The same value AppConfig.WasAppOfflineMoreThanTweleveHours reads: null makes that check
        /// false, a time 13 hours before now (UTC) makes it true and 11 hours makes it false, so
        /// writing here changes the offline status AppConfig reports.
        /// </summary>
        public DateTime? LastListUpdateCheckListServiceMetaDataCheck
        {
            get => Settings.LastListUpdateCheckListServiceMetaDataCheck;
            set => Settings.LastListUpdateCheckListServiceMetaDataCheck = value;
        }

        public DateTime LastManualSubmittedChecklistsDate
        {
            get => Settings.LastManualSubmittedChecklistsDate;
            set => Settings.LastManualSubmittedChecklistsDate = value;
        }

        public string LocalDbVersion
        {
            get => Settings.LocalDbVersion;
            set => Settings.LocalDbVersion = value;
        }

        /// <summary>
        /// A kept setting, distinct from AppConfig.LoggedInUser, the process-only value that
        /// AppConfigHelper exposes.
        /// </summary>
        public string LoggedInUsers
        {
            get => Settings.LoggedInUsers;
            set => Settings.LoggedInUsers = value;
        }

        public bool NotificationTokenSynced
        {
            get => Settings.NotificationTokenSynced;
            set => Settings.NotificationTokenSynced = value;
        }

        public string SelectedCulture
        {
            get => Settings.SelectedCulture;
            set => Settings.SelectedCulture = value;
        }

        /// <summary>
        /// Uses the enum nested in AppConfig, whose two values are Fahrenheit and Celsius;
        /// TemperatureConversionHelper converts between those scales.
        /// </summary>
        public AppConfig.TemperatureMeasurementUnits SelectedTemperatureScale
        {
            get => Settings.SelectedTemperatureScale;
            set => Settings.SelectedTemperatureScale = value;
        }

        public bool StoreBasedDevice
        {
            get => Settings.StoreBasedDevice;
            set => Settings.StoreBasedDevice = value;
        }

        public string UserLogin
        {
            get => Settings.UserLogin;
            set => Settings.UserLogin = value;
        }

        public string UserName
        {
            get => Settings.UserName;
            set => Settings.UserName = value;
        }

        public string UserRole
        {
            get => Settings.UserRole;
            set => Settings.UserRole = value;
        }

        /// <summary>
        /// UserSessionId and UserSessionToken are separate settings, and nothing here keeps them in
        /// step.
        /// </summary>
        public string UserSessionId
        {
            get => Settings.UserSessionId;
            set => Settings.UserSessionId = value;
        }

        public string UserSessionToken
        {
            get => Settings.UserSessionToken;
            set => Settings.UserSessionToken = value;
        }

        public bool UserSetTemperatureScale
        {
            get => Settings.UserSetTemperatureScale;
            set => Settings.UserSetTemperatureScale = value;
        }
    }
}
