// Part of the Plugin.BLE stand-in: a scan reads ble-devices.json in the app data folder (no file, no
// devices; with the radio off, none either) and reports each device in it that is switched on, in the
// file's order, then runs until ScanTimeout or until it is stopped.
// The file is a list of devices ("on" is true unless given):
// [ { "name": "...", "id": "<guid>", "on": true, "services": [ { "id": "<guid>", "characteristics": [
//     { "id": "<guid>", "value": "<hex bytes read>", "notify": [ "<hex bytes>", ... ], "intervalMs": 1000 } ] } ] } ]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Xamarin.Essentials;

namespace Plugin.BLE
{
    internal class FileAdapter : IAdapter
    {
        private CancellationTokenSource _scanCancellation;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceConnected;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        public event EventHandler ScanTimeoutElapsed;

        public bool IsScanning { get; private set; }

        public int ScanTimeout { get; set; } = 10000;

        public ScanMode ScanMode { get; set; }

        public async Task StartScanningForDevicesAsync()
        {
            if (IsScanning)
            {
                return;
            }

            var cancellation = new CancellationTokenSource();
            _scanCancellation = cancellation;
            IsScanning = true;
            try
            {
                foreach (var device in LoadDevices())
                {
                    if (cancellation.IsCancellationRequested)
                    {
                        return;
                    }

                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                }

                await Task.Delay(ScanTimeout, cancellation.Token);
                IsScanning = false;
                ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
            }
            catch (TaskCanceledException)
            {
            }
            finally
            {
                if (_scanCancellation == cancellation)
                {
                    IsScanning = false;
                }
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            _scanCancellation?.Cancel();
            IsScanning = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Connecting a device that is already connected raises DeviceConnected again, and a null
        /// device throws DeviceConnectionException. Plugin.BLE returns at once for a connected
        /// device and throws ArgumentNullException for null.
        /// </summary>
        public Task ConnectToDeviceAsync(IDevice device)
        {
            if (!(device is FileDevice fileDevice))
            {
                throw new DeviceConnectionException(device?.Id ?? Guid.Empty, device?.Name, "The device was not found by this adapter.");
            }

            fileDevice.State = DeviceState.Connected;
            DeviceConnected?.Invoke(this, new DeviceEventArgs { Device = device });
            return Task.CompletedTask;
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            if (device is FileDevice fileDevice && fileDevice.State == DeviceState.Connected)
            {
                fileDevice.Disconnect();
                DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = device });
            }

            return Task.CompletedTask;
        }

        private static List<FileDevice> LoadDevices()
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, "ble-devices.json");
            if (!File.Exists(path) || !CrossBluetoothLE.Current.IsOn)
            {
                return new List<FileDevice>();
            }

            using (var document = JsonDocument.Parse(File.ReadAllText(path)))
            {
                return document.RootElement.EnumerateArray().Where(device => !device.TryGetProperty("on", out var on) || on.GetBoolean()).Select(device => new FileDevice(
                    Guid.Parse(device.GetProperty("id").GetString()),
                    device.GetProperty("name").GetString(),
                    Items(device, "services").Select(service => new FileService(
                        Guid.Parse(service.GetProperty("id").GetString()),
                        Items(service, "characteristics").Select(characteristic => new FileCharacteristic(
                            Guid.Parse(characteristic.GetProperty("id").GetString()),
                            Bytes(characteristic.TryGetProperty("value", out var value) ? value.GetString() : null),
                            Items(characteristic, "notify").Select(notify => Bytes(notify.GetString())).ToList(),
                            characteristic.TryGetProperty("intervalMs", out var interval) ? interval.GetInt32() : 1000)).ToList())).ToList())).ToList();
            }
        }

        private static IEnumerable<JsonElement> Items(JsonElement element, string name) =>
            element.TryGetProperty(name, out var items) ? items.EnumerateArray() : Enumerable.Empty<JsonElement>();

        private static byte[] Bytes(string hex) =>
            hex == null ? null : Convert.FromHexString(new string(hex.Where(Uri.IsHexDigit).ToArray()));
    }
}
