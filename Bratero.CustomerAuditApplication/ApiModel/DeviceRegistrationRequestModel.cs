using Bratero.CustomerAuditApplication.Enum;

namespace Bratero.CustomerAuditApplication.ApiModel
{
    /// <summary>
    /// Registers the device's push handle and tags with the notification service.
    /// </summary>
    public class DeviceRegistrationRequestModel
    {
        public string PNSHandle { get; set; }

        public string Platform { get; set; }

        public string[] TagList { get; set; }

        public string DeviceName { get; set; }

        public string DeviceRegistrationId { get; set; }

        public MobileApplicationEnum MobileApplication { get; set; }

        public string UserId { get; set; }
    }
}
