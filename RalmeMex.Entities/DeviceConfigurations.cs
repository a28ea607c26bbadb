/*
 * Holds the settings for one device, keyed by DeviceId so each device has at most one row. It
 * combines low and high temperature bounds for four food stages, session and recurrence timing,
 * many on/off feature switches, pyrometer defaults, red, yellow and green threshold bands with
 * their colour codes, and language, contact and product activation fields.
 */
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class DeviceConfigurations
    {
        [PrimaryKey]
        public string DeviceId { get; set; }
        public string LocationId { get; set; }
        public string LocationName { get; set; }
        public double CookingLowTemperature { get; set; }
        public double CookingHighTemperature { get; set; }
        public double HotHoldingLowTemperature { get; set; }
        public double HotHoldingHighTemperature { get; set; }
        public double CoolingLowTemperature { get; set; }
        public double CoolingHighTemperature { get; set; }
        public double ColdHoldingLowTemperature { get; set; }
        public double ColdHoldingHighTemperature { get; set; }
        /// <summary>
        /// SessionDuration and AutoRecurringWaitMinutes are nullable, so null means no value was
        /// given, which differs from zero.
        /// </summary>
        public double? SessionDuration { get; set; }
        public int? AutoRecurringWaitMinutes { get; set; }

        public bool EnableBluetoothTemperatureDevice { get; set; }
        public bool EnableCriticalItemDisplay { get; set; }
        public bool MeasureButtonStart { get; set; }
        public bool CheckVersion { get; set; }
        public bool HideComplianceMetrics { get; set; }
        public bool RetainPyrometerConnection { get; set; }
        public bool EnableComments { get; set; }
        public bool EnableClearChecklist { get; set; }
        public bool EnableResetBYOD { get; set; }
        public bool EnableUserManagement { get; set; }
        public bool RegenListWithPreferredRange { get; set; }
        public bool HideChecklistSubmitted { get; set; }
        public bool LargeTempTextIsOn { get; set; }
        public bool EnableCustomerPortalForReports { get; set; }

        public string DefaultPyrometer { get; set; }
        public string DefaultPyrometerV2 { get; set; }
        public string DefaultPyrometerV3 { get; set; }

        /// <summary>
        /// RtmType starts at 2 for a new instance; sqlite-net sets it from the stored column when a
        /// row is read, so the default only matters for objects built in code.
        /// </summary>
        public int RtmType { get; set; } = 2;
        public string TemperatureScaleDisplay { get; set; }
        public bool EnableDailyPendingChecklist { get; set; }
        /// <summary>
        /// The six band limits are decimal rather than double, so edges such as 0.1 keep their
        /// exact value; note that minimum and maximum are declared in mixed order for yellow and
        /// red.
        /// </summary>
        public decimal GreenMinimum { get; set; }
        public decimal GreenMaximum { get; set; }
        public decimal YellowMaximum { get; set; }
        public decimal YellowMinimum { get; set; }
        public decimal RedMaximum { get; set; }
        public decimal RedMinimum { get; set; }

        /// <summary>
        /// Colour codes are free strings, paired by name with the bands above.
        /// </summary>
        public string RedColorCode { get; set; }
        public string YellowColorCode { get; set; }
        public string GreenColorCode { get; set; }

        public string DefaultLanguage { get; set; }
        public bool EnableSendUsMessageCheckbox { get; set; }
        public string SendUsMessageUrl { get; set; }
        public bool EnablePhoneNumber { get; set; }
        public string PhoneNumberId { get; set; }
        public string PhoneNumber { get; set; }       
        public bool EnableInStoreService { get; set; }
        public bool ProductActivationCheckbox { get; set; }
        public string ProductCompanyName { get; set; }
        public string ProductActivationKey { get; set; }
        public bool EnableRtm { get; set; }
    }
}
