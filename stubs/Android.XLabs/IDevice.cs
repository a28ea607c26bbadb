// Stands in for XLabs.Platform.Device.IDevice: the device the app runs on.
namespace XLabs.Platform.Device
{
    public interface IDevice
    {
    }
}
