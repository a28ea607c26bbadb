// Stands in for Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs.
namespace Plugin.BLE.Abstractions.EventArgs
{
    public class DeviceErrorEventArgs : DeviceEventArgs
    {
    }
}
