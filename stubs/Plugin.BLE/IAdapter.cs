// Stands in for Plugin.BLE.Abstractions.Contracts.IAdapter.
using System;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceDiscovered;

        event EventHandler<DeviceEventArgs> DeviceConnected;

        event EventHandler<DeviceEventArgs> DeviceDisconnected;

        event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

        event EventHandler ScanTimeoutElapsed;

        bool IsScanning { get; }

        /// <summary>
        /// Milliseconds a scan runs before ScanTimeoutElapsed.
        /// </summary>
        int ScanTimeout { get; set; }

        ScanMode ScanMode { get; set; }

        Task StartScanningForDevicesAsync();

        Task StopScanningForDevicesAsync();

        Task ConnectToDeviceAsync(IDevice device);

        Task DisconnectDeviceAsync(IDevice device);
    }
}
