/*
 * Exposes the static DeviceConfigurationsManager through an instance of
 * IDeviceConfigurationsManagerHelper. Every member forwards its call directly and adds no logic of
 * its own. Because Configuration reads and writes the static value, a change made through any
 * instance is seen by all of them.
 */
using RalmeMex.DataServices;
using RalmeMex.Models;
using System.Threading.Tasks;

namespace RalmeMex.Common.Core
{
    public class DeviceConfigurationsManagerHelper : IDeviceConfigurationsManagerHelper
    {
        public DeviceConfiguration Configuration
        {
            get
            {
                return DeviceConfigurationsManager.Configuration;
            }
            set
            {
                DeviceConfigurationsManager.Configuration = value;
            }
        }

        /// <summary>
        /// Default argument values here apply only when the call is made through this class type;
        /// calls through the interface get the defaults the interface declares.
        /// </summary>
        public Task Initialize(string deviceId, bool isDeviceId = true, bool isLogin = true, bool isSpark = false)
        {
            return DeviceConfigurationsManager.Initialize(deviceId, isDeviceId, isLogin, isSpark);
        }

        public Task InitializeLocationConfiguration(string locationIdentifier)
        {
            return DeviceConfigurationsManager.InitializeLocationConfiguration(locationIdentifier);
        }

        public Task GetChecklistCustomIconsOfCurrentStoreAsync(string locationId)
        {

            return DeviceConfigurationsManager.GetChecklistCustomIconsOfCurrentStoreAsync(locationId);
        }
    }
}
