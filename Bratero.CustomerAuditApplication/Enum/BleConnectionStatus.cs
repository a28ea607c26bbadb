namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// State of the link to a Bluetooth probe. ServiceFound (the Emerson probes) and
    /// BluetoothConnected (the Thermoworks probe) are those services' names for a link that is ready
    /// to read, so they are Connected, the state the screens and IsConnected look for.
    /// </summary>
    public enum BleConnectionStatus
    {
        NotConnected,
        NotFound,
        Connecting,
        Connected,
        Disconnecting,
        Disconnected,
        Pairing,
        Paired,
        ServiceFound = Connected,
        BluetoothConnected = Connected
    }
}
