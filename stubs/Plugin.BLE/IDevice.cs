// Stands in for Plugin.BLE.Abstractions.Contracts.IDevice.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IDevice
    {
        Guid Id { get; }

        string Name { get; }

        DeviceState State { get; }

        Task<IReadOnlyList<IService>> GetServicesAsync(CancellationToken cancellationToken = default);
    }
}
