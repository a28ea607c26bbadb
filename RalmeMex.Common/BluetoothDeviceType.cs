namespace RalmeMex.Common
{
    /// <summary>
    /// Uppercase string keys, one per Bluetooth device type; being const, changed values need
    /// dependent assemblies recompiled.
    /// </summary>
    public static class BluetoothDeviceType
    {
        public const string TMDKey = "TMD";
        public const string THERMOWORKS_BLUE_KEY = "THERMOWORKS BLUE";
        public const string Testo104IRBTKey = "TESTO 104-IR BT";
        public const string EmersonKey = "EMERSON";
    }
}
