/*
 * Holds the settings a device reads from and writes to JSON through Json.NET. Json.NET calls the
 * public constructor first, so the property initializers and the constructor body set defaults,
 * and only keys present in the JSON overwrite them. Feature switches default to true where an
 * initializer says so and to false otherwise, and the four temperature pairs start at gauge bounds
 * from TemperatureRange. Most entries use NullValueHandling.Ignore, which skips a JSON null on
 * read and drops a null value on write, so a null never replaces a default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RalmeMex.Common;

namespace RalmeMex.Models
{
    public class DeviceConfiguration
    {
        /// <summary>
        /// A JSON null for this or any other Ignore-marked bool is skipped, so the property keeps
        /// its true default and only an explicit false turns it off; on write a bool is never null,
        /// so it is always emitted.
        /// </summary>
        [JsonProperty("EnableBluetoothTemperatureDevice", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableBluetoothTemperatureDevice { get; set; } = true;

        [JsonProperty("EnableCriticalItemDisplay", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableCriticalItemDisplay { get; set; } = true;

        [JsonProperty("BluetoothTemperatureAutoLock", NullValueHandling = NullValueHandling.Ignore)]
        public bool BluetoothTemperatureAutoLock { get; set; } = true;

        [JsonProperty("EnableComments", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableComments { get; set; } = true;

        [JsonProperty("EnableClearChecklist", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableClearChecklist { get; set; } = true;

        [JsonProperty("EnableResetBYOD", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableResetBYOD { get; set; } = true;

        [JsonProperty("EnableUserManagement", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableUserManagement { get; set; } = true;

        [JsonProperty("RegenListWithPreferredRange", NullValueHandling = NullValueHandling.Ignore)]
        public bool RegenListWithPreferredRange { get; set; } = true;

        /// <summary>
        /// The three pyrometer settings share one fixed default name; a missing or null key leaves
        /// it in place, and a null set in code is left out on write.
        /// </summary>
        [JsonProperty("DefaultPyrometer", NullValueHandling = NullValueHandling.Ignore)]
        public string DefaultPyrometer { get; set; } = "EMERSON";

        [JsonProperty("DefaultPyrometerV2", NullValueHandling = NullValueHandling.Ignore)]
        public string DefaultPyrometerV2 { get; set; } = "EMERSON";

        [JsonProperty("DefaultPyrometerV3", NullValueHandling = NullValueHandling.Ignore)]
        public string DefaultPyrometerV3 { get; set; } = "EMERSON";

        [JsonProperty("DefaultLanguage", NullValueHandling = NullValueHandling.Ignore)]
        public string DefaultLanguage { get; set; } = "en-US";

        /// <summary>
        /// Cold holding takes the cold gauge bounds, while cooling, hot holding and cooking all
        /// take the same hot gauge bounds, so those three pairs match until the JSON sets them;
        /// this runs before deserialization fills any key.
        /// </summary>
        public DeviceConfiguration()
        {
            ColdHoldingLowTemperature = TemperatureRange.Gauge_Low_Cold_Temperature;
            ColdHoldingHighTemperature = TemperatureRange.Gauge_High_Cold_Temperature;
            CoolingLowTemperature = TemperatureRange.Gauge_Low_Hot_Temperature;
            CoolingHighTemperature = TemperatureRange.Gauge_High_Hot_Temperature;
            HotHoldingLowTemperature = TemperatureRange.Gauge_Low_Hot_Temperature;
            HotHoldingHighTemperature = TemperatureRange.Gauge_High_Hot_Temperature;
            CookingLowTemperature = TemperatureRange.Gauge_Low_Hot_Temperature;
            CookingHighTemperature = TemperatureRange.Gauge_High_Hot_Temperature;
        }

        [JsonProperty("DeviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// The JSON key is LocationIdentifier rather than the property name, so renaming the
        /// property keeps the wire format but changing the attribute string breaks it.
        /// </summary>
        [JsonProperty("LocationIdentifier")]
        public string LocationId { get; set; }

        [JsonProperty("LocationName")]
        public string LocationName { get; set; }
        
        /// <summary>
        /// Null when the key is absent; entries can be compared by language code, ignoring case,
        /// with LanguagesComparer.
        /// </summary>
        [JsonProperty("ConfiguredLanguages")]
        public List<Languages> ConfiguredLanguages { get; set; }

        /// <summary>
        /// JsonIgnore keeps this out of both reading and writing, so it stays null after
        /// deserialization until code assigns it.
        /// </summary>
        [JsonIgnore]
        public CustomTempGaugeSettings CustomTempGaugeSettings { get; set; }

        /// <summary>
        /// These eight doubles have no initializer, so they keep the constructor values when their
        /// keys are missing or null, and they are always written because a double is never null.
        /// </summary>
        [JsonProperty("CookingLowTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double CookingLowTemperature { get; set; }

        [JsonProperty("CookingHighTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double CookingHighTemperature { get; set; }

        [JsonProperty("HotHoldingLowTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double HotHoldingLowTemperature { get; set; }

        [JsonProperty("HotHoldingHighTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double HotHoldingHighTemperature { get; set; }

        [JsonProperty("CoolingLowTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double CoolingLowTemperature { get; set; }

        [JsonProperty("CoolingHighTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double CoolingHighTemperature { get; set; }

        [JsonProperty("ColdHoldingLowTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double ColdHoldingLowTemperature { get; set; }

        [JsonProperty("ColdHoldingHighTemperature", NullValueHandling = NullValueHandling.Ignore)]
        public double ColdHoldingHighTemperature { get; set; }

        /// <summary>
        /// These four nullable numbers and TemperatureScaleDisplay lack NullValueHandling, so a
        /// JSON null sets null, a missing key leaves null, and a null is written back out as an
        /// explicit null.
        /// </summary>
        [JsonProperty("SessionDuration")]
        public double? SessionDuration { get; set; }

        [JsonProperty("BatchChecklistDuration")]
        public int? BatchChecklistDuration { get; set; }

        [JsonProperty("AutoRecurringWaitMinutes")]
        public int? AutoRecurringWaitMinutes { get; set; }

        [JsonProperty("ChecklistLoadThreshold")]
        public double? ChecklistLoadThreshold { get; set; }

        [JsonProperty("TemperatureScaleDisplay")]
        public string TemperatureScaleDisplay { get; set; }

        /// <summary>
        /// From here on the bools have no initializer, so a missing or null key leaves them false.
        /// </summary>
        [JsonProperty("MeasureButtonStart", NullValueHandling = NullValueHandling.Ignore)]
        public bool MeasureButtonStart { get; set; }

        [JsonProperty("CheckVersion", NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckVersion { get; set; }

        [JsonProperty("HideComplianceMetrics", NullValueHandling = NullValueHandling.Ignore)]
        public bool HideComplianceMetrics { get; set; }

        [JsonProperty("HideChecklistSubmitted", NullValueHandling = NullValueHandling.Ignore)]
        public bool HideChecklistSubmitted { get; set; }

        [JsonProperty("RetainPyrometerConnection", NullValueHandling = NullValueHandling.Ignore)]
        public bool RetainPyrometerConnection { get; set; }

        [JsonProperty("EnableDailyPendingChecklist", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableDailyPendingChecklist { get; set; }

        [JsonProperty("LargeTempTextIsOn", NullValueHandling = NullValueHandling.Ignore)]
        public bool LargeTempTextIsOn { get; set; }

        [JsonProperty("EnableCustomerPortalForReports", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableCustomerPortalForReports { get; set; }

        /// <summary>
        /// The six band limits are decimals that stay 0 when their keys are absent or null, so
        /// every band spans 0 to 0 until values arrive; the color code strings beside them stay
        /// null.
        /// </summary>
        [JsonProperty("GreenMinimum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal GreenMinimum { get; set; }

        [JsonProperty("GreenMaximum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal GreenMaximum { get; set; }

        [JsonProperty("YellowMaximum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal YellowMaximum { get; set; }

        [JsonProperty("YellowMinimum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal YellowMinimum { get; set; }

        [JsonProperty("RedMaximum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal RedMaximum { get; set; }

        [JsonProperty("RedMinimum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal RedMinimum { get; set; }

        [JsonProperty("RedColorCode", NullValueHandling = NullValueHandling.Ignore)]
        public string RedColorCode { get; set; }

        [JsonProperty("YellowColorCode", NullValueHandling = NullValueHandling.Ignore)]
        public string YellowColorCode { get; set; }

        [JsonProperty("GreenColorCode", NullValueHandling = NullValueHandling.Ignore)]
        public string GreenColorCode { get; set; }

        [JsonProperty("EnableSendUsMessageCheckbox", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableSendUsMessageCheckbox { get; set; }

        [JsonProperty("SendUsMessageUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string SendUsMessageUrl { get; set; }

        [JsonProperty("EnablePhoneNumber", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnablePhoneNumber { get; set; }

        [JsonProperty("PhoneNumberId", NullValueHandling = NullValueHandling.Ignore)]
        public string PhoneNumberId { get; set; }

        [JsonProperty("PhoneNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string PhoneNumber { get; set; }

        [JsonProperty("EnableInStoreService", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableInStoreService { get; set; }

        [JsonProperty("IsClockStatusEnabled", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsClockStatusEnabled { get; set; }

        /// <summary>
        /// A plain int that stays 0 when its key is absent or null.
        /// </summary>
        [JsonProperty("RtmType", NullValueHandling = NullValueHandling.Ignore)]
        public int RtmType { get; set; }

        [JsonProperty("ChecklistDetailsReport", NullValueHandling = NullValueHandling.Ignore)]
        public bool ChecklistDetailsReport { get; set; }

        /// <summary>
        /// These three properties travel under different keys (ProductActivation, CompanyName and
        /// ActivationKey), so their C# names never appear in the JSON.
        /// </summary>
        [JsonProperty("ProductActivation", NullValueHandling = NullValueHandling.Ignore)]
        public bool ProductActivationCheckbox { get; set; }

        [JsonProperty("CompanyName", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductCompanyName { get; set; }

        [JsonProperty("ActivationKey", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductActivationKey { get; set; }

        [JsonProperty("EnableRtm", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableRtm { get; set; }
    }
}
