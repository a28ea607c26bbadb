// Stands in for Plugin.BLE.Abstractions.Contracts.IService.
using System;
using System.Threading.Tasks;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IService
    {
        Guid Id { get; }

        /// <summary>
        /// Gives null when the service has no characteristic with that id.
        /// </summary>
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }
}
