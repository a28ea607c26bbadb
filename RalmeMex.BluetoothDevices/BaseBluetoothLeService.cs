/*
 * Scans for Bluetooth LE devices, pairs with the first discovered device whose name contains a
 * filter, connects with retries, and forwards characteristic value changes to listeners as
 * temperature data events. Adapter and Bluetooth-state events subscribed in the constructor drive
 * the flow: DeviceDiscovered leads to PairDevice, which stops scanning and starts connection
 * attempts, and DeviceConnected stores the device and calls LoadServices, which a derived class
 * must override. Connection and scanning status live in private fields that are changed only
 * through SetConnectionStatus and SetScanningStatusChanged. Those two methods ignore unchanged
 * values and raise events for listeners. Most methods catch and log exceptions instead of
 * rethrowing. Adapter and characteristic calls are mostly sent to the main thread, often after a
 * short fixed delay.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Polly;
using Xamarin.Essentials;
using EventArgs = System.EventArgs;

namespace RalmeMex.BluetoothDevices
{
    /// <summary>
    /// Derived classes supply BT_Device_Name for the discovery filter and override LoadServices and
    /// GetServiceCharacteristicsAsync, whose base versions here only throw NotSupportedException.
    /// </summary>
    public abstract class BaseBluetoothLeService : IBluetoothLeService
    {
        protected readonly ILoggingService LoggingService;
        protected readonly IAdapter Adapter;
        /// <summary>
        /// Taken from CrossBluetoothLE.Current rather than injected; it backs IsOn and raises the
        /// StateChanged event handled by BluetoothLE_StateChanged.
        /// </summary>
        protected readonly IBluetoothLE BluetoothLE;
        /// <summary>
        /// Assigned in Adapter_DeviceConnected and set back to null by DisconnectDevice,
        /// ClearConnectionProperties and the Bluetooth-off handler; Adapter_ScanTimeoutElapsed
        /// reads it being null as "nothing connected".
        /// </summary>
        protected IDevice BTDevice { get; set; }
        protected IReadOnlyList<IService> DeviceServices { get; set; }
        protected IService TemperatureService { get; set; }
        /// <summary>
        /// This class only reads and clears it; ClearConnectionProperties detaches
        /// CharacteristicOnValueUpdated from it before setting it to null.
        /// </summary>
        protected ICharacteristic Characteristic { get; set; }
        /// <summary>
        /// Copied from configuration only when the configuration exists and enables the Bluetooth
        /// temperature device; otherwise it keeps its previous value, which starts as false.
        /// </summary>
        protected bool IsBluetoothTemperatureAutoLockEnabled { get; set; }
        /// <summary>
        /// Decoded again on every read; a null Characteristic or a null Value gives an empty string
        /// through ConvertCharactersticData.
        /// </summary>
        public string CharacteristicValue => ConvertCharactersticData(Characteristic?.Value);
        /// <summary>
        /// Substring that OkToPairDevice looks for in an advertised device name; derived classes
        /// override it to choose which devices get paired.
        /// </summary>
        protected virtual string BT_Device_Name => null;
        protected CancellationTokenSource _cancellationTokenSource;
        private string connectedDeviceName;
        public string ConnectedDeviceName
        {
            get => connectedDeviceName;
            set => connectedDeviceName = value;
        }

        /// <summary>
        /// Handlers are attached before any derived constructor body runs, so adapter events can
        /// reach the virtual handlers while a derived instance is still being built.
        /// </summary>
        protected BaseBluetoothLeService(ILoggingService loggingService,
                                         IAdapter adapter)
        {
            LoggingService = loggingService;
            Adapter = adapter;
            BluetoothLE = CrossBluetoothLE.Current;

            SubscribeToAdapterEvents();

            // A failure while reading the configuration is only logged, and auto-lock stays at its
            // default of false.
            try
            {
                if (DeviceConfigurationsManager.Configuration != null && DeviceConfigurationsManager.Configuration.EnableBluetoothTemperatureDevice)
                {
                    IsBluetoothTemperatureAutoLockEnabled = DeviceConfigurationsManager.Configuration.BluetoothTemperatureAutoLock;
                }
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Derived classes can override this 750 millisecond default.
        /// </summary>
        public virtual int TemperatureChangeDelayInMS { get; } = 750;


        private BleConnectionStatus _connectionStatus;
        public BleConnectionStatus ConnectionStatus => _connectionStatus;

        /// <summary>
        /// Derived from ConnectionStatus; StartScanningForDevices checks it, and setting it throws
        /// NotSupportedException unless a derived class overrides the property.
        /// </summary>
        public virtual bool IsConnected
        {
            get => ConnectionStatus == BleConnectionStatus.Connected;

            set => throw new NotSupportedException("implement in derived class");
        }

        public virtual bool IsOn => BluetoothLE.IsOn;
        public bool IsScanning => Adapter.IsScanning;

        public event DeviceConnectionStatusChangedEventHandler DeviceConnectionStatusChanged;

        /// <summary>
        /// Tell the ViewModel the connection status is changing
        /// </summary>
        /// <param name="newConnectionStatus"></param>
        protected void SetConnectionStatus(BleConnectionStatus newConnectionStatus)
        {
            try
            {
                // A repeated status returns here, so it raises no event and does not reset the
                // scanning flag.
                if (_connectionStatus == newConnectionStatus)
                {
                    return;
                }

                Log($"ChangeConnectionStatus: New: {newConnectionStatus}  Old: {ConnectionStatus} ");

                // The arguments are built before the field changes, so OldConnectionStatus holds
                // the previous value; for example, going from Pairing to Disconnected gives Old
                // Pairing and New Disconnected.
                var eventArgs = new ConnectionStatusChangedEventArgs { NewConnectionStatus = newConnectionStatus, OldConnectionStatus = ConnectionStatus };
                _connectionStatus = newConnectionStatus;

                // Every real status change also reports scanning as stopped and not pairing; if
                // the scanning flag is already false, that call returns without raising an event.
                SetScanningStatusChanged(false, false);

                // Raised after the field is updated, so handlers that read ConnectionStatus see
                // the new value.
                DeviceConnectionStatusChanged?.Invoke(this, eventArgs);
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        public event DeviceScanningStatusChangedEventHandler DeviceScanningStatusChanged;
        /// <summary>
        /// Tracks the scanning state reported to listeners, which can differ from
        /// Adapter.IsScanning, the value that the public IsScanning property returns.
        /// </summary>
        protected bool _isScanning { get; private set; }

        /// <summary>
        /// Changes only when the scanning flag changes, because SetScanningStatusChanged returns
        /// early otherwise.
        /// </summary>
        protected bool _isPairing { get; private set; }

        /// <summary>
        /// Informs ViewModel That the scanning status changed
        /// </summary>
        /// <param name="isScanning"></param>
        /// <param name="isPairing"></param>
        /// <param name="isTimedOut"></param>
        protected void SetScanningStatusChanged(bool isScanning, bool isPairing = false, bool isTimedOut = false)
        {
            try
            {
                // Only the scanning flag is compared, so a call with the same isScanning but a
                // different isPairing or isTimedOut raises nothing; for example, (false, false,
                // true) right after (false, false) reports no timeout.
                if (_isScanning == isScanning)
                {
                    return;
                }

                _isScanning = isScanning;
                _isPairing = isPairing;
                if (_isScanning)
                {
                    Log($"New Scanning Status: {isScanning} ");
                }
                else
                {
                    if (_isPairing)
                    {
                        Log($"New Pairing Status: {isPairing} ");
                    }
                    else
                    {
                        Log($"New Scanning Status: {isScanning} TimedOut: {isTimedOut}");
                    }
                }

                var eventArgs = new ScanningStatusChangedEventArgs { IsScanning = isScanning, TimedOut = isTimedOut, IsPairing = _isPairing };
                DeviceScanningStatusChanged?.Invoke(this, eventArgs);
                
                // Queued with BeginInvokeOnMainThread after the event has been raised, so
                // DeviceScanningStatusChanged handlers still see the auto-lock value from before
                // this refresh.
                MainThread.BeginInvokeOnMainThread(() =>
                                                   {
                                                       if (DeviceConfigurationsManager.Configuration != null && DeviceConfigurationsManager.Configuration.EnableBluetoothTemperatureDevice)
                                                       {
                                                           IsBluetoothTemperatureAutoLockEnabled = DeviceConfigurationsManager.Configuration.BluetoothTemperatureAutoLock;
                                                       }
                                                   });
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        #region Public Methods

        /// <summary>
        /// NOTE: when scanning ALWAYS call StopScanningForDevices
        /// </summary>
        public virtual async Task StartScanningForDevices()
        {
            try
            {
                // With no message, Log records the calling method name through CallerMemberName.
                Log();

                // While IsConnected is true the call does nothing, so no scan starts and no status
                // event is raised.
                if (!IsConnected)
                {
                    if (IsScanning)
                    {
                        //cancel previous scans
                        await Task.Delay(250);
                        // StopScanningForDevices is async void and cannot be awaited, so the setup
                        // below can continue while that stop is still pending on the main thread.
                        StopScanningForDevices();
                    }

                    // Listeners are told scanning has started before the adapter scan begins,
                    // including the 500 millisecond delay below.
                    SetScanningStatusChanged(true, false);

                    await MainThread.InvokeOnMainThreadAsync(async () =>
                                                             {
                                                                 await Task.Delay(500);
                                                                 try
                                                                 {
                                                                     // The timeout is in milliseconds, so 30000 gives a
                                                                     // 30 second scan; when it elapses, the adapter
                                                                     // raises ScanTimeoutElapsed, which is handled by
                                                                     // Adapter_ScanTimeoutElapsed.
                                                                     Adapter.ScanTimeout = 30000;
                                                                     Adapter.ScanMode = ScanMode.Balanced;
                                                                     // Devices found during the scan arrive through
                                                                     // Adapter_DeviceDiscovered; if this call throws, the
                                                                     // error is only logged and the reported scanning
                                                                     // status stays true.
                                                                     await Adapter.StartScanningForDevicesAsync();
            
                                                                 }
                                                                 catch (Exception e)
                                                                 {
                                                                     e.Log();
                                                                 }
                                                             });
                }
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Stop scanning for devices
        /// </summary>
        public virtual async void StopScanningForDevices()
        {
            // Being async void, callers cannot wait for the stop to finish, and every exception is
            // caught inside the method.
            Log();
            try
            {
               await MainThread.InvokeOnMainThreadAsync(async () =>
               {
                   try
                   {
                       //there is a timeout, but just in case, lets stop scanning if we are scanning
                       if (Adapter.IsScanning)
                       {
                           Log("Still scanning, stopping the scan");
                           await Adapter.StopScanningForDevicesAsync();

                           // The reported status is reset only when the adapter was still
                           // scanning; otherwise the scanning flag is left as it was.
                           SetScanningStatusChanged(false, false);
                       }
                   }
                   catch (Exception e)
                   {
                       e.Log();
                   }
               });
            }
            catch (Exception e)
            {
                e.Log();
            }
        }
        
        public virtual async Task Disconnect()
        {
            Log();
            try
            {
                // With no stored device the method does nothing, and ConnectionStatus is left
                // unchanged.
                if (BTDevice != null)
                {
                    // DisconnectDevice logs and swallows its own errors, so
                    // ClearConnectionProperties runs even when the adapter call failed.
                    await DisconnectDevice(BTDevice);

                    ClearConnectionProperties();

                    // Unless the adapter already reported the disconnect, the status is left as
                    // Disconnecting. It moves to Disconnected when the adapter raises
                    // DeviceDisconnected, through OnDeviceDisconnected.
                    if (ConnectionStatus != BleConnectionStatus.Disconnected)
                    {
                        SetConnectionStatus(BleConnectionStatus.Disconnecting);
                    }
                }
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Shared by Disconnect; BTDevice is set to null only after the adapter call returns
        /// without an exception, whichever device was passed in.
        /// </summary>
        protected virtual async Task DisconnectDevice(IDevice device)
        {
            try
            {
                if (device == null)
                {
                    Log("device is null");
                    return;
                }

                Log($"Disconnecting Device {device.Id}");

                if (device != null)
                {
                    await Adapter.DisconnectDeviceAsync(device);

                    BTDevice = null;              
                }
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Runs on the main thread, does nothing when no characteristic is stored, and logs
        /// failures instead of rethrowing them, unlike StartSendingUpdatesAsync.
        /// </summary>
        public virtual async Task StartSendingUpdates()
        {
            Log();

            await MainThread.InvokeOnMainThreadAsync(async () =>
                                                     {
                                                         try
                                                         {

                                                             if (Characteristic == null)
                                                             {
                                                                 return;
                                                             }

                                                             // A 500 millisecond pause comes before the update
                                                             // subscription is started.
                                                             await Task.Delay(500);
                                                             await Characteristic.StartUpdatesAsync();
                                                         }
                                                         catch (Exception e)
                                                         {
                                                             e.Log();
                                                         }
                                                     });
        }

        public virtual async Task StopSendingUpdates()
        {
            Log();
            try
            {
                await AttemptStopDataUpdates();
                // The 150 millisecond pause comes after the stop attempt, so callers that await
                // this method resume only after that pause.
                await Task.Delay(150);
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        protected virtual async Task AttemptStopDataUpdates()
        {
            try
            {
                // Three waits of one second each allow up to four calls to StopDataUpdates; that
                // method logs exceptions from StopUpdatesAsync inside its own catch, so the policy
                // only retries on exceptions that escape it.
                var waitAndRetryAsync = Policy.Handle<Exception>()
                                              .WaitAndRetryAsync(new[]
                                                                 {
                                                                     TimeSpan.FromSeconds(1),
                                                                     TimeSpan.FromSeconds(1),
                                                                     TimeSpan.FromSeconds(1)
                                                                 }, (exception, timeSpan) =>
                                                                             {
                                                                                 Log($"AttemptStopDataUpdates: Exception: {exception.Message}");
                                                                             });

                // Once the last attempt fails, the exception reaches the catch below and is only
                // logged.
                await waitAndRetryAsync.ExecuteAsync(StopDataUpdates);
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        protected virtual async Task StopDataUpdates()
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
                                                     {
                                                         try
                                                         {
                                                             // A missing characteristic counts as success, so the
                                                             // retry policy in AttemptStopDataUpdates does not
                                                             // repeat the call.
                                                             if (Characteristic == null)
                                                             {
                                                                 return;
                                                             }

                                                             await Characteristic.StopUpdatesAsync();
                                                         }
                                                         catch (Exception e)
                                                         {
                                                             e.Log();
                                                         }
                                                     });
        }

        /// <summary>
        /// Returns a Task instead of implementing IDisposable; ClearConnectionProperties runs again
        /// after Disconnect to cover the case where no device was stored and Disconnect did
        /// nothing.
        /// </summary>
        public virtual async Task Dispose()
        {
            Log();
            try
            {
                await Disconnect();
                // After this point adapter events no longer reach this instance, so a
                // DeviceDisconnected raised later does not move the status from Disconnecting to
                // Disconnected.
                UnsubscribeAdapterEvents();
                ClearConnectionProperties();
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Releases references only; it does not disconnect the device or change ConnectionStatus.
        /// </summary>
        protected virtual void ClearConnectionProperties()
        {
            try
            {
                BTDevice = null;
                if (Characteristic != null)
                {
                    // Detaching the handler before dropping the reference stops a released
                    // characteristic from calling CharacteristicOnValueUpdated later.
                    Characteristic.ValueUpdated -= CharacteristicOnValueUpdated;
                    Characteristic = null;
                }

                TemperatureService = null;
                DeviceServices = null;
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Runs from the constructor; calling it again would attach every handler a second time, so
        /// each event would be handled twice.
        /// </summary>
        protected void SubscribeToAdapterEvents()
        {
            Adapter.DeviceDiscovered += Adapter_DeviceDiscovered;
            Adapter.ScanTimeoutElapsed += Adapter_ScanTimeoutElapsed;
            Adapter.DeviceConnected += Adapter_DeviceConnected;
            Adapter.DeviceDisconnected += Adapter_DeviceDisconnected;
            Adapter.DeviceConnectionLost += Adapter_DeviceConnectionLost;
            BluetoothLE.StateChanged += BluetoothLE_StateChanged;
        }

        /// <summary>
        /// Only a change to Off is handled; turning Bluetooth on raises nothing on
        /// BluetoothStateChanged. The check reads BluetoothLE.State rather than e.NewState.
        /// </summary>
        void BluetoothLE_StateChanged(object sender, BluetoothStateChangedArgs e)
        {
            Log($"Bluetooth toggled:{e.NewState}");
            if (BluetoothLE.State == Plugin.BLE.Abstractions.Contracts.BluetoothState.Off)
            {
                var btUnavailableEvent = new BluetoothStateChangedEventArgs { IsOn = false };
                // Only BTDevice is cleared here, so Characteristic and its ValueUpdated
                // subscription stay in place until ClearConnectionProperties runs.
                BTDevice = null;
                SetConnectionStatus(BleConnectionStatus.Disconnected);
                BluetoothStateChanged?.Invoke(this, btUnavailableEvent);
            }
        }

        protected void UnsubscribeAdapterEvents()
        {
            Adapter.DeviceDiscovered -= Adapter_DeviceDiscovered;
            Adapter.ScanTimeoutElapsed -= Adapter_ScanTimeoutElapsed;
            Adapter.DeviceConnected -= Adapter_DeviceConnected;
            Adapter.DeviceDisconnected -= Adapter_DeviceDisconnected;
            Adapter.DeviceConnectionLost -= Adapter_DeviceConnectionLost;
            BluetoothLE.StateChanged -= BluetoothLE_StateChanged;
        }

        /// <summary>
        /// The value that is read ends up in Characteristic.Value and can be read through
        /// CharacteristicValue; the read runs on the main thread after a 500 millisecond delay.
        /// </summary>
        public virtual async Task ReadValueAsync()
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
                                                     {
                                                         await Task.Delay(500);
                                                         try
                                                         {
                                                             Log($"ReadValueAsync");
                                                             // Covers both a null characteristic and one that
                                                             // cannot be read; in either case the method logs and
                                                             // returns without error.
                                                             if (Characteristic?.CanRead != true)
                                                             {
                                                                 Log($"Unable to read characteristic. IsNull {Characteristic == null}  CanRead: {Characteristic?.CanRead}");
                                                                 return;
                                                             }

                                                             if (Characteristic.CanRead)
                                                             {
                                                                 await Characteristic.ReadAsync();
                                                             }
                                                         }
                                                         catch (Exception e)
                                                         {
                                                             e.Log();
                                                         }
                                                     });
        }

        /// <summary>
        /// Returns true with the decoded text whenever the arguments are
        /// CharacteristicUpdatedEventArgs; any other type, or null, throws inside the try and gives
        /// "Error", false and a logged exception.
        /// </summary>
        protected virtual bool TryParseCharacteristicEventArgs(EventArgs e, out string characteristicValue, out bool saveTemperature)
        {
            try
            {
                var characteristicUpdatedEventArgs = (CharacteristicUpdatedEventArgs) e;
                characteristicValue = ConvertCharactersticData(characteristicUpdatedEventArgs.Characteristic?.Value);
                // This base version never asks for the value to be saved; overrides can set it.
                saveTemperature = false;

                // The base ConvertCharactersticData returns an empty string for null data, so this
                // replacement applies only when an override returns null; for example, null Value
                // gives "" and true.
                if (characteristicValue == null)
                {
                    characteristicValue = "Error";
                }

                return true;
            }
            catch (Exception exception)
            {
                characteristicValue = "Error";
                saveTemperature = false;
                exception.Log();
            }

            return false;
        }

        #endregion


        #region Adapter Events
        /// <summary>
        /// Reports scanning as stopped with isTimedOut true, and sets Disconnected only when no
        /// device has been stored, so a timeout after a connection leaves the status as it is.
        /// </summary>
        protected virtual void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
        {
            Log();

            MainThread.BeginInvokeOnMainThread(() =>
                                               {
                                                   try
                                                   {
                                                      
                                                       Adapter.StopScanningForDevicesAsync();
                                                       SetScanningStatusChanged(false, false, true);
                                                       if (BTDevice == null)
                                                       {
                                                           SetConnectionStatus(BleConnectionStatus.Disconnected);
                                                       }
                                                   }
                                                   catch (Exception exception)
                                                   {
                                                       exception.Log();
                                                   }
                                               });
        }

        protected virtual void Adapter_DeviceDiscovered(object sender, DeviceEventArgs e)
        {
            // The log line reads e.Device before the null check that follows.
            Log($"Discovered Device {e.Device.Name ?? "null"} - {e.Device.Id}");

            MainThread.BeginInvokeOnMainThread(() =>
                                               {
                                                   try
                                                   {
                                                       if (e.Device != null)
                                                       {
                                                           // Only the first matching device is paired, because
                                                           // PairDevice sets Pairing at once and later
                                                           // discoveries then fail this check; Disconnecting
                                                           // and Disconnected both allow pairing.
                                                           if (ConnectionStatus != BleConnectionStatus.Pairing && ConnectionStatus != BleConnectionStatus.Connected)
                                                           {
                                                               if (OkToPairDevice(e.Device))
                                                               {
                                                                   PairDevice(e.Device);
                                                               }
                                                           }
                                                       }
                                                   }
                                                   catch (Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException exception)
                                                   {
                                                       // The device id and name are attached to the
                                                       // exception data so the logged error identifies the
                                                       // device that failed.
                                                       exception.Data.Add("deviceId", e.Device.Id);
                                                       exception.Data.Add("deviceName", e.Device.Name ?? "null");
                                                       exception.Log();
                                                   }
                                                   catch (Exception exception)
                                                   {
                                                       exception.Log();
                                                   }
                                               });
        }

        #endregion

        #region Connection

        /// <summary>
        /// Pairing is set first; through SetConnectionStatus this also reports scanning as stopped
        /// before the adapter scan is actually stopped.
        /// </summary>
        protected virtual void PairDevice(IDevice device)
        {
            try
            {
                Log($"Pairing Device {device.Name ?? "null"} - {device.Id}");
                SetConnectionStatus(BleConnectionStatus.Pairing);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Both steps are queued together on the main thread; StopScanningForDevices is
                    // not awaited, so the connection attempt can start before the scan has
                    // stopped.
                    StopScanningForDevices();
                    AttemptConnectToDevice(device);
                });
            }
            catch (Exception exception)
            {
                exception.Log();
            }
        }

        protected virtual void AttemptConnectToDevice(IDevice device)
        {
            try
            {
                // Waits of 1, 2 and 3 seconds, so up to four attempts. The attempts run through
                // ExecuteAsync, which is not awaited here. If every attempt fails, the status
                // returns to Disconnected so later discoveries can pair again.
                Policy.Handle<Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException>()
                      .WaitAndRetryAsync(new[]
                                    {
                                        TimeSpan.FromSeconds(1),
                                        TimeSpan.FromSeconds(2),
                                        TimeSpan.FromSeconds(3)
                                    }, (exception, timeSpan) =>
                                       {
                                           // Runs before each retry, so it is logged once per
                                           // failed attempt except the last.
                                           Log($"AttemptConnectToDevice: {device.Id}");
                                       }).ExecuteAsync(async () =>
                                                  {
                                                      await ConnectToDevice(device);
                                                  }).ContinueWith(t =>
                                                  {
                                                      // Only a final failure is handled here; a successful
                                                      // connection changes no status in this method.
                                                      if (t.IsFaulted)
                                                      {
                                                          t.Exception.Log();
                                                          MainThread.BeginInvokeOnMainThread(() => SetConnectionStatus(BleConnectionStatus.Disconnected));
                                                      }
                                                  });

            }
            catch (Exception exception)
            {
                exception.Log();
            }
        }

        /// <summary>
        /// The exception is logged and rethrown so that the retry policy in AttemptConnectToDevice
        /// sees it; any type other than DeviceConnectionException stops the retries at once.
        /// </summary>
        protected virtual async Task ConnectToDevice(IDevice device)
        {
            Log();
            await MainThread.InvokeOnMainThreadAsync(async () =>
                                                     {
                                                         try
                                                         {
                                                             await Adapter.ConnectToDeviceAsync(device);
                                                         }
                                                         catch (Exception exception)
                                                         {
                                                             exception.Log();
                                                             throw;
                                                         }
                                                     });
        }

        /// <summary>
        /// Uses a case-sensitive substring match, so a filter "Probe" accepts "Probe-12" but not
        /// "probe-12"; devices with no advertised name are always rejected.
        /// </summary>
        protected virtual bool OkToPairDevice(IDevice device)
        {
            if (device.Name?.Contains(BT_Device_Name) == true)
            {
                return true;
            }

            return false;
        }

        protected virtual async void Adapter_DeviceConnected(object sender, DeviceEventArgs dea)
        {
            Log($"Device Connected {dea?.Device.Name ?? "null"} - {dea?.Device.Id}");
            // The name and id are stored before the Connected check, so they are updated even when
            // a repeat connect event returns early.
            ConnectedDeviceName = dea?.Device.Name;

            Settings.LastBtDeviceGuid = dea?.Device?.Id.ToString();

            try
            {
                if (ConnectionStatus == BleConnectionStatus.Connected)
                {
                    return;
                }

                StopScanningForDevices();
                BTDevice = dea?.Device;
                // The PreviousGuid setter writes the same id to Settings that was already saved
                // above.
                PreviousGuid = BTDevice.Id;
                // The base LoadServices throws NotSupportedException, which is caught and logged
                // below, so derived classes must override it to read the device's services.
                await LoadServices(BTDevice);

            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Because the method is async, the NotSupportedException is stored in the returned Task
        /// and raised only when that Task is awaited.
        /// </summary>
        protected virtual async Task LoadServices(IDevice device)
        {
            throw new NotSupportedException("Implement in derived class");
        }
        
        protected virtual async Task GetServiceCharacteristicsAsync()
        {
            throw new NotSupportedException("Implement in derived class");
        }

        /// <summary>
        /// The event is not checked against BTDevice, so a disconnect of any device sets the status
        /// to Disconnected.
        /// </summary>
        protected virtual void Adapter_DeviceDisconnected(object sender, DeviceEventArgs dea)
        {
            Log();
            try
            {
                OnDeviceDisconnected(EventArgs.Empty);
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// No try here, because OnDeviceConnectionLost catches and logs its own exceptions.
        /// </summary>
        protected virtual void Adapter_DeviceConnectionLost(object sender, DeviceErrorEventArgs dea)
        {
            Log();
            OnDeviceConnectionLost(EventArgs.Empty);
        }


        #endregion

        #region Helper Methods

        /// <summary>
        /// Stored as text in Settings; an empty value gives Guid.Empty, and text that is not a
        /// valid Guid makes Guid.Parse throw FormatException.
        /// </summary>
        protected Guid PreviousGuid
        {
            get
            {
                if (!string.IsNullOrEmpty(Settings.LastBtDeviceGuid))
                {
                    return Guid.Parse(Settings.LastBtDeviceGuid);
                }

                return Guid.Empty;
            }
            set => Settings.LastBtDeviceGuid = value.ToString();
        }

        public event DataUpdatedEventHandler TemperatureDataUpdated;
        public event DataUpdatedEventHandler TPMDataUpdated;

        /// <summary>
        /// The result of TryParseCharacteristicEventArgs is not checked, so after a parse failure
        /// listeners still get an event, with "Error" as the value and SaveValue false.
        /// </summary>
        protected virtual void OnTemperatureDataUpdated(EventArgs e)
        {
            try
            {
                TryParseCharacteristicEventArgs(e, out var characteristicValue, out var  shouldSave);
                var eventArgs = new DataUpdatedEventArgs { BluetoothValue = characteristicValue, SaveValue = shouldSave };
                TemperatureDataUpdated?.Invoke(this, eventArgs);
            }
            catch (Exception exception)
            {
                exception.Log();
            }
        }

        /// <summary>
        /// Stored in Settings, not in this instance; the event is raised only when the new value
        /// differs from the stored one.
        /// </summary>
        public TemperatureMeasurementUnits TemperatureScale
        {
            get => Settings.SelectedTemperatureScale;

            set
            {
                if (Settings.SelectedTemperatureScale != value)
                {
                    Settings.SelectedTemperatureScale = value;
                    OnTemperatureScaleChanged();
                }
            }
        }

        public event TemperatureScaleChangedEventHandler TemperatureScaleChanged;
        public event BluetoothStateChangedEventHandler BluetoothStateChanged;

        protected virtual void OnTemperatureScaleChanged()
        {
            try
            {
                var eventArgs = new TemperatureScaleChangedEventArgs { TemperatureScale = TemperatureScale };
                TemperatureScaleChanged?.Invoke(this, eventArgs);

            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Both the disconnect and the connection-lost paths end at Disconnected;
        /// SetConnectionStatus ignores the second one if both arrive.
        /// </summary>
        protected virtual void OnDeviceDisconnected(EventArgs e)
        {
            try
            {
                Log();
                SetConnectionStatus(BleConnectionStatus.Disconnected);
            }
            catch (Exception exception)
            {
                exception.Log();
            }
        }

        protected virtual void OnDeviceConnectionLost(EventArgs e)
        {
            try
            {
                Log();
                SetConnectionStatus(BleConnectionStatus.Disconnected);
            }
            catch (Exception exception)
            {
                exception.Log();
            }
        }

        /// <summary>
        /// The log text comes from the stored Characteristic, while the event arguments themselves
        /// are passed to OnTemperatureDataUpdated for parsing.
        /// </summary>
        protected void CharacteristicOnValueUpdated(object sender, CharacteristicUpdatedEventArgs characteristicUpdatedEventArgs)
        {
            Log("CharacteristicOnValueUpdated "+CharacteristicValue);
            OnTemperatureDataUpdated(characteristicUpdatedEventArgs);
        }

        /// <summary>
        /// Decodes the whole array as UTF-7 text; a null array gives an empty string and never
        /// null.
        /// </summary>
        protected virtual string ConvertCharactersticData(byte[] rawData)
        {
            Log($"ConvertCharactersticData {rawData}");
            if (rawData == null)
            {
                return string.Empty;
            }

            return Encoding.UTF7.GetString(rawData, 0, rawData.Length);
        }

        /// <summary>
        /// The class name defaults to the runtime type, so derived classes log under their own
        /// name; without a message, the caller name from CallerMemberName is logged. User and
        /// device ids come from Settings, at Debug level.
        /// </summary>
        protected virtual void Log(string message = null, string className = null, [CallerMemberName] string methodName = "")
        {
            if (className == null)
            {
                className = GetType().FullName;
            }

            if (message == null)
            {
                message = methodName ?? "";
            }

            LoggingService.Log(new LogRequestModel
                               {
                                   LoggingLevel = LoggingLevelEnum.Debug,
                                   UserId = Settings.UserName,
                                   DeviceId = Settings.DeviceId,
                                   ClassName = className,
                                   MethodName = methodName,
                                   LogValue = message ?? ""
                               });
        }

        #endregion

        /// <summary>
        /// For pairing only (due to strange pairing behavoir in Android where we can't write)
        /// </summary>
        /// <returns></returns>
        public async Task StartSendingUpdatesAsync()
        {
            // Unlike StartSendingUpdates, this runs on the caller's thread with no delay and
            // rethrows after logging, so callers see a failure.
            Log();
            try
            {
                if (Characteristic == null)
                {
                    return;
                }

                await Characteristic.StartUpdatesAsync();
            }
            catch (Exception e)
            {
                e.Log();
                throw;
            }
        }
    }
}
