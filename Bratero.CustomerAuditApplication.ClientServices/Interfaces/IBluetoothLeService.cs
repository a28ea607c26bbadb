/*
 * Declares the handler delegates and the contract for a Bluetooth LE service that scans, tracks
 * connection state, streams temperature and TPM readings and holds a temperature unit. A caller
 * starts a scan, follows progress through DeviceScanningStatusChanged and
 * DeviceConnectionStatusChanged, then starts updates and receives readings through the data
 * events. TemperatureDataUpdated and TPMDataUpdated share one handler type and one args type, so a
 * subscriber tells them apart only by the event it attached to.
 */
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.Enum;
using static RalmeMex.Common.AppConfig;

namespace Bratero.CustomerAuditApplication.ClientServices.Interfaces
{
    public delegate void DataUpdatedEventHandler(object sender, DataUpdatedEventArgs e);

    public delegate void DeviceConnectionStatusChangedEventHandler(object sender, ConnectionStatusChangedEventArgs e);

    public delegate void DeviceScanningStatusChangedEventHandler(object sender, ScanningStatusChangedEventArgs e);

    public delegate void TemperatureScaleChangedEventHandler(object sender, TemperatureScaleChangedEventArgs e);

    public delegate void BluetoothStateChangedEventHandler(object sender, BluetoothStateChangedEventArgs e);

    public interface IBluetoothLeService
    {
        BleConnectionStatus ConnectionStatus { get; }
        bool IsConnected { get; }
        bool IsScanning { get; }
        bool IsOn { get; }
        Task StartScanningForDevices();
        string ConnectedDeviceName { get; }
        void StopScanningForDevices();
        Task Disconnect();
        Task StartSendingUpdates();
        Task StartSendingUpdatesAsync();
        Task StopSendingUpdates();

        int TemperatureChangeDelayInMS { get; }
        TemperatureMeasurementUnits TemperatureScale { get; set; }

        event DataUpdatedEventHandler TemperatureDataUpdated;

        event DataUpdatedEventHandler TPMDataUpdated;

        event DeviceConnectionStatusChangedEventHandler DeviceConnectionStatusChanged;

        event DeviceScanningStatusChangedEventHandler DeviceScanningStatusChanged;

        event TemperatureScaleChangedEventHandler TemperatureScaleChanged;

        event BluetoothStateChangedEventHandler BluetoothStateChanged;

        /// <summary>
        /// Cleanup is asynchronous and the interface does not implement IDisposable, so a using
        /// statement cannot release it; callers must await Dispose themselves.
        /// </summary>
        Task Dispose();

        Task ReadValueAsync();
    }
}
