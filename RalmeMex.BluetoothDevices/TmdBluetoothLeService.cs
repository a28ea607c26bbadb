/*
 * Connects to a Bluetooth LE thermometer whose name contains "TMD" and finds its temperature
 * service and two characteristics. It turns each streamed notification into a temperature string
 * raised through TemperatureDataUpdated. LoadServices locates the service, then
 * GetServiceCharacteristicsAsync subscribes to the stream characteristic; both must finish before
 * StartSendingUpdates can start notifications. UpdateData keeps a five-slot ring of readings and a
 * run count of small steps. OnTemperatureDataUpdated marks a reading to be saved once readings
 * settle or enough have arrived, then resets that shared state.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Essentials;
using static RalmeMex.Common.AppConfig;
using Exception = System.Exception;

namespace RalmeMex.BluetoothDevices
{
    public class TmdBluetoothLeService : BaseBluetoothLeService, IBluetoothLeService
    {
        #region Variables

        /// <summary>
        /// The service id is matched by string against Guid.ToString() output, which is lowercase
        /// with hyphens. The two characteristic ids are parsed with new Guid.
        /// </summary>
        protected const string BT_Temp_Service = "f52db031-f8df-494c-b7f2-de416d953c0d";
        protected const string BT_TempStream_Characteristic = "aa2cc29c-7e5f-41bc-b50d-822f462255f1";
        protected const string BT_TempScan_Characteristic = "5a65b18f-c56d-493b-a9be-94a589800771";

        /// <summary>
        /// Ring of the last five converted readings, indexed by count. It is recreated in
        /// StartSendingUpdates and cleared after each saved reading.
        /// </summary>
        private string[] lastFiveTemperatureArray;
        private string lastBluetoothTemp;
        /// <summary>
        /// diffCount counts consecutive readings within the step threshold of the one before, count
        /// is the next ring slot, and tmdTimeoutCount counts readings since the last reset.
        /// </summary>
        private int diffCount = 0, count = 0, tmdTimeoutCount = 0;

        #endregion

        #region Properties

        protected override string BT_Device_Name => "TMD";

        public ICharacteristic MeasureCharacteristic { get; private set; }

        #endregion

        #region Constructor

        public TmdBluetoothLeService(ILoggingService loggingService, IAdapter adapter)
            : base(loggingService, adapter)
        {
        }

        #endregion

        #region Methods

        protected override bool OkToPairDevice(IDevice device)
        {
            // A device with no name is never paired.
            return device.Name?.Contains(BT_Device_Name) ?? false;
        }

        protected override async Task LoadServices(IDevice device)
        {
            Log();

            if (device == null || device.State != Plugin.BLE.Abstractions.DeviceState.Connected)
            {
                return;
            }

            try
            {
                DeviceServices = await device.GetServicesAsync();

                if (DeviceServices == null)
                {
                    Log("DeviceServices is null");
                    await DisconnectDevice(device).ConfigureAwait(false);
                    return;
                }

                var foundTemperatureService = false;
                foreach (var service in DeviceServices)
                {
                    // Stops at the first match; if no service matches, the device is disconnected
                    // and the services are dropped.
                    if (service.Id.ToString() == BT_Temp_Service)
                    {
                        TemperatureService = service;
                        foundTemperatureService = true;
                        break;
                    }
                }

                if (!foundTemperatureService)
                {
                    await DisconnectDevice(device).ConfigureAwait(false);
                    DeviceServices = null;
                    return;
                }

                // The characteristic lookup is queued on the main thread, so this await returns
                // before Characteristic and MeasureCharacteristic are set.
                await GetServiceCharacteristicsAsync();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        public override async Task StartSendingUpdates()
        {
            // A fresh buffer and counters keep a new measurement from inheriting a partial run
            // from the previous one.
            lastFiveTemperatureArray = new string[5];
            count = 0;
            diffCount = 0;
            tmdTimeoutCount = 0;
            Log();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Stays null until the queued characteristic lookup has run, and in that case
                    // no updates are started.
                    if (Characteristic == null)
                    {
                        return;
                    }

                    var startCommand = new byte[] { 1 };

                    // When measuring is configured to start from the device's button, no start
                    // command is sent; otherwise the single byte 1 goes to the scan characteristic
                    // before notifications begin.
                    if (!DeviceConfigurationsManager.Configuration.MeasureButtonStart)
                    {
                        await MeasureCharacteristic.WriteAsync(startCommand);
                    }

                    await Characteristic.StartUpdatesAsync();
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName);
                }
            });
        }


        protected void CharacteristicOnValueUpdated(object sender, CharacteristicUpdatedEventArgs characteristicUpdatedEventArgs)
        {
            UpdateData(characteristicUpdatedEventArgs);
        }

        private void UpdateData(CharacteristicUpdatedEventArgs e)
        {
            try
            {
                // Incremented before conversion, so a notification whose conversion throws still
                // counts.
                tmdTimeoutCount += 1;
                lastBluetoothTemp = ConvertCharactersticData(e.Characteristic?.Value);

                // Wraps the ring so the reading after slot 4 goes to slot 0, where no comparison
                // is made and diffCount keeps its value.
                if (count > 4)
                {
                    count = 0;
                }
                lastFiveTemperatureArray[count] = lastBluetoothTemp;

                if (count > 0)
                    CheckTemperatureDifference(lastFiveTemperatureArray[count], lastFiveTemperatureArray[count - 1]);

                // count advances after the event, so a save that resets count to 0 leaves it at 1
                // for the next reading.
                OnTemperatureDataUpdated(e);
                count += 1;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }
        /// <summary>
        /// Only the absolute difference matters, so argument order does not change the result. The
        /// threshold is 0.5, or 0.2 in Celsius, and a step equal to it still counts: 36.5 then 36.7
        /// raises diffCount, while 36.5 then 36.8 resets it.
        /// </summary>
        private void CheckTemperatureDifference(string prevTemp, string nextTemp)
        {
            var minValue = Convert.ToDecimal(prevTemp);
            var diffPrevTemp = Convert.ToDecimal(nextTemp) - minValue;
            var diffResult = diffPrevTemp;
            var maxValue = 0.5M;

            if (Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Celsius)
                maxValue = 0.2M;

            if (diffPrevTemp < 0)
                diffResult = diffPrevTemp * -1;

            if (diffResult <= maxValue)
                diffCount += 1;
            else
                diffCount = 0;
        }

        public event DataUpdatedEventHandler TemperatureDataUpdated;

        protected override void OnTemperatureDataUpdated(EventArgs e)
        {
            //Do not call Base to avoid processing standard temperature result/
            //Tmd processes differently
            bool isSavedTemp = diffCount == 4 || tmdTimeoutCount == 20;

            // Example: readings 36.5, 36.6, 36.6, 36.7, 36.7 in slots 0 to 4 give four
            // in-threshold steps, so the fifth is saved. Separately, the 20th reading since the
            // last reset is saved whatever its steps.
            var eventArgs = new DataUpdatedEventArgs
            {
                BluetoothValue = lastBluetoothTemp,
                SaveValue = isSavedTemp
            };

            TemperatureDataUpdated?.Invoke(this, eventArgs);

            if (isSavedTemp)
            {
                // Reset happens after the event so subscribers see the saved value before the
                // buffer and counters restart.
                Array.Clear(lastFiveTemperatureArray, 0, 5);
                diffCount = 0;
                count = 0;
                tmdTimeoutCount = 0;
                Log("Clearing Arrary");
            }
        }

        protected override string ConvertCharactersticData(byte[] rawData)
        {
            // Reads a signed 16-bit value from bytes 2 and 3 of the characteristic's current
            // value, in the platform's byte order, as tenths of a degree, so 365 gives 36.5.
            var measurementValue = (BitConverter.ToInt16(Characteristic.Value, 2) / 10d).ToString();
            var fahrenheitValue = Encoding.UTF7.GetString(rawData, 0, 1);

            // Byte 0 of rawData marks the device's unit. "M" values are converted Celsius to
            // Fahrenheit when the user scale is Fahrenheit, "O" values Fahrenheit to Celsius when
            // it is Celsius; otherwise the value is returned unchanged.
            if (fahrenheitValue == "M" && Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
            {
                measurementValue = TemperatureConversionHelper.CelsiusToFahrenheit(decimal.Parse(measurementValue)).ToString();
            }
            else if (fahrenheitValue == "O" && Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Celsius)
            {
                measurementValue = TemperatureConversionHelper.FahrenheitToCelsius(decimal.Parse(measurementValue)).ToString();
            }

            return measurementValue;
        }

        protected override async Task GetServiceCharacteristicsAsync()
        {
            Log();
            // Queues the work on the main thread and returns at once, so callers awaiting this
            // method do not wait for the lookup.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (TemperatureService == null)
                    {
                        Log("TemperatureService is null.");
                        SetConnectionStatus(BleConnectionStatus.Disconnected);
                        return;
                    }

                    Log("Attempting to get Characteristic from Service " + TemperatureService.Id);

                    Characteristic = await TemperatureService.GetCharacteristicAsync(new Guid(BT_TempStream_Characteristic));
                    // This subscription routes every stream notification into UpdateData.
                    Characteristic.ValueUpdated += CharacteristicOnValueUpdated;

                    MeasureCharacteristic = await TemperatureService.GetCharacteristicAsync(new Guid(BT_TempScan_Characteristic));

                    // Connected is reported only after both characteristics are fetched, while a
                    // missing service reports Disconnected instead.
                    SetConnectionStatus(BleConnectionStatus.Connected);
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName);
                }
            });
        }


        protected override void Log(string message = null, string className = null, [CallerMemberName] string methodName = "")
        {
            // Together with CallerMemberName, a bare Log() records the calling method under this
            // runtime type's full name.
            className ??= GetType().FullName;
            base.Log(message, className, methodName);
        }
        #endregion
    }
}
