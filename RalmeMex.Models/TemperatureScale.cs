/*
 * Holds a temperature scale choice as a key plus a unit, and derives a translated display name
 * from the key on every read. The key and the unit are set independently, so nothing here keeps
 * them consistent.
 */
using static RalmeMex.Common.AppConfig;
namespace RalmeMex.Models {
    public class TemperatureScale {
        /// <summary>
        /// Only the TemperatureScaleName getter writes this field, and it overwrites it on every
        /// read.
        /// </summary>
        private string _temperatureScaleName;
        private string _classKey;
        private TemperatureMeasurementUnits _temperatureScaleUnit;

        /// <summary>
        /// Recomputed on every read from ClassKey; unknown keys give an empty name.
        /// </summary>
        public string TemperatureScaleName {
            get {
                switch (ClassKey) {
                    // Keys are matched exactly and case-sensitively.
                    case "FAHRENHEIT":
                        // The class key is also used as the translation key, so translation
                        // entries must carry these exact names.
                        _temperatureScaleName = Translate.GetValue("FAHRENHEIT");
                        break;
                    case "CELSIUS":
                        _temperatureScaleName = Translate.GetValue("CELSIUS");
                        break;
                    default:
                        _temperatureScaleName = string.Empty;
                        break;
                }
                return _temperatureScaleName;
            }
        }
        public string ClassKey {
            get { return _classKey; }
            set { _classKey = value; }
        }
        public TemperatureMeasurementUnits TemperatureScaleUnit {
            get { return _temperatureScaleUnit; }
            set { _temperatureScaleUnit = value; }
        }
    }
}
