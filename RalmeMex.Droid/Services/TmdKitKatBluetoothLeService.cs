/*
 * Connects to a TMD thermometer over classic Bluetooth RFCOMM and turns its readings into
 * temperature events. StartScanningForDevices either removes the bond of a known TMD or starts
 * discovery. The nested Receiver handles the system broadcasts: it bonds a found TMD, answers
 * pairing requests with a fixed pin and, once a TMD is bonded, calls ConnectToBluetoothDevice on a
 * worker task. That method opens the socket and publishes the device as BTDevice, after which each
 * StartSendingUpdates call performs one read and raises one event. The static _adapter and _device
 * are shared between the service and the Receiver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Util;
using RalmeMex.BluetoothDevices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Essentials;
using AndroidApp = Android.App.Application;
using Exception = System.Exception;
using ILoggingService = Bratero.CustomerAuditApplication.Interfaces.ILoggingService;

namespace RalmeMex.Droid.Services
{
    public class TmdKitKatBluetoothLeService : BaseBluetoothLeService, ITmdKitKatBluetoothLeService
    {
        /// <summary>
        /// Static so the nested Receiver can restart discovery through it without an instance
        /// reference; it is reassigned each time StartScanningForDevices passes the connection
        /// check.
        /// </summary>
        public static BluetoothAdapter _adapter;
        /// <summary>
        /// The remembered TMD. StartScanningForDevices uses it to choose between removing a bond
        /// and starting discovery, and Receiver.Disconnect and Dispose clear it.
        /// </summary>
        public static BluetoothDevice _device;
        private BluetoothManager _manager;
        /// <summary>
        /// RFCOMM socket opened by ConnectToBluetoothDevice. StartSendingUpdates reads from it, and
        /// Disconnect or a failed read closes its streams and the socket.
        /// </summary>
        private BluetoothSocket _socket;
        private Receiver _receiver;
        /// <summary>
        /// Keeps at most one read pending on the socket; it is reset in the read's finally block.
        /// </summary>
        private bool _isReading;
        /// <summary>
        /// Fallback service UUID, used when the SDP fetch does not start or no cached UUIDs are
        /// available.
        /// </summary>
        private const string Default_UUID = "0000111f-0000-1000-8000-00805f9b34fb";
        public bool _isConnected = false;  // Variable to know if device is connected
        /// <summary>
        /// Substring matched against device names when picking a bonded TMD and when the Receiver
        /// decides whether a bonded device should be connected.
        /// </summary>
        protected override string BT_Device_Name => "TMD";

        public TmdKitKatBluetoothLeService(ILoggingService loggingService, IAdapter adapter) : base(loggingService,
            adapter) {
            // The receiver is registered once here and stays registered until
            // ClearConnectionProperties unregisters it.
            RegisterBluetoothReceiver();
        }

        #region Register/Unregister BluetoothReceiver

        private void RegisterBluetoothReceiver() {
            Log();

            // Keeps a single receiver, so each broadcast is handled once.
            if (_receiver != null) {
                return;
            }

            _receiver = new Receiver(this);

            // These four actions are exactly the four cases switched on in Receiver.OnReceive.
            var filter = new IntentFilter();
            filter.AddAction(BluetoothDevice.ActionFound);
            filter.AddAction(BluetoothDevice.ActionBondStateChanged);
            filter.AddAction(BluetoothDevice.ActionPairingRequest);
            filter.AddAction(BluetoothAdapter.ActionDiscoveryFinished);

            AndroidApp.Context.RegisterReceiver(_receiver, filter);
        }

        private void UnregisterBluetoothReceiver() {
            Log();

            if (_receiver != null) {
                // Clears the receiver's bonding flag and the shared _device before the receiver is
                // detached from the application context.
                _receiver.Disconnect();

                AndroidApp.Context.UnregisterReceiver(_receiver);
                _receiver = null;
            }
        }

        #endregion

        #region IBluetoothLeService

        public override bool IsConnected { get => _isConnected; set => _isConnected = value; }
        public override async Task StartScanningForDevices() {
            Log();

            try {
                // An open connection needs no scan, so the caller has to Disconnect before a
                // rescan does anything.
                if (IsConnected) {
                    Log("Is already connected. Aborting scan for devices.");
                    return;
                }

                // The adapter is looked up again on each scan. A null or disabled adapter ends the
                // scan with only a log entry.
                _manager = AndroidApp.Context.GetSystemService(Context.BluetoothService) as BluetoothManager;
                _adapter = _manager.Adapter;

                if (_adapter == null) {
                    Log("Adapter is not initialized. Aborting scan for devices.");
                    return;
                }

                if (!_adapter.IsEnabled) {
                    Log("Adapter is not enabled. Aborting scan for devices.");
                    return;
                }

                // Cancels any discovery still running and resets the scanning flag before it is
                // raised again on the next line.
                StopScanningForDevices();

                SetScanningStatusChanged(true);

                // With no remembered device, the first bonded device whose name contains TMD is
                // taken; FirstOrDefault leaves _device null if none match.
                if (_device == null) {
                    Log("Device is null. Searching for bonded devices.");
                    _device = _adapter.BondedDevices.Where(bd => bd.Name != null && bd.Name.Contains(BT_Device_Name)).FirstOrDefault();
                }

                // With a known TMD the scan removes its bond and returns without starting
                // discovery. The resulting bond-state change to None reaches the Receiver, which
                // raises scanning again and starts discovery if _isScanning is set, so a fresh
                // bond and connection follow.
                if (_device != null) {
                    // remove current bond
                    RemoveBond(_device);

                    _device = null;
                    return;
                }

                Log("Starting Discovery");
                // Found devices arrive as ActionFound broadcasts, and ActionDiscoveryFinished
                // reports the end of the scan to the Receiver.
                _adapter.StartDiscovery();
            } catch (Exception e) {
                e.Log(GetType().FullName);
            }
        }

        private void RemoveBond(BluetoothDevice device) {
            Log($"Removing Bond for {device?.Name}");

            try {
                // removeBond is a hidden BluetoothDevice method, so it is looked up and invoked
                // through Java reflection with no arguments. Any failure, including a null device,
                // is logged and swallowed.
                Method removeBond = device?.Class.GetMethod("removeBond", (Java.Lang.Class[]) null);
                removeBond.Invoke(device, (Java.Lang.Object[]) null);
            } catch (Exception e) {
                e.Log(GetType().FullName);
            }
        }

        public override async Task StartSendingUpdates() {
            Log();

            try {
                // Each call does at most one read of up to 128 bytes, so callers must call again
                // for every further reading.
                byte[] buffer = new byte[128];
                byte[] readBuffer = new byte[128];

                if (_isReading) {
                    return;
                }

                // Don't use await to avoid deadlock on main thread
                MainThread.BeginInvokeOnMainThread(async () => {
                    try {
                        if (_socket.IsConnected) {
                            _isReading = true;

                            await _socket.InputStream.ReadAsync(buffer, 0, buffer.Length);
                            readBuffer = buffer;

                            // The reading is the 16-bit integer in bytes 6 and 7, in tenths of a
                            // degree Fahrenheit. For example, a value of 985 gives "98.5".
                            string temp = (BitConverter.ToInt16(readBuffer, 6) / 10.0).ToString();
                            string unit = string.Empty;

                            if (Settings.SelectedTemperatureScale ==
                                TemperatureMeasurementUnits.Celsius) {
                                // The Fahrenheit text is parsed back to decimal for the
                                // conversion, and the result is formatted with decimal's default
                                // ToString.
                                temp = TemperatureConversionHelper.FahrenheitToCelsius(decimal.Parse(temp)).ToString();
                                unit = "C";
                            } else {
                                unit = "F";
                            }

                            // Values in TMDModeConstantList become an empty string instead of a
                            // reading. Any other value gets its unit suffix, for example "98.5°F".
                            temp = Constants.TMDModeConstantList.Contains(temp) ? string.Empty : $"{temp}°{unit}";

                            AndroidTMDEventArgs eventArgs = new AndroidTMDEventArgs(temp);
                            OnTemperatureDataUpdated(eventArgs);

                            Log("Temp read: " + temp);
                        }
                    } catch (System.Exception ex) {
                        // A read or parse failure marks the service disconnected and closes both
                        // streams and the socket. Later calls then find the socket not connected
                        // and read nothing until ConnectToBluetoothDevice runs again.
                        IsConnected = false;
                        _socket.InputStream.Close();
                        _socket.OutputStream.Close();
                        _socket.Close();

                        ex.Log(GetType().FullName);
                    } finally {
                        // Cleared on every path so the next call can start another read.
                        _isReading = false;
                    }
                });
            } catch (System.Exception e) {
                e.Log(GetType().FullName);
            }
        }

        protected override bool TryParseCharacteristicEventArgs(EventArgs e, out string characteristicValue,
            out bool saveTemperature) {
            Log();

            try {
                AndroidTMDEventArgs eventArgs = (AndroidTMDEventArgs) e;
                characteristicValue = eventArgs.Temperature;

                // "Waiting" is the placeholder sent right after connecting, and null is not a
                // reading, so neither is saved. An empty string from the mode filter is passed
                // with saveTemperature true.
                if (characteristicValue == null || characteristicValue == "Waiting") {
                    saveTemperature = false;
                } else {
                    saveTemperature = true;
                }

                return true;
            } catch (Exception ex) {
                characteristicValue = "Error";
                saveTemperature = false;

                ex.Log(GetType().FullName);

                return false;
            }
        }

        public override void StopScanningForDevices() {
            Log();

            try {
                // The scanning flag is cleared first, even when no adapter has been obtained yet.
                SetScanningStatusChanged(false);

                if (_adapter == null) {
                    return;
                }

                // If we are still discovering, cancel the discovery
                if (_adapter.IsDiscovering) {
                    Log($"Cancelling Discovery: Is Currently Discovering: {_adapter?.IsDiscovering}");
                    _adapter.CancelDiscovery();
                }
            } catch (Exception e) {
                e.Log(typeof(TmdKitKatBluetoothLeService).ToString());
            }
        }

        protected override void ClearConnectionProperties() {
            // After this, no bond or discovery broadcasts reach this instance, because the
            // receiver is registered only in the constructor.
            BTDevice = null;
            UnregisterBluetoothReceiver();
        }

        public override async Task Disconnect() {
            Log();

            StopScanningForDevices();

            // Acts only when ConnectToBluetoothDevice has published a device and the connection
            // flag is set; otherwise only the scan is stopped.
            if (BTDevice != null && IsConnected) {
                IsConnected = false;
                // Status moves from Disconnecting to NotConnected. If closing throws, the status
                // stays at Disconnecting and the exception is logged.
                SetConnectionStatus(BleConnectionStatus.Disconnecting);

                try {
                    _socket.InputStream.Close();
                    _socket.OutputStream.Close();
                    _socket.Close();

                    SetConnectionStatus(BleConnectionStatus.NotConnected);
                } catch (Exception e) {
                    e.Log(GetType().FullName);
                }
            }
        }

        public override async Task Dispose() {
            Log();

            try {
                // Only drops references; closing the socket belongs to Disconnect and
                // unregistering to ClearConnectionProperties. _adapter and _device are static, so
                // clearing them affects every instance.
                _socket = null;
                _manager = null;
                _adapter = null;
                _receiver = null;
                _device = null;
                await base.Dispose();
            } catch (Exception e) {
                e.Log(GetType().FullName);
            }
        }

        #endregion

        #region Logging

        protected override void Log(
            string message = default(string),
            string className = default(string),
            [CallerMemberName] string methodName = "") {
            // Defaults the class name to the runtime type; the compiler fills in the calling
            // member's name.
            if (className == null) {
                className = GetType().FullName;
            }

            base.Log(message, className, methodName);
        }

        #endregion

        #region Connect To TMD

        /// <summary>
        /// Blocking call. It sleeps at least 1.5 seconds and connects synchronously, on a
        /// background thread when called from the Receiver.
        /// </summary>
        public void
            ConnectToBluetoothDevice(
                BluetoothDevice
                    device) //Function called by the broadcast receiver when it finds the TMD We need to get the UUIDs of the device first
        {
            Log($"Connecting to {device.Name}");

            ConnectedDeviceName = device.Name;

            SetScanningStatusChanged(false);
            SetConnectionStatus(BleConnectionStatus.Connecting);

            // Starts with the default UUID so there is always at least one attempt.
            ParcelUuid[] uuidAttempts = {ParcelUuid.FromString(Default_UUID)};

            // FetchUuidsWithSdp only starts an asynchronous SDP query and returns whether it
            // started. GetUuids returns the cached UUIDs, which may be null, hence the fallback
            // below.
            if (device.FetchUuidsWithSdp()) {
                uuidAttempts = device.GetUuids();
            }

            if (uuidAttempts == null) {
                uuidAttempts = new ParcelUuid[1];
                uuidAttempts[0] = ParcelUuid.FromString(Default_UUID);
            }

            // Any previous socket is closed before a new one replaces it.
            if (_socket != null) {
                _socket.Close();
            }

            // In case the device is rebooted and the first connection fails, wait and try again
            System.Threading.Thread.Sleep(1000);

            // Tries each UUID in order and stops at the first socket that connects. If all fail,
            // _isConnected stays false, nothing is published and the status stays at Connecting.
            foreach (ParcelUuid uuid in uuidAttempts) {
                try {
                    Log("Attempting channel connection");

                    // Create an RFCOMM channel and connect to it.
                    System.Threading.Thread.Sleep(500);
                    _socket = device.CreateRfcommSocketToServiceRecord(uuid.Uuid);

                    // Connect blocks until the channel opens or throws, which is why the Receiver
                    // calls this method on a thread-pool task.
                    _socket.Connect();
                    _isConnected = true;
                } catch (System.Exception e) {
                    _isConnected = false;
                    Log("Connect failed. " + e.Message);
                    Log("Attempting UUID connection");
                    continue;
                }

                break;
            }

            if (_isConnected) {
                // Listeners get "Waiting" first, which TryParseCharacteristicEventArgs treats as
                // not to be saved.
                AndroidTMDEventArgs cArgs = new AndroidTMDEventArgs("Waiting");
                OnTemperatureDataUpdated(cArgs);

                _device = device as BluetoothDevice;

                // A minimal IDevice wrapper with Id left as Guid.Empty and the native device kept
                // in NativeDevice.
                var androidBluetoothDevice = new AndroidBluetoothDevice {
                    Id = Guid.Empty,
                    Name = device.Name,
                    NativeDevice = device,
                    State = DeviceState.Connected,
                };

                BTDevice = androidBluetoothDevice;

                SetConnectionStatus(BleConnectionStatus.Connected);
                SetScanningStatusChanged(false);
            }
        }

        #endregion

        #region AndroidTMDEventArgs/Receiver/AndroidBluetoothDevice

        /// <summary>
        /// Carries one formatted temperature string: a reading with its unit, an empty string for
        /// mode values, or "Waiting".
        /// </summary>
        public class AndroidTMDEventArgs : EventArgs {
            private readonly string temperature;

            public AndroidTMDEventArgs(string temperature) {
                this.temperature = temperature;
            }

            public string Temperature => temperature;
        }

        /// <summary>
        /// Drives bonding and connection from system Bluetooth broadcasts. It uses the outer
        /// class's static _adapter and _device directly and everything else through the service
        /// passed to its constructor.
        /// </summary>
        public class Receiver : BroadcastReceiver {
            #region Properties

            protected readonly TmdKitKatBluetoothLeService _connectionService;
            /// <summary>
            /// Set while a CreateBond call is outstanding. It is cleared when a bond drops to None,
            /// after a pairing request is handled, or when CreateBond throws.
            /// </summary>
            private bool IsBonding { get; set; }

            #endregion

            #region Constructor

            public Receiver(TmdKitKatBluetoothLeService connectionService) {
                _connectionService = connectionService;
            }

            #endregion

            #region Methods

            public void Disconnect() {
                IsBonding = false;
                _device = null;
            }

            // Receives broadcast events from the android bluetooth manager
            public override void OnReceive(Context context, Intent intent) {
                Log();

                // ActionDiscoveryFinished carries no device extra, so device is null in that case
                // and is not passed on.
                BluetoothDevice device =
                    (BluetoothDevice) intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);

                switch (intent.Action) {
                    // Case 1
                    case BluetoothDevice.ActionFound:
                        HandleActionFound(device);
                        break;

                    // Case 2
                    case BluetoothDevice.ActionBondStateChanged:
                        HandleActionBondStateChanged(device);
                        break;

                    // Case 3
                    case BluetoothDevice.ActionPairingRequest:
                        HandleActionPairingRequest(device);
                        break;

                    // Case 4
                    case BluetoothAdapter.ActionDiscoveryFinished:
                        HandleActionDiscoveryFinished();
                        break;
                }
            }

            /*
             * Case 4: Discovery finished.
             * If the TMD wasn't found during discovery it must already be bonded and we can skip to calling HandleActionBondStateChanged
             */
            private void HandleActionDiscoveryFinished() {
                Log("BluetoothDevice.ActionDiscoveryFinished - Discovery canceled");

                // Passes true as the third argument only when no bond is in progress and nothing
                // is connected, that is, when discovery ended without finding a TMD to use.
                var discoveryIsFinished = !IsBonding && !_connectionService.IsConnected;
                if (discoveryIsFinished) {
                    _connectionService.SetScanningStatusChanged(false, false, discoveryIsFinished);
                } else {
                    _connectionService.SetScanningStatusChanged(false);
                }
            }

            /*
             * Case 2: A devices bond state has changed
             * If the TMD is in the 'BOND_BONDING' state we can start cancel discovery and
             * attempt to create a bond. Once bonded the device will fire another
             * ActionBondStateChanged event with an state of 'BOND_BONDED'.
             * We then use the uuids to connect to the device.
             */
            private void HandleActionBondStateChanged(BluetoothDevice device) {
                Log(
                    $"BluetoothDevice.ActionBondStateChanged - {device?.Name} - {device?.BondState.ToString()}");

                try {
                    // A bond dropping to None, including the one removed by
                    // StartScanningForDevices, raises scanning again and, after a short pause,
                    // restarts discovery if the service is still marked as scanning.
                    if (device != null && device.BondState == Bond.None) {
                        _connectionService.SetScanningStatusChanged(true);
                        IsBonding = false;
                        System.Threading.Thread.Sleep(100);

                        // restart scanning for device
                        if (_connectionService._isScanning) {
                            Log("Starting Discovery");
                            _adapter.StartDiscovery();
                        }
                    }

                    //Bond state BONDED, start connection process
                    if (device.Name != null && device.Name.Contains(_connectionService.BT_Device_Name) &&
                        device.BondState == Bond.Bonded) {
                        Task.Run(() => {
                            try {
                                _connectionService.ConnectToBluetoothDevice(device);
                            } catch (Exception e) {
                                e.Log(GetType().FullName);
                            }
                        });
                    }
                } catch (Exception ex) {
                    ex.Log(GetType().FullName);
                }
            }

            /*
             * Case 1: Found a bluetooth device
             */
            private void HandleActionFound(BluetoothDevice device) {
                Log();
                if (!OkToBondDevice(device)) {
                    return;
                }

                BondDevice(device);
            }

            // Determine if we should attempt to match/bond with the device
            private bool OkToBondDevice(BluetoothDevice device) {
                if (device == null || device?.Name == null) {
                    Log(
                        $"Device or Device.Name is null: Name - {device} Device Name - {device?.Name} ");
                    return false;
                }

                if (!device.Name.Contains("TMD")) {
                    Log(
                        $"Not Ok to pair/bond. Device: {device?.Name} - Address: {device?.Address} - Discovering: {_adapter?.IsDiscovering} - IsBonding: {IsBonding} - BondState: {device?.BondState}.");
                    return false;
                }

                // Only unbonded or bonding devices are bonded here; an already bonded TMD found
                // during discovery is left alone.
                if (device.BondState != Bond.None && device.BondState != Bond.Bonding) {
                    Log(
                        $"Not Ok to pair/bond. BondState is not NONE or BONDING. Device: {device?.Name} - BondState: {device?.BondState}.");
                    return false;
                }

                return true;
            }

            // Create the bond
            private void BondDevice(BluetoothDevice device) {
                Log($"Attempting to pair/bond device {device?.Name}.");

                // Scanning is reported off before bonding starts. IsBonding then stays set until a
                // bond-state change to None, a pairing request or a CreateBond exception clears
                // it.
                _connectionService.SetScanningStatusChanged(false, true);

                try {
                    IsBonding = true;
                    device.CreateBond();
                } catch (Exception e) {
                    IsBonding = false;
                    e.Log(GetType().FullName);
                }
            }

            /*
             * Case 3: Handling pairing requests
             * There is no need to pair a TMD but since the app cancels discovery mode any incoming
             * pairing requests will block for 25+ seconds.
             * This function sets the pin programatically assuming the security pin is 0000.
             */
            private void HandleActionPairingRequest(BluetoothDevice device) {
                Log($"BluetoothDevice.ActionPairingRequest - {device?.Name}");

                try {
                    // The request is answered at once with the pin and a confirmation, and
                    // IsBonding is cleared in finally whatever the outcome.
                    _connectionService.SetScanningStatusChanged(false, true);
                    InitPairingConfirmation(device);
                } catch (Java.Lang.SecurityException j) {
                    // SetPairingConfirmation requires BLUETOOTH_PRIVILEGED, which regular apps do
                    // not hold. That specific SecurityException is logged as ignored, while other
                    // security errors are logged as exceptions.
                    if (j.Message.Contains("android.permission.BLUETOOTH_PRIVILEGED")) {
                        Log("android.permission.BLUETOOTH_PRIVILEGED exception occurred and was ignored.");
                    } else {
                        j.Log(GetType().FullName);
                    }
                } catch (Exception e) {
                    e.Log(GetType().FullName);
                } finally {
                    IsBonding = false;
                }
            }

            private void InitPairingConfirmation(BluetoothDevice device) {
                Log();

                if (device == null) {
                    Log("Device is null. Cannot confirm pairing.");
                    return;
                }

                string _pin = "0000"; //Security pin can be different. Check your device for default pin number
                // SetPin takes the pin as bytes, here the UTF-8 encoding of its digits.
                byte[] pinBytes = Encoding.UTF8.GetBytes(_pin);

                Log("Attempting to set pin programatically");
                device.SetPin(pinBytes);
                Log("Pairing pin set");
                device.SetPairingConfirmation(true);
            }

            #endregion

            #region Logging

            protected void Log(
                string message = default(string),
                string className = default(string),
                [CallerMemberName] string methodName = "") {
                // Forwards to the service's Log, so receiver entries share its output and are
                // tagged with the receiver's type name by default.
                if (className == null) {
                    className = GetType().FullName;
                }

                _connectionService.Log(message, className, methodName);
            }

            #endregion
        }


        /// <summary>
        /// Lets a classic Bluetooth device stand in as BTDevice. It holds only identity and state,
        /// and its service, MTU, interval and RSSI members return null, zero, false or true without
        /// doing anything.
        /// </summary>
        public class AndroidBluetoothDevice : IDevice {
            public IList<AdvertisementRecord> AdvertisementRecords { get; set; }

            public Guid Id { get; set; }

            public string Name { get; set; }

            public object NativeDevice { get; set; }

            public int Rssi { get; set; }

            public DeviceState State { get; set; }

            /// <summary>
            /// Resets every property to its empty value and State to Disconnected; the native
            /// device is only dropped, not closed.
            /// </summary>
            public void Dispose() {
                AdvertisementRecords = null;
                Id = Guid.Empty;
                Name = null;
                NativeDevice = null;
                Rssi = 0;
                State = DeviceState.Disconnected;
            }

            public async Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken) {
                return null;
            }

            public async Task<IService> GetServiceAsync(Guid id) {
                return null;
            }

            public async Task<IList<IService>> GetServicesAsync(CancellationToken cancellationToken) {
                return null;
            }

            public async Task<IList<IService>> GetServicesAsync() {
                return null;
            }

            public async Task<int> RequestMtuAsync(int mtu) {
                return 0;
            }

            public bool UpdateConnectionInterval(ConnectionInterval connectionInterval) {
                return false;
            }

            public async Task<bool> UpdateRssiAsync() {
                return true;
            }

            /// <summary>
            /// Explicit implementation of the read-only-list overload, which also returns null.
            /// </summary>
            Task<IReadOnlyList<IService>> IDevice.GetServicesAsync(CancellationToken cancellationToken) {
                return null;
            }
        }

        #endregion
    }
}
