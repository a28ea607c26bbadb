/*
 * Converts device configurations between the stored entity and the model, in both directions.
 */
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Mappers
{
    public interface IDeviceConfigurationMapper
    {
        Entities.DeviceConfigurations Map(
        RalmeMex.Models.DeviceConfiguration model);

        /// <summary>
        /// Fetches related table data by default.
        /// </summary>
        RalmeMex.Models.DeviceConfiguration Map(
        Entities.DeviceConfigurations entity,
        bool fetchRelatedTable = true);
    }
}
