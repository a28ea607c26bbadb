// Part of the Plugin.BLE stand-in: a GATT service read from ble-devices.json.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    internal class FileService : IService
    {
        private readonly List<FileCharacteristic> _characteristics;

        public FileService(Guid id, List<FileCharacteristic> characteristics)
        {
            Id = id;
            _characteristics = characteristics;
        }

        public Guid Id { get; }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id) =>
            Task.FromResult<ICharacteristic>(_characteristics.Find(characteristic => characteristic.Id == id));

        public void StopUpdates() => _characteristics.ForEach(characteristic => characteristic.StopUpdatesAsync());
    }
}
