/*
 * Persists app-wide state in Xamarin.Essentials Preferences, one key per property named after the
 * property itself, so values survive restarts and every read goes back to storage instead of a
 * cached copy. Plain scalar types pass straight through Preferences. The temperature scale is
 * stored as its int, the permission list as JSON text, and the nullable dates through two helpers
 * that tie null to a missing key. Container and the main-thread dispatcher are ordinary static
 * properties with no storage behind them. No property reads or writes another, so they can be used
 * in any order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Prism.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.Common.Core
{
    /// <summary>
    /// The app's kept settings, each stored in the platform preferences under its own name. Texts
    /// start empty, flags false, numbers 0 and dates at DateTime.MinValue; a nullable date with no
    /// value has no entry. Container and DeviceBeginInvokeOnMainThread are held for the process only.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Holds nothing until code outside this class assigns it; reads before then return null.
        /// </summary>
        public static IContainerProvider Container { get; set; }

        /// <summary>
        /// Because this is a settable delegate, work posted through it goes to whatever action was
        /// last assigned, and assigning null makes such calls throw.
        /// </summary>
        public static Action<Action> DeviceBeginInvokeOnMainThread { get; set; } = Device.BeginInvokeOnMainThread;

        /// <summary>
        /// True until the first start has finished.
        /// </summary>
        public static bool IsAppFirstRun
        {
            // Unlike the other flags this defaults to true, so a device with no stored entry
            // counts as a first run until something writes false.
            get => Preferences.Get(nameof(IsAppFirstRun), true);
            set => Preferences.Set(nameof(IsAppFirstRun), value);
        }

        /// <summary>
        /// Kept under its own key; this class never keeps it in step with IsAppFirstRun.
        /// </summary>
        public static int AppFirstRun
        {
            get => Preferences.Get(nameof(AppFirstRun), 0);
            set => Preferences.Set(nameof(AppFirstRun), value);
        }

        /// <summary>
        /// An int under its own key, independent of the text setting LocalDbVersion.
        /// </summary>
        public static int DBVersion
        {
            get => Preferences.Get(nameof(DBVersion), 0);
            set => Preferences.Set(nameof(DBVersion), value);
        }

        public static long DeeplinkingTokenExpiresIn
        {
            // The 0L default selects the long overload of Preferences.Get, and it must keep
            // matching the type the setter writes. Otherwise reads and writes go through different
            // overloads.
            get => Preferences.Get(nameof(DeeplinkingTokenExpiresIn), 0L);
            set => Preferences.Set(nameof(DeeplinkingTokenExpiresIn), value);
        }

        public static double DeviceLatitude
        {
            // 0 is both the default and a real latitude, so a read of 0 cannot tell "never set"
            // from the equator. The 0d literal keeps the double overload.
            get => Preferences.Get(nameof(DeviceLatitude), 0d);
            set => Preferences.Set(nameof(DeviceLatitude), value);
        }

        public static double DeviceLongitude
        {
            // As with latitude, 0 is both the default and the prime meridian.
            get => Preferences.Get(nameof(DeviceLongitude), 0d);
            set => Preferences.Set(nameof(DeviceLongitude), value);
        }

        public static AppConfig.TemperatureMeasurementUnits SelectedTemperatureScale
        {
            // Stored as the enum's int and read back with a cast, so no entry gives Fahrenheit. A
            // stored int outside the enum still casts without error, producing an undefined
            // member.
            get => (AppConfig.TemperatureMeasurementUnits)Preferences.Get(nameof(SelectedTemperatureScale), (int)AppConfig.TemperatureMeasurementUnits.Fahrenheit);
            set => Preferences.Set(nameof(SelectedTemperatureScale), (int)value);
        }

        /// <summary>
        /// Kept as JSON text; null when none are stored.
        /// </summary>
        public static List<Bratero.CustomerAuditApplication.SharedModels.Users.UserPermission> UserPermissions
        {
            // Each read parses the stored JSON again and returns a new list, so changes to that
            // list are not kept until the list is assigned back. Malformed stored text makes this
            // getter throw.
            get => JsonConvert.DeserializeObject<List<Bratero.CustomerAuditApplication.SharedModels.Users.UserPermission>>(Preferences.Get(nameof(UserPermissions), string.Empty));
            // A null list is written as empty text, which reads back as null. An empty list is
            // written as "[]" and reads back as an empty list.
            set => Preferences.Set(nameof(UserPermissions), value == null ? string.Empty : JsonConvert.SerializeObject(value));
        }

        public static string AppVersion
        {
            get => Preferences.Get(nameof(AppVersion), string.Empty);
            set => Preferences.Set(nameof(AppVersion), value);
        }

        public static string AssignedCorporateAccountId
        {
            get => Preferences.Get(nameof(AssignedCorporateAccountId), string.Empty);
            set => Preferences.Set(nameof(AssignedCorporateAccountId), value);
        }

        public static string AssignedCorporateIdentifier
        {
            get => Preferences.Get(nameof(AssignedCorporateIdentifier), string.Empty);
            set => Preferences.Set(nameof(AssignedCorporateIdentifier), value);
        }

        /// <summary>
        /// Only the current store is kept here; this class never copies the old value into
        /// PreviousAssignedStoreIdentifier when it changes.
        /// </summary>
        public static string AssignedStoreIdentifier
        {
            get => Preferences.Get(nameof(AssignedStoreIdentifier), string.Empty);
            set => Preferences.Set(nameof(AssignedStoreIdentifier), value);
        }

        public static string AssignedStoreName
        {
            get => Preferences.Get(nameof(AssignedStoreName), string.Empty);
            set => Preferences.Set(nameof(AssignedStoreName), value);
        }

        public static string BluetoothDevice
        {
            get => Preferences.Get(nameof(BluetoothDevice), string.Empty);
            set => Preferences.Set(nameof(BluetoothDevice), value);
        }

        public static string BrandSelectedLoginUrl
        {
            get => Preferences.Get(nameof(BrandSelectedLoginUrl), string.Empty);
            set => Preferences.Set(nameof(BrandSelectedLoginUrl), value);
        }

        public static string DeeplinkingToken
        {
            // Independent of DeeplinkingTokenExpiresIn and IsDeeplinking; writing the token
            // updates neither of them.
            get => Preferences.Get(nameof(DeeplinkingToken), string.Empty);
            set => Preferences.Set(nameof(DeeplinkingToken), value);
        }

        public static string DeviceId
        {
            get => Preferences.Get(nameof(DeviceId), string.Empty);
            set => Preferences.Set(nameof(DeviceId), value);
        }

        public static string FoodServiceIntelRole
        {
            // The role texts here are this device's stored values. SvcConfig has properties with
            // the same names, but this class never copies between them.
            get => Preferences.Get(nameof(FoodServiceIntelRole), string.Empty);
            set => Preferences.Set(nameof(FoodServiceIntelRole), value);
        }

        public static string FullName
        {
            get => Preferences.Get(nameof(FullName), string.Empty);
            set => Preferences.Set(nameof(FullName), value);
        }

        public static string JalvaviaClockStatus
        {
            get => Preferences.Get(nameof(JalvaviaClockStatus), string.Empty);
            set => Preferences.Set(nameof(JalvaviaClockStatus), value);
        }

        public static string LastBtDeviceGuid
        {
            // BluetoothDevice, LastBtDeviceGuid and IsBluetoothDeviceChanged each have their own
            // key, and writing one leaves the others as they were.
            get => Preferences.Get(nameof(LastBtDeviceGuid), string.Empty);
            set => Preferences.Set(nameof(LastBtDeviceGuid), value);
        }

        public static string LobsterInkRole
        {
            get => Preferences.Get(nameof(LobsterInkRole), string.Empty);
            set => Preferences.Set(nameof(LobsterInkRole), value);
        }

        public static string LocalDbVersion
        {
            // Text under its own key, separate from the int DBVersion.
            get => Preferences.Get(nameof(LocalDbVersion), string.Empty);
            set => Preferences.Set(nameof(LocalDbVersion), value);
        }

        public static string LoggedInUsers
        {
            get => Preferences.Get(nameof(LoggedInUsers), string.Empty);
            set => Preferences.Set(nameof(LoggedInUsers), value);
        }

        public static string PellaTorRole
        {
            get => Preferences.Get(nameof(PellaTorRole), string.Empty);
            set => Preferences.Set(nameof(PellaTorRole), value);
        }

        public static string PnPRole
        {
            get => Preferences.Get(nameof(PnPRole), string.Empty);
            set => Preferences.Set(nameof(PnPRole), value);
        }

        public static string PreviousAssignedStoreIdentifier
        {
            // Changes only when assigned directly.
            get => Preferences.Get(nameof(PreviousAssignedStoreIdentifier), string.Empty);
            set => Preferences.Set(nameof(PreviousAssignedStoreIdentifier), value);
        }

        public static string RoleGroup
        {
            get => Preferences.Get(nameof(RoleGroup), string.Empty);
            set => Preferences.Set(nameof(RoleGroup), value);
        }

        public static string SavedSelectedCulture
        {
            // SavedSelectedCulture, SelectedCulture and SelectedCultureChanged are three separate
            // keys, and none of their setters updates another.
            get => Preferences.Get(nameof(SavedSelectedCulture), string.Empty);
            set => Preferences.Set(nameof(SavedSelectedCulture), value);
        }

        public static string SelectedCulture
        {
            get => Preferences.Get(nameof(SelectedCulture), string.Empty);
            set => Preferences.Set(nameof(SelectedCulture), value);
        }

        public static string SelectedEnv
        {
            get => Preferences.Get(nameof(SelectedEnv), string.Empty);
            set => Preferences.Set(nameof(SelectedEnv), value);
        }

        public static string SelectedIDP
        {
            get => Preferences.Get(nameof(SelectedIDP), string.Empty);
            set => Preferences.Set(nameof(SelectedIDP), value);
        }

        public static string StoreTimeZone
        {
            get => Preferences.Get(nameof(StoreTimeZone), string.Empty);
            set => Preferences.Set(nameof(StoreTimeZone), value);
        }

        public static string UserLogin
        {
            get => Preferences.Get(nameof(UserLogin), string.Empty);
            set => Preferences.Set(nameof(UserLogin), value);
        }

        public static string UserName
        {
            get => Preferences.Get(nameof(UserName), string.Empty);
            set => Preferences.Set(nameof(UserName), value);
        }

        public static string UserPermission
        {
            // The key UserPermission differs by one letter from UserPermissions, which holds the
            // JSON list; they are separate entries.
            get => Preferences.Get(nameof(UserPermission), string.Empty);
            set => Preferences.Set(nameof(UserPermission), value);
        }

        public static string UserRole
        {
            get => Preferences.Get(nameof(UserRole), string.Empty);
            set => Preferences.Set(nameof(UserRole), value);
        }

        public static string UserSessionId
        {
            get => Preferences.Get(nameof(UserSessionId), string.Empty);
            set => Preferences.Set(nameof(UserSessionId), value);
        }

        public static string UserSessionToken
        {
            // An empty result means no token is stored. The token is kept in Preferences like
            // every other setting here.
            get => Preferences.Get(nameof(UserSessionToken), string.Empty);
            set => Preferences.Set(nameof(UserSessionToken), value);
        }

        public static bool AcknowledgedTimezoneMismatch
        {
            get => Preferences.Get(nameof(AcknowledgedTimezoneMismatch), false);
            set => Preferences.Set(nameof(AcknowledgedTimezoneMismatch), value);
        }

        public static bool BYODDevice
        {
            get => Preferences.Get(nameof(BYODDevice), false);
            set => Preferences.Set(nameof(BYODDevice), value);
        }

        public static bool IsBluetoothDeviceChanged
        {
            get => Preferences.Get(nameof(IsBluetoothDeviceChanged), false);
            set => Preferences.Set(nameof(IsBluetoothDeviceChanged), value);
        }

        public static bool IsChecklistPickerOpened
        {
            // Persisted like every flag here, so a true left from one run is still true after a
            // restart unless something writes false.
            get => Preferences.Get(nameof(IsChecklistPickerOpened), false);
            set => Preferences.Set(nameof(IsChecklistPickerOpened), value);
        }

        public static bool IsDeeplinking
        {
            get => Preferences.Get(nameof(IsDeeplinking), false);
            set => Preferences.Set(nameof(IsDeeplinking), value);
        }

        public static bool IsReportAvailable
        {
            get => Preferences.Get(nameof(IsReportAvailable), false);
            set => Preferences.Set(nameof(IsReportAvailable), value);
        }

        public static bool IsStoreAssignmentSubmitted
        {
            get => Preferences.Get(nameof(IsStoreAssignmentSubmitted), false);
            set => Preferences.Set(nameof(IsStoreAssignmentSubmitted), value);
        }

        public static bool IsTMDKitKat
        {
            get => Preferences.Get(nameof(IsTMDKitKat), false);
            set => Preferences.Set(nameof(IsTMDKitKat), value);
        }

        public static bool JITStoreBasedDevice
        {
            get => Preferences.Get(nameof(JITStoreBasedDevice), false);
            set => Preferences.Set(nameof(JITStoreBasedDevice), value);
        }

        public static bool NotificationTokenSynced
        {
            get => Preferences.Get(nameof(NotificationTokenSynced), false);
            set => Preferences.Set(nameof(NotificationTokenSynced), value);
        }

        public static bool SelectedCultureChanged
        {
            get => Preferences.Get(nameof(SelectedCultureChanged), false);
            set => Preferences.Set(nameof(SelectedCultureChanged), value);
        }

        public static bool StoreBasedDevice
        {
            get => Preferences.Get(nameof(StoreBasedDevice), false);
            set => Preferences.Set(nameof(StoreBasedDevice), value);
        }

        public static bool UserSetTemperatureScale
        {
            get => Preferences.Get(nameof(UserSetTemperatureScale), false);
            set => Preferences.Set(nameof(UserSetTemperatureScale), value);
        }

        public static DateTime AppInstalledDate
        {
            // MinValue stands for "no entry" and is earlier than any real date, so comparisons
            // treat a missing date as long past.
            get => Preferences.Get(nameof(AppInstalledDate), DateTime.MinValue);
            set => Preferences.Set(nameof(AppInstalledDate), value);
        }

        public static DateTime ChecklistUpdateTime
        {
            get => Preferences.Get(nameof(ChecklistUpdateTime), DateTime.MinValue);
            set => Preferences.Set(nameof(ChecklistUpdateTime), value);
        }

        public static DateTime EnteredBackgroundTime
        {
            get => Preferences.Get(nameof(EnteredBackgroundTime), DateTime.MinValue);
            set => Preferences.Set(nameof(EnteredBackgroundTime), value);
        }

        public static DateTime EnteredSleepModeTime
        {
            get => Preferences.Get(nameof(EnteredSleepModeTime), DateTime.MinValue);
            set => Preferences.Set(nameof(EnteredSleepModeTime), value);
        }

        public static DateTime LastAutoSubmittedChecklistsDate
        {
            get => Preferences.Get(nameof(LastAutoSubmittedChecklistsDate), DateTime.MinValue);
            set => Preferences.Set(nameof(LastAutoSubmittedChecklistsDate), value);
        }

        public static DateTime LastManualSubmittedChecklistsDate
        {
            get => Preferences.Get(nameof(LastManualSubmittedChecklistsDate), DateTime.MinValue);
            set => Preferences.Set(nameof(LastManualSubmittedChecklistsDate), value);
        }

        public static DateTime UserSessionExpiresAtUtc
        {
            // With no entry this reads as MinValue, which compares as already expired against any
            // current time.
            get => Preferences.Get(nameof(UserSessionExpiresAtUtc), DateTime.MinValue);
            set => Preferences.Set(nameof(UserSessionExpiresAtUtc), value);
        }

        public static DateTime? LastBatchUpdateCheckListServiceMetaDataCheck
        {
            // Null means the key is absent, so "never checked" stays distinct from any stored
            // time, including MinValue.
            get => GetNullableDate(nameof(LastBatchUpdateCheckListServiceMetaDataCheck));
            set => SetNullableDate(nameof(LastBatchUpdateCheckListServiceMetaDataCheck), value);
        }

        public static DateTime? LastDeleteUpdateCheckListServiceMetaDataCheck
        {
            get => GetNullableDate(nameof(LastDeleteUpdateCheckListServiceMetaDataCheck));
            set => SetNullableDate(nameof(LastDeleteUpdateCheckListServiceMetaDataCheck), value);
        }

        public static DateTime? LastFetchBluetoothCheck
        {
            get => GetNullableDate(nameof(LastFetchBluetoothCheck));
            set => SetNullableDate(nameof(LastFetchBluetoothCheck), value);
        }

        public static DateTime? LastListSubmitCheckListServiceMetaDataCheck
        {
            get => GetNullableDate(nameof(LastListSubmitCheckListServiceMetaDataCheck));
            set => SetNullableDate(nameof(LastListSubmitCheckListServiceMetaDataCheck), value);
        }

        public static DateTime? LastListUpdateCheckListServiceMetaDataCheck
        {
            get => GetNullableDate(nameof(LastListUpdateCheckListServiceMetaDataCheck));
            set => SetNullableDate(nameof(LastListUpdateCheckListServiceMetaDataCheck), value);
        }

        private static DateTime? GetNullableDate(string key)
        {
            // ContainsKey is checked first because Get alone returns its default for a missing key
            // and could not tell that from a stored MinValue. The MinValue passed here only
            // selects the DateTime overload.
            return Preferences.ContainsKey(key) ? Preferences.Get(key, DateTime.MinValue) : (DateTime?)null;
        }

        private static void SetNullableDate(string key, DateTime? value)
        {
            // Setting a time stores it, and the next read returns that time. Setting null removes
            // the entry, so the next read finds no key and returns null.
            if (value.HasValue)
            {
                Preferences.Set(key, value.Value);
            }
            else
            {
                // Removing the key, rather than storing a marker value, is what makes
                // GetNullableDate return null afterwards.
                Preferences.Remove(key);
            }
        }
    }
}
