/*
 * Constant string keys for four Bluetooth device kinds, so callers share one spelling.
 */
namespace RalmeMex.Models
{
    public static class BluetoothDeviceType
    {
        public const string TestoKey = "TESTO";
        public const string TMDKey = "TMD";
        public const string THERMOWORKS_BLUE_KEY = "THERMOWORKS BLUE";
        public const string EmersonKey = "EMERSON";
    }
}
