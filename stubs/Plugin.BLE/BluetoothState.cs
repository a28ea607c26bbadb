// Stands in for Plugin.BLE.Abstractions.Contracts.BluetoothState.
namespace Plugin.BLE.Abstractions.Contracts
{
    public enum BluetoothState
    {
        On,
        Off
    }
}
