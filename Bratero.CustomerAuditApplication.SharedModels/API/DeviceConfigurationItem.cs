/*
 * Holds one location's device settings, with every value, flag or number alike, kept as a string.
 * The constructor seeds a subset with defaults, so a caller or deserializer that leaves those
 * members unset still gets them, while every other string member starts null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.API
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Web.Api does serialize with camelCase")]
    public sealed class DeviceConfigurationItem
    {
        /// <summary>
        /// Defaults: flags such as critical item display, comments, clear checklist and user
        /// management start as "true", the clock status flag as "false", the temperature scale as
        /// "C", the language as "en-US", both pyrometer settings as "Emerson" and RtmType as "0".
        /// Temperature ranges, colour bands and contact settings get no default.
        /// </summary>
        public DeviceConfigurationItem()
        {
            this.EnableCriticalItemDisplay = "true";
            this.EnableBluetoothTemperatureDevice = "true";
            this.TemperatureScaleDisplay = "C";
            this.BluetoothTemperatureAutoLock = "true";
            this.EnableComments = "true";
            this.EnableClearChecklist = "true";
            this.EnableResetBYOD = "true";
            this.EnableUserManagement = "true";
            this.DefaultPyrometer = "Emerson";
            this.DefaultPyrometerV2 = "Emerson";
            this.DefaultLanguage = "en-US";
            this.IsClockStatusEnabled = "false";
            this.ChecklistDetailsReport = "true";
            this.RtmType = "0";
            // Starting with an empty list lets readers enumerate ConfiguredLanguages without a
            // null check, unless a caller later sets it to null.
            this.ConfiguredLanguages = new List<ConfiguredLanguage>();
        }

        public string LocationIdentifier { get; set; }

        public string LocationName { get; set; }

        /// <summary>
        /// Temperature limits are strings, so callers must parse them and decide what an empty or
        /// non-numeric value means; no range check is made here.
        /// </summary>
        public string ColdHoldingLowTemperature { get; set; }

        public string ColdHoldingHighTemperature { get; set; }

        public string HotHoldingLowTemperature { get; set; }

        public string HotHoldingHighTemperature { get; set; }

        public string CoolingLowTemperature { get; set; }

        public string CoolingHighTemperature { get; set; }

        public string CookingLowTemperature { get; set; }

        public string CookingHighTemperature { get; set; }

        public string AutoRecurringWaitMinutes { get; set; }

        public string SessionDuration { get; set; }

        /// <summary>
        /// Boolean settings are held as text such as "true" and "false", not bool, so any reader
        /// has to parse or compare the string.
        /// </summary>
        public string EnableCriticalItemDisplay { get; set; }

        public string EnableBluetoothTemperatureDevice { get; set; }

        public string TemperatureScaleDisplay { get; set; }

        public string BluetoothTemperatureAutoLock { get; set; }

        public string BatchChecklistDuration { get; set; }

        public string MeasureButtonStart { get; set; }

        public string EnableCustomerPortalForReports { get; set; }

        public string CheckVersion { get; set; }

        public string HideComplianceMetrics { get; set; }

        public string LargeTempTextIsOn { get; set; }

        public string RegenListWithPreferredRange { get; set; }

        public string HideChecklistSubmitted { get; set; }

        public string RetainPyrometerConnection { get; set; }

        public string EnableComments { get; set; }

        public string EnableClearChecklist { get; set; }

        public string EnableResetBYOD { get; set; }

        public string EnableUserManagement { get; set; }

        public string DefaultPyrometer { get; set; }

        public string DefaultPyrometerV2 { get; set; }

        public string EnableDailyPendingChecklist { get; set; }

        public List<ConfiguredLanguage> ConfiguredLanguages { get; set; }

        /// <summary>
        /// Green, yellow and red bands each have a minimum, maximum and colour code, all as text;
        /// nothing here checks that the bands are ordered or do not overlap.
        /// </summary>
        public string GreenMinimum { get; set; }
        public string GreenMaximum { get; set; }
        public string YellowMaximum { get; set; }
        public string YellowMinimum { get; set; }
        public string RedMaximum { get; set; }
        public string RedMinimum { get; set; }
        public string RedColorCode { get; set; }
        public string YellowColorCode { get; set; }
        public string GreenColorCode { get; set; }

        public string DefaultLanguage { get; set; }

        public string IsClockStatusEnabled { get; set; }

        public string EnableSendUsMessageCheckbox { get; set; }
        public string SendUsMessageUrl { get; set; }

        public string EnablePhoneNumber { get; set; }
        public string PhoneNumberId { get; set; }
        public string PhoneNumber { get; set; }

        public string EnableInStoreService { get; set; }

        public string ChecklistDetailsReport { get; set; }

        public string RtmType { get; set; }
    }
}
