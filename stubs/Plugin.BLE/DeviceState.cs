// Stands in for Plugin.BLE.Abstractions.DeviceState.
namespace Plugin.BLE.Abstractions
{
    public enum DeviceState
    {
        Disconnected,
        Connected
    }
}
