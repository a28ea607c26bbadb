/*
 * Pairs a device id string with a time zone string.
 */
namespace RalmeMex.Models
{
    public class DeviceTimezoneObject
    {
        public string deviceId { get; set; }
        public string timeZone { get; set; }
    }
}
