namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// State of the link to a Bluetooth probe.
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
        ServiceFound,
        BluetoothConnected
    }
}
