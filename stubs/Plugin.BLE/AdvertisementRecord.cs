// Stands in for Plugin.BLE.Abstractions.AdvertisementRecord; only named by the Android head's own device type.
namespace Plugin.BLE.Abstractions
{
    public class AdvertisementRecord
    {
    }
}
