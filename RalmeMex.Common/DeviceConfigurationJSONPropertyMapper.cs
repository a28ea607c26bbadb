/*
 * Holds the JSON property names of the device configuration object: location, configured
 * languages, temperature bounds for cooking, hot holding, cooling and cold holding, session and
 * batch durations, feature switches, color band limits, contact settings and activation details.
 * Every value except LocationId comes from nameof and equals its constant name, so renaming a
 * constant renames the key. As const fields, the values are compiled into each caller, so a
 * changed value takes effect only after the callers are rebuilt.
 */
namespace RalmeMex.Common
{
    public static class DeviceConfigurationJSONPropertyMapper
    {
        public const string DeviceConfiguration = nameof(DeviceConfiguration);
        public const string DeviceId = nameof(DeviceId);
        /// <summary>
        /// LocationId maps to LocationIdentifier; it is the only key here that differs from its
        /// constant name.
        /// </summary>
        public const string LocationId = "LocationIdentifier";
        public const string LocationName = nameof(LocationName);
        public const string ConfiguredLanguages = nameof(ConfiguredLanguages);
        /// <summary>
        /// The temperature bounds come in low and high pairs for each of four stages.
        /// </summary>
        public const string CookingLowTemperature = nameof(CookingLowTemperature);
        public const string CookingHighTemperature = nameof(CookingHighTemperature);
        public const string HotHoldingLowTemperature = nameof(HotHoldingLowTemperature);
        public const string HotHoldingHighTemperature = nameof(HotHoldingHighTemperature);
        public const string CoolingLowTemperature = nameof(CoolingLowTemperature);
        public const string CoolingHighTemperature = nameof(CoolingHighTemperature);
        public const string ColdHoldingLowTemperature = nameof(ColdHoldingLowTemperature);
        public const string ColdHoldingHighTemperature = nameof(ColdHoldingHighTemperature);
        public const string AutoRecurringWaitMinutes = nameof(AutoRecurringWaitMinutes);
        public const string SessionDuration = nameof(SessionDuration);
        public const string EnableBluetoothTemperatureDevice = nameof(EnableBluetoothTemperatureDevice);
        public const string EnableCriticalItemDisplay = nameof(EnableCriticalItemDisplay);
        public const string ChecklistLoadThreshold = nameof(ChecklistLoadThreshold);
        public const string TemperatureScaleDisplay = nameof(TemperatureScaleDisplay);
        public const string BluetoothTemperatureAutoLock = nameof(BluetoothTemperatureAutoLock);
        public const string BatchChecklistDuration = nameof(BatchChecklistDuration);
        public const string MeasureButtonStart = nameof(MeasureButtonStart);
        public const string CheckVersion = nameof(CheckVersion);
        public const string HideComplianceMetrics = nameof(HideComplianceMetrics);
        public const string HideChecklistSubmitted= nameof(HideChecklistSubmitted);
        public const string RetainPyrometerConnection= nameof(RetainPyrometerConnection);
        public const string EnableComments= nameof(EnableComments);
        public const string EnableClearChecklist = nameof(EnableClearChecklist);
        public const string EnableResetBYOD = nameof(EnableResetBYOD);
        public const string EnableUserManagement = nameof(EnableUserManagement);
        public const string RegenListWithPreferredRange= nameof(RegenListWithPreferredRange);
        public const string LargeTempTextIsOn= nameof(LargeTempTextIsOn);
        /// <summary>
        /// This key and EnableCustomerPortalForReports below differ only in the case of one letter,
        /// so they are two separate keys, and a case-sensitive JSON reader matches each to a
        /// different property.
        /// </summary>
        public const string EnableCustomerPortalforReports = nameof(EnableCustomerPortalforReports );
        /// <summary>
        /// The three default pyrometer keys are separate strings, so each is read and written on
        /// its own.
        /// </summary>
        public const string DefaultPyrometer = nameof(DefaultPyrometer);
        public const string DefaultPyrometerV2 = nameof(DefaultPyrometerV2);
        public const string DefaultPyrometerV3 = nameof(DefaultPyrometerV3);

        public const string EnableCustomerPortalForReports = nameof(EnableCustomerPortalForReports);

        public const string EnableDailyPendingChecklist = nameof(EnableDailyPendingChecklist);

        /// <summary>
        /// Green, Yellow and Red each have a minimum and a maximum key, and the three color code
        /// keys follow them.
        /// </summary>
        public const string GreenMinimum = nameof(GreenMinimum);
        public const string GreenMaximum = nameof(GreenMaximum);
        public const string YellowMaximum = nameof(YellowMaximum);
        public const string YellowMinimum = nameof(YellowMinimum);
        public const string RedMaximum = nameof(RedMaximum);
        public const string RedMinimum = nameof(RedMinimum);
        public const string RedColorCode = nameof(RedColorCode);
        public const string YellowColorCode = nameof(YellowColorCode);
        public const string GreenColorCode = nameof(GreenColorCode);
        /// <summary>
        /// DefaultLanguage and the send-us-message, phone number and in-store service keys all
        /// equal their constant names.
        /// </summary>
        public const string DefaultLanguage = nameof(DefaultLanguage);
        public const string EnableSendUsMessageCheckbox = nameof(EnableSendUsMessageCheckbox);
        public const string SendUsMessageUrl = nameof(SendUsMessageUrl);
        public const string EnablePhoneNumber = nameof(EnablePhoneNumber);
        public const string PhoneNumberId = nameof(PhoneNumberId);
        public const string PhoneNumber = nameof(PhoneNumber);
        public const string EnableInStoreService = nameof(EnableInStoreService);
        public const string IsClockStatusEnabled = nameof(IsClockStatusEnabled);
        /// <summary>
        /// The last group holds RtmType, ChecklistDetailsReport, ProductActivation with CompanyName
        /// and ActivationKey, and EnableRtm.
        /// </summary>
        public const string RtmType = nameof(RtmType);
        public const string ChecklistDetailsReport = nameof(ChecklistDetailsReport);
        public const string ProductActivation = nameof(ProductActivation);
        public const string CompanyName = nameof(CompanyName);
        public const string ActivationKey = nameof(ActivationKey);
        public const string EnableRtm = nameof(EnableRtm);
        
    }
}
