// Stands in for XLabs.Platform.Device.AndroidDevice: the device this runs on.
namespace XLabs.Platform.Device
{
    public class AndroidDevice : IDevice
    {
        public static IDevice CurrentDevice { get; } = new AndroidDevice();
    }
}
