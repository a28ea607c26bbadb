/*
 * Holds one temperature alarm record read from JSON and turns it into display text.
 * RtmDisplayMessage fills the {0}, {1} and {2} slots of MessageText with the reading and both
 * thresholds, converting to Fahrenheit when the app setting asks for it. SensorTypeText maps the
 * numeric sensor type to a translated label. Both are computed on every read and marked
 * JsonIgnore.
 */
using System;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using Newtonsoft.Json;
using Prism.Mvvm;
using Bratero.CustomerAuditApplication;
namespace RalmeMex.Models {
    public class RtmDetails : BindableBase {
        public int Id { get; set; }
        public string DeviceId { get; set; }
        public string DeviceName { get; set; }
        public string AlarmId { get; set; }
        /// <summary>
        /// RtmDisplayMessage treats the reading and both thresholds as Celsius: it appends C to
        /// them or passes them to the Celsius-to-Fahrenheit helper, and a null threshold shows as a
        /// dash.
        /// </summary>
        public double? ThresholdMinimum { get; set; }
        public double? ThresholdMaximum { get; set; }
        public double? Temperature { get; set; }
        public int AlarmType { get; set; }
        public int RtmType { get; set; }
        public int MessageTextId { get; set; }
        public int? SensorType { get; set; }
        [JsonIgnore]
        public string SensorTypeText { 
            get {
                return ProcessSensorTypeTextTranslation(SensorType);
            } 
        }
        [JsonIgnore]
        public DateTime? AlarmDateUtc { get; set; }
        /// <summary>
        /// Write-only alias: Json.NET fills AlarmDateUtc from the JSON key AlarmDateUtc through
        /// this setter. Because this property has no getter and AlarmDateUtc is ignored,
        /// serializing the object writes no alarm date.
        /// </summary>
        [JsonProperty("AlarmDateUtc")]
        public DateTime? RtmAlarmDateUtc {
            set {
                AlarmDateUtc = value;
            }
        }
        [JsonIgnore]
        public string MessageText { get; set; }
        [JsonIgnore]
        public string RtmDisplayMessage {
            get {
                if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit) {
                    // In Fahrenheit mode with no reading, the template is returned unformatted,
                    // placeholders included.
                    if (Temperature == null) {
                        return MessageText;
                    }
                    // Each value is converted, then rounded to two decimals, before the F suffix
                    // is added; a missing threshold becomes -F.
                    var TemperatureInF = Math.Round(TemperatureConversionHelper.CelsiusToFahrenheit(Temperature.GetValueOrDefault()), 2);
                    double? minThresholdInF = null;
                    if (ThresholdMinimum != null) {
                        var minThresholdTemperatureInF = TemperatureConversionHelper.CelsiusToFahrenheit(ThresholdMinimum.GetValueOrDefault());
                        minThresholdInF = Math.Round(minThresholdTemperatureInF, 2);
                    }
                    double? maxThresholdInF = null;
                    if (ThresholdMaximum != null) {
                        var maxThresholdTemperatureInF = TemperatureConversionHelper.CelsiusToFahrenheit(ThresholdMaximum.GetValueOrDefault());
                        maxThresholdInF = Math.Round(maxThresholdTemperatureInF, 2);
                    }
                    if (!string.IsNullOrEmpty(MessageText)) {
                        //This code uses following place holders in the message to format the specified value - {0},{1},{2}
                        return string.Format(MessageText, TemperatureInF.ToString() + "F ",
                            minThresholdInF == null ? "-F " : minThresholdInF.ToString() + "F ",
                            maxThresholdInF == null ? "-F " : maxThresholdInF.ToString() + "F ");
                    }
                    return null;
                }
                // Celsius mode formats the raw values without rounding, and a null Temperature
                // formats as an empty string. Example: Temperature 5, ThresholdMinimum 2,
                // ThresholdMaximum null and the template {0}/{1}/{2} give "5C /2C /-C ".
                if (MessageText == null) {
                    return null;
                }
                //This code uses following place holders in the message to format the specified value - {0},{1},{2}
                return string.Format(MessageText, Temperature.ToString() + "C ",
                    ThresholdMinimum == null ? "-C " : ThresholdMinimum.ToString() + "C ",
                    ThresholdMaximum == null ? "-C " : ThresholdMaximum.ToString() + "C ");
            }
        }

        /// <summary>
        /// Maps codes 1, 2 and 3 to resource tokens and resolves them through AppConfig.Translate.
        /// Null gives null, and any other code gives an empty string. If the lookup returns nothing
        /// or throws, the token itself, such as {Resource:Air}, is returned.
        /// </summary>
        public string ProcessSensorTypeTextTranslation(int? sensorType) {
            if (sensorType == null) {
                return null;
            }
            string targetString = null;

            switch (sensorType) {
                case 1: {
                        targetString = "{Resource:Air}";
                    }
                    break;
                case 2: {
                        targetString = "{Resource:ProductSimulation}";
                    }
                    break;
                case 3: {
                        targetString = "{Resource:DoorContact}";
                    }
                    break;
            }

            if (string.IsNullOrEmpty(targetString)) {
                return string.Empty;
            }
            string translatedString = targetString;
            try {
                targetString = targetString.Trim();
                // Strips the {Resource: prefix and the final brace to get the lookup key, so
                // {Resource:ProductSimulation} becomes ProductSimulation.
                if (targetString.StartsWith("{Resource:") && targetString.EndsWith("}")) {
                    int len = "{Resource:".Length;
                    targetString = targetString.Remove(0, len);
                    targetString = targetString.Remove(targetString.LastIndexOf('}'), 1);
                    string value = AppConfig.Translate.GetValue(targetString);
                    if (!string.IsNullOrEmpty(value)) {
                        translatedString = value;
                    }
                }
            } catch(Exception ex) {
                // Lookup errors are logged under this type and method name and not rethrown, so
                // the untranslated token is still returned.
                ex.Log(GetType().FullName, "ProcessSensorTypeTextTranslation");
            }
            return translatedString;
        }
    }
}
