/*
 * Asynchronous setup of device and location configuration, with the resulting DeviceConfiguration
 * exposed through a property.
 */
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Common.Core
{
    public interface IDeviceConfigurationsManagerHelper
    {
        /// <summary>
        /// When only deviceId is passed, isDeviceId and isLogin are true and isSpark is false.
        /// </summary>
        Task Initialize(string deviceId, bool isDeviceId = true, bool isLogin = true, bool isSpark = false);

        Task GetChecklistCustomIconsOfCurrentStoreAsync(string locationId);

        Task InitializeLocationConfiguration(string locationIdentifier);

        DeviceConfiguration Configuration { get; set; }
    }
}
