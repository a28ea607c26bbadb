// Stands in for Plugin.BLE.Abstractions.ConnectionInterval; only named by the Android head's own device type.
namespace Plugin.BLE.Abstractions
{
    public enum ConnectionInterval
    {
        Normal
    }
}
