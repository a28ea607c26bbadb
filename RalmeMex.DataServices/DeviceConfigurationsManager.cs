using System.Threading.Tasks;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Ioc;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// Holds the device configuration the app runs with, loaded from the server when it answers
    /// and from the local database otherwise.
    /// </summary>
    public static class DeviceConfigurationsManager
    {
        public static DeviceConfiguration Configuration { get; set; }

        private static IDeviceConfigurationsService Service => Settings.Container.Resolve<IDeviceConfigurationsService>();

        /// <summary>
        /// Fetches the configuration for the device (or, with isDeviceId false, for the location
        /// given as deviceId). At login on a store app the departments and checklist icons of the
        /// assigned store are downloaded too.
        /// </summary>
        public static async Task Initialize(string deviceId, bool isDeviceId = true, bool isLogin = true, bool isSpark = false)
        {
            var service = Service;
            var configuration = await service.GetAllDeviceConfigurationFromServerAsync(deviceId, Configuration, isDeviceId);
            Configuration = configuration ?? service.GetDeviceConfigFromLocalDB() ?? Configuration;
            if (isLogin && !isSpark && !string.IsNullOrEmpty(Settings.AssignedStoreIdentifier))
            {
                await DownloadDepartments();
                await GetChecklistCustomIconsOfCurrentStoreAsync(Settings.AssignedStoreIdentifier);
            }
        }

        public static async Task InitializeLocationConfiguration(string locationIdentifier)
        {
            var configuration = await Service.GetAllDeviceConfigurationFromServerAsync(locationIdentifier, Configuration, false);
            Configuration = configuration ?? Configuration;
        }

        public static Task GetChecklistCustomIconsOfCurrentStoreAsync(string locationId)
        {
            return Service.GetChecklistCustomIconsOfCurrentStoreAsync(locationId);
        }

        /// <summary>
        /// Downloads the assigned store's departments; the service stores them with their icons.
        /// </summary>
        public static Task DownloadDepartments()
        {
            return Service.GetAllDepartmentsOfCurrentStoreAsync(Settings.AssignedStoreIdentifier);
        }
    }
}
