/*
 * Maps a device class key to a translated display name; the static import brings Translate into
 * scope.
 */
using static RalmeMex.Common.AppConfig;

namespace RalmeMex.Models
{
    public class BluetoothDevice
    {
        /// <summary>
        /// Only the getter writes this field, and it keeps the last computed name.
        /// </summary>
        private string _bluetoothDeviceName;
        /// <summary>
        /// Recomputed on every read from ClassKey, with exact, case-sensitive matching: "TESTO"
        /// yields Translate.GetValue("TESTO"), while "testo" or null falls to the default and gives
        /// an empty string.
        /// </summary>
        public string BluetoothDeviceName
        {
            get
            {
                switch (ClassKey)
                {
                    case "TMD":
                        _bluetoothDeviceName = Translate.GetValue("TMD");
                        break;
                    case "TESTO":
                        _bluetoothDeviceName = Translate.GetValue("TESTO");
                        break;
                    // The key containing a space maps to an underscored translation key.
                    case "THERMOWORKS BLUE":
                        _bluetoothDeviceName = Translate.GetValue("THERMOWORKS_BLUE");
                        break;
                    case "EMERSON":
                        _bluetoothDeviceName = Translate.GetValue("EMERSON");
                        break;
                    default:
                        _bluetoothDeviceName = string.Empty;
                        break;
                }
                return _bluetoothDeviceName;
            }
        }
        public string ClassKey { get; set; }
    }
}
