// Part of the Plugin.BLE stand-in: a characteristic read from ble-devices.json. A read gives its
// value; after StartUpdatesAsync it notifies each "notify" entry in turn, one every intervalMs (only
// its value when it lists none); a write keeps the bytes written as its value.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    internal class FileCharacteristic : ICharacteristic
    {
        private readonly List<byte[]> _notifications;
        private readonly int _intervalMs;
        private CancellationTokenSource _updates;

        public FileCharacteristic(Guid id, byte[] value, List<byte[]> notifications, int intervalMs)
        {
            Id = id;
            Value = value;
            _notifications = notifications.Count > 0 || value == null ? notifications : new List<byte[]> { value };
            _intervalMs = intervalMs;
        }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public Guid Id { get; }

        public byte[] Value { get; private set; }

        public bool CanRead => true;

        public Task<byte[]> ReadAsync() => Task.FromResult(Value);

        public Task<bool> WriteAsync(byte[] data)
        {
            Value = data;
            return Task.FromResult(true);
        }

        public Task StartUpdatesAsync()
        {
            StopUpdatesAsync();
            var updates = new CancellationTokenSource();
            _updates = updates;
            Task.Run(async () =>
            {
                foreach (var notification in _notifications)
                {
                    await Task.Delay(_intervalMs, updates.Token);
                    Value = notification;
                    ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
                }
            }, updates.Token);
            return Task.CompletedTask;
        }

        public Task StopUpdatesAsync()
        {
            _updates?.Cancel();
            _updates = null;
            return Task.CompletedTask;
        }
    }
}
