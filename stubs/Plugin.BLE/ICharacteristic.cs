// Stands in for Plugin.BLE.Abstractions.Contracts.ICharacteristic.
using System;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface ICharacteristic
    {
        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        /// <summary>
        /// The last value read, written or notified.
        /// </summary>
        byte[] Value { get; }

        bool CanRead { get; }

        Task<byte[]> ReadAsync();

        Task<bool> WriteAsync(byte[] data);

        Task StartUpdatesAsync();

        Task StopUpdatesAsync();
    }
}
