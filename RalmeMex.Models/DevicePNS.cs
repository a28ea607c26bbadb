/*
 * Groups a numeric device id with its registration id, notification handle, tag list, platform and
 * device name.
 */
namespace RalmeMex.Models
{
    public class DevicePNS
    {
        public int DeviceId { get; set; }
        public string DeviceRegistrationId { get; set; }
        public string PNSHandle { get; set; }
        public string[] TagList { get; set; }
        public string Platform { get; set; }
        public string DeviceName { get; set; }
    }
}
