// Stands in for Plugin.BLE.Abstractions.Contracts.ScanMode.
namespace Plugin.BLE.Abstractions.Contracts
{
    public enum ScanMode
    {
        Balanced
    }
}
