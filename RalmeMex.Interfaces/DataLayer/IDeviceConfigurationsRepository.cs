using RalmeMex.Models;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface IDeviceConfigurationsRepository : IBaseRepository<Entities.DeviceConfigurations>
    {
        /// <summary>
        /// Keyed by deviceId; an existing configuration for that device is replaced rather than
        /// duplicated.
        /// </summary>
        void InsertOrReplace(string deviceId, DeviceConfiguration deviceConf);

        /// <summary>
        /// To fetch device configuration details
        /// </summary>
        /// <param name="deviceId">Unique device identification number</param>
        /// <returns>Details of a given device</returns>
        DeviceConfiguration FetchDeviceConfigurations(string deviceId);
    }
}
