/*
 * Fetches device configuration from the server or the local database, assigns a device to a store,
 * and loads a store's departments and custom checklist icons.
 */
using RalmeMex.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface IDeviceConfigurationsService : IBaseDataService
    {
        /// <summary>
        /// existingConfiguration defaults to null and isDeviceId defaults to true.
        /// </summary>
        Task<DeviceConfiguration> GetAllDeviceConfigurationFromServerAsync(string identifier, DeviceConfiguration existingConfiguration = null, bool isDeviceId = true);

        Task SetStoreAssignment(string deviceId, string locationIdentifier);

        Task<List<Department>> GetAllDepartmentsOfCurrentStoreAsync(string locationId);

        Task GetChecklistCustomIconsOfCurrentStoreAsync(string locationId);

        DeviceConfiguration GetDeviceConfigFromLocalDB();
    }
}
