/*
 * Connects to Bluetooth LE thermometers whose advertised name contains one of a fixed set of
 * names, finds one temperature service on them, and turns its notifications into
 * TemperatureDataUpdated events. LoadServices locates the service and hands off to
 * GetServiceCharacteristicsAsync, which fetches the characteristics, subscribes handlers, writes
 * the unit setting and only then starts notifications. A sensor notification is decoded as a
 * 4-byte float and published with SaveValue false. A command notification whose first byte is 1
 * publishes the last sensor value with SaveValue true and writes a reset to the command
 * characteristic. Disconnects clear the characteristic state, and on iOS a remembered device is
 * reconnected instead of scanned for.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.BluetoothDevices
{
    public class ThermoworksBlueBluetoothLeService : BaseBluetoothLeService, IBluetoothLeService
    {
        /// <summary>
        /// These UUIDs are compared as text against Guid.ToString(), which gives lowercase
        /// hyphenated form, so they must stay lowercase in that layout to match.
        /// </summary>
        protected const string BT_Temperature_Service = "45544942-4c55-4554-4845-524db87ad700";
        protected const string Sensor_Reading_Characteristic = "45544942-4c55-4554-4845-524db87ad701";
        protected const string Command_Characteristic = "45544942-4c55-4554-4845-524db87ad705";
        protected const string Sensor_Settings_Characteristic = "45544942-4c55-4554-4845-524db87ad707";
        protected const string Instrument_Settings_Characteristic = "45544942-4c55-4554-4845-524db87ad709";
        private const string TemperatureFormat = "F1";
        /// <summary>
        /// StringToByteArray turns each of these 14-character strings into 7 bytes for the
        /// instrument settings characteristic; the two differ only in their first byte.
        /// </summary>
        private const string FahrenheitHex = "0101000a000002";
        private const string CelciusHex = "0001000a000002";
        /// <summary>
        /// Decodes to two zero bytes, written back to the command characteristic after a command
        /// notification is handled.
        /// </summary>
        private const string ResetCommandCharacteristicHex = "0000";

        //BTLE Supported Devices
        protected static string TEMPTEST_Device_Name => "TempTest Blue";

        protected static string THERMAQ_Device_Name => "ThermaQ Blue";

        protected static string THERMAPEN_Device_Name => "ThermapenBlue";

        protected static string BLUETHERM_Device_Name => "BlueTherm One";

        protected static string RAYTEMP_Device_Name => "RayTemp Blue";

        public ICharacteristic CommandCharacteristic { get; private set; }

        public ICharacteristic SensorSettingsCharacteristic { get; private set; }

        public ICharacteristic InstrumentSettingsCharacteristic { get; private set; }

        /// <summary>
        /// Set once the service lookup succeeds and left alone by ClearConnectionProperties, so it
        /// outlives disconnects; only Dispose clears it.
        /// </summary>
        private IDevice LastConnectedBTDevice { get; set; }

        public ThermoworksBlueBluetoothLeService(ILoggingService loggingService, IAdapter adapter) : base(loggingService, adapter)
        {
        }
        protected override bool OkToPairDevice(IDevice device)
        {
            // Substring matching lets names with extra characters still pair; a null name gives
            // null from ?. and null == true is false, so the device is rejected.
            return device.Name?.Contains(TEMPTEST_Device_Name) == true
                || device.Name?.Contains(THERMAQ_Device_Name) == true
                || device.Name?.Contains(THERMAPEN_Device_Name) == true
                || device.Name?.Contains(BLUETHERM_Device_Name) == true
                || device.Name?.Contains(RAYTEMP_Device_Name) == true;
        }

        protected override async Task LoadServices(IDevice device)
        {
            Log();
            // Does nothing for a null or not-yet-connected device, so callers must connect before
            // loading services.
            if (device == null || device.State != DeviceState.Connected) return;

            try
            {
                var services = await device.GetServicesAsync().ConfigureAwait(false);
                DeviceServices = services;
                if (DeviceServices == null)
                {
                    Log("DeviceServices is null");
                    await Disconnect().ConfigureAwait(false);
                    return;
                }

                // Takes the first matching service; if none matches, TemperatureService keeps its
                // previous value and the next step reports Disconnected when that value is null.
                foreach (var service in DeviceServices)
                {
                    if (service.Id.ToString() == BT_Temperature_Service)
                    {
                        TemperatureService = service;
                        break;
                    }
                }

                LastConnectedBTDevice = device;

                await GetServiceCharacteristicsAsync();
            }
            catch (Exception e)
            {
                // Any failure in discovery stops a running scan and disconnects rather than
                // leaving a half-set-up connection.
                e.Log(GetType().FullName);
                if (Adapter.IsScanning)
                {
                    StopScanningForDevices();
                }
                await Disconnect().ConfigureAwait(false);
            }
        }

        protected override async Task GetServiceCharacteristicsAsync()
        {
            Log();
            try
            {
                if (TemperatureService != null)
                {
                    Log($"Attempting to get Characteristic from Service {TemperatureService.Id}");
                    // If any lookup returns null, the event subscription below throws and the
                    // catch clears the connection properties.
                    Characteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Sensor_Reading_Characteristic));
                    CommandCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Command_Characteristic));
                    InstrumentSettingsCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Instrument_Settings_Characteristic));

                    // Handlers are attached before notifications start, so the first notification
                    // after StartUpdatesAsync is not missed.
                    Characteristic.ValueUpdated += CharacteristicOnValueUpdated;
                    CommandCharacteristic.ValueUpdated += CommandCharacteristic_ValueUpdated;

                    // UpdateTemperatureScale stops both notification streams and writes the unit
                    // setting; the blocking 150 ms pause follows, and updates are restarted only
                    // afterward.
                    await UpdateTemperatureScale();
                    Task.Delay(150).Wait();

                    await Characteristic.StartUpdatesAsync().ConfigureAwait(false);
                    await CommandCharacteristic.StartUpdatesAsync().ConfigureAwait(false);

                    // Connected is reported only after both notification streams are running.
                    SetConnectionStatus(BleConnectionStatus.BluetoothConnected);
                }
                else
                {
                    SetConnectionStatus(BleConnectionStatus.Disconnected);
                }
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName);
                if (Adapter.IsScanning)
                {
                    StopScanningForDevices();
                }
                ClearConnectionProperties();
            }
        }

        private async Task UpdateTemperatureScale()
        {
            try
            {
                Task.Delay(150).Wait();
                // Notifications are stopped before the settings write; they are restarted by
                // GetServiceCharacteristicsAsync, the only caller shown.
                await Characteristic.StopUpdatesAsync().ConfigureAwait(false);
                await CommandCharacteristic.StopUpdatesAsync().ConfigureAwait(false);

                byte[] data;
                if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                {
                    data = StringToByteArray(FahrenheitHex);
                }
                else
                {
                    data = StringToByteArray(CelciusHex);
                }

                // Failures here are only logged, so a failed unit write does not abort the
                // connection.
                await InstrumentSettingsCharacteristic.WriteAsync(data).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName);
            }
        }

        /// <summary>
        /// Two hex digits per byte, e.g. "0000" has length 4, giving a 2-byte array filled with 0
        /// and 0. An odd-length string makes the last Substring call throw, and null throws before
        /// the loop.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

        private void CommandCharacteristic_ValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            try
            {
                // Value is a byte array, so this tests whether its first byte equals 1; a null
                // value skips the block and an empty array throws IndexOutOfRangeException, which
                // is logged.
                if (e.Characteristic.Value?.GetValue(0).ToString() == "1")
                {
                    // Uses the sensor characteristic's cached Value rather than reading it again.
                    var result = ConvertCharactersticData(Characteristic?.Value).ToDecimal();
                    var args = new DataUpdatedEventArgs()
                    {
                        BluetoothValue = result.ToString(),
                        SaveValue = true
                    };

                    var data = StringToByteArray(ResetCommandCharacteristicHex);
                    // The reset write is started but not awaited, so the event below is raised
                    // without waiting for it and its errors are not caught here.
                    CommandCharacteristic.WriteAsync(data);

                    TemperatureDataUpdated?.Invoke(this, args);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                ex.Log(GetType().FullName);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }
        public event DataUpdatedEventHandler TemperatureDataUpdated;
        /// <summary>
        /// Raises TemperatureDataUpdated itself with SaveValue false, then reports success; only
        /// the button path on the command characteristic marks a reading for saving.
        /// </summary>
        protected override bool TryParseCharacteristicEventArgs(System.EventArgs e, out string characteristicValue, out bool saveTemperature)
        {
            Log();
            try
            {
                saveTemperature = false;

                // An argument of another type throws InvalidCastException, handled below by
                // returning false with "Error".
                var arg = (CharacteristicUpdatedEventArgs)e;
                characteristicValue = ConvertCharactersticData(arg.Characteristic?.Value);
                if (characteristicValue == null)
                {
                    characteristicValue = "Error";
                }

                var args = new DataUpdatedEventArgs()
                {
                    BluetoothValue = characteristicValue,
                    SaveValue = saveTemperature
                };
                TemperatureDataUpdated?.Invoke(this, args);

                return true;
            }
            catch (Exception)
            {
                characteristicValue = "Error";
                saveTemperature = false;
                return false;
            }
        }

        public override Task StartScanningForDevices()
        {
            // On iOS with a remembered device, a direct connection attempt replaces the scan and
            // an already-completed task is returned.
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
            {
                if (LastConnectedBTDevice != null)
                {
                    AttemptConnectToDevice(LastConnectedBTDevice);
                    return Task.CompletedTask;
                }
                return base.StartScanningForDevices();
            }
            return base.StartScanningForDevices();
        }

        protected override string ConvertCharactersticData(byte[] rawData)
        {
            Log($"ConvertCharactersticData {rawData}");
            if (rawData == null ||
                rawData.Length == 0)
            {
                return string.Empty;
            }

            decimal value = new decimal();
            try
            {
                // Reads 4 bytes from index 0 in the machine's byte order, e.g. 00 00 C8 41 on a
                // little-endian device gives 25.0 and formats as "25.0". Fewer than 4 bytes throws
                // ArgumentException, and NaN or infinity fails the decimal cast; both are logged
                // and the result falls back to "0.0".
                value = (decimal)BitConverter.ToSingle(rawData, 0);
                Log($"StringToByte = {ByteArrayToString(rawData)}");
                // The float is treated as Celsius and converted only when Fahrenheit is selected.
                if (Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                {
                    value = TemperatureConversionHelper.CelsiusToFahrenheit(value);
                }
            }
            catch (ArgumentException ex)
            {
                ex.Log(GetType().FullName);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }

            // The en-US culture fixes the decimal separator as a period whatever the device's
            // culture.
            return value.ToString(TemperatureFormat, new System.Globalization.CultureInfo("en-US"));
        }

        /// <summary>
        /// Lowercase two-digit hex per byte, e.g. {0x0A, 0xFF} gives "0aff"; a null array throws.
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray)
        {
            StringBuilder hex = new StringBuilder(byteArray.Length * 2);
            foreach (byte b in byteArray)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        protected override void Adapter_DeviceDisconnected(object sender, DeviceEventArgs dea)
        {
            Log();
            // Characteristic state is cleared before the base handler runs.
            ClearConnectionProperties();
            base.Adapter_DeviceDisconnected(sender, dea);
        }

        protected override void Adapter_DeviceConnectionLost(object sender, DeviceErrorEventArgs dea)
        {
            Log();
            ClearConnectionProperties();
            base.Adapter_DeviceConnectionLost(sender, dea);
        }

        protected override void ClearConnectionProperties()
        {
            Log();
            if (CommandCharacteristic != null)
            {
                // Unsubscribing before dropping the reference keeps a stale characteristic from
                // raising events into this instance.
                CommandCharacteristic.ValueUpdated -= CommandCharacteristic_ValueUpdated;
                CommandCharacteristic = null;
            }

            InstrumentSettingsCharacteristic = null;
            SensorSettingsCharacteristic = null;

            base.ClearConnectionProperties();
        }

        public override Task Dispose()
        {
            // Forgetting the device makes later iOS scans go through the base scan again.
            LastConnectedBTDevice = null;
            return base.Dispose();
        }

        public override async Task StartSendingUpdates()
        {
            Log();
            try
            {
                // No-op before characteristics are loaded or after they are cleared.
                if (Characteristic == null) return;
                await Characteristic.StartUpdatesAsync();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        public override async Task ReadValueAsync()
        {
            // The read runs on the main thread; the bytes it returns are not used here.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    Log("ReadValueAsync");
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
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName);
                }
            });
        }
    }
}
