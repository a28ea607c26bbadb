/*
 * Declares the application's settings as one flat set of read-write properties: install and
 * version state, first-run flags, assigned corporate and store, Bluetooth device, device id and
 * coordinates, user identity and session fields, checklist sync and submission times, culture and
 * temperature scale. Implementations decide where values are kept, because the interface itself
 * supplies no storage or defaults.
 */
using System;

namespace RalmeMex.Common.Core
{
    public interface IAppSettings
    {
        /// <summary>
        /// AppFirstRun is an int kept beside the bool IsAppFirstRun; the two are separate members.
        /// </summary>
        int AppFirstRun { get; set; }
        DateTime AppInstalledDate { get; set; }
        string AppVersion { get; set; }
        string AssignedCorporateIdentifier { get; set; }
        string AssignedStoreIdentifier { get; set; }
        string AssignedStoreName { get; set; }
        string BluetoothDevice { get; set; }
        bool BYODDevice { get; set; }
        DateTime ChecklistUpdateTime { get; set; }
        string DeviceId { get; set; }
        double DeviceLatitude { get; set; }
        double DeviceLongitude { get; set; }
        DateTime EnteredBackgroundTime { get; set; }
        string GeneralSettings { get; set; }
        bool IsAppFirstRun { get; set; }
        bool IsBluetoothDeviceChanged { get; set; }
        bool IsChecklistPickerOpened { get; set; }        
        bool IsStoreAssignmentSubmitted { get; set; }
        DateTime LastAutoSubmittedChecklistsDate { get; set; }  
        /// <summary>
        /// These three check times are nullable and may hold null, whereas an unset non-nullable
        /// DateTime member defaults to DateTime.MinValue.
        /// </summary>
        DateTime? LastBatchUpdateCheckListServiceMetaDataCheck { get; set; }
        string LastBtDeviceGuid { get; set; }
        DateTime? LastDeleteUpdateCheckListServiceMetaDataCheck { get; set; }
        DateTime? LastListUpdateCheckListServiceMetaDataCheck { get; set; }
        DateTime LastManualSubmittedChecklistsDate { get; set; }
        string LocalDbVersion { get; set; }
        string LoggedInUsers { get; set; }
        bool NotificationTokenSynced { get; set; }
        string SelectedCulture { get; set; }
        /// <summary>
        /// Typed as AppConfig.TemperatureMeasurementUnits, not the TemperatureScaleEnum declared in
        /// RalmeMex.Common.Enums.
        /// </summary>
        AppConfig.TemperatureMeasurementUnits SelectedTemperatureScale { get; set; }
        bool StoreBasedDevice { get; set; }
        string UserLogin { get; set; }
        string UserName { get; set; }
        string UserRole { get; set; }
        string UserSessionId { get; set; }
        string UserSessionToken { get; set; }
        bool UserSetTemperatureScale { get; set; }
    }
}
