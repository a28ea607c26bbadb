// Part of the Plugin.BLE stand-in: a device read from ble-devices.json.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    internal class FileDevice : IDevice
    {
        private readonly List<FileService> _services;

        public FileDevice(Guid id, string name, List<FileService> services)
        {
            Id = id;
            Name = name;
            _services = services;
        }

        public Guid Id { get; }

        public string Name { get; }

        public DeviceState State { get; set; }

        public Task<IReadOnlyList<IService>> GetServicesAsync(CancellationToken cancellationToken = default)
        {
            IReadOnlyList<IService> services = State == DeviceState.Connected ? _services : new List<FileService>();
            return Task.FromResult(services);
        }

        public void Disconnect()
        {
            State = DeviceState.Disconnected;
            _services.ForEach(service => service.StopUpdates());
        }
    }
}
