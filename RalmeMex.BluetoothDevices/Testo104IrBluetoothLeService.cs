using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Xamarin.Essentials;

namespace RalmeMex.BluetoothDevices
{
    /// <summary>
    /// BLE client for the Testo 104 IR thermometer. It subscribes to surface and probe temperature
    /// notifications and raises TemperatureDataUpdated with each reading in the user's chosen unit.
    /// </summary>
    public class Testo104IrBluetoothLeService : BaseBluetoothLeService, IBluetoothLeService
    {
        /// <summary>
        /// The testo testo 104 service.
        /// </summary>
        protected const string TESTO_104_SERVICE = "00005a90-3354-11e8-b467-0ed5f89f718b";

        /// <summary>
        /// The bt battery level characteristic.
        /// </summary>
        protected const string BT_BATTERY_LEVEL_CHARACTERISTIC = "00005a92-3354-11e8-b467-0ed5f89f718b";

        /// <summary>
        /// The bt surface temp characteristic.
        /// </summary>
        protected const string BT_SURFACE_TEMP_CHARACTERISTIC = "00005a92-3354-11e8-b467-0ed5f89f718b";

        /// <summary>
        /// The temperature scale characteristic
        /// </summary>
        protected const string TEMP_SCALE_CHARACTERISTIC = "00005a94-3354-11e8-b467-0ed5f89f718b";

        /// <summary>
        /// The emissivity characteristic
        /// </summary>
        protected const string EMISSIVITY_CHARACTERISTIC = "00005a95-3354-11e8-b467-0ed5f89f718b";
        /// <summary>
        /// The bt plunge temp characteristic.
        /// </summary>
        protected const string BT_PLUNGE_TEMP_CHARACTERISTIC = "00005a93-3354-11e8-b467-0ed5f89f718b";


        /// <summary>
        /// Gets the name of the bt device.
        /// </summary>
        /// <value>
        /// The name of the bt device.
        /// </value>
        protected override string BT_Device_Name => "104IR BT";

        /// <summary>
        /// Gets the bt temp scale characteristic.
        /// </summary>
        /// <value>
        /// The bt temp scale characteristic.
        /// </value>
        public ICharacteristic TempScaleCharacteristic { get; private set; }

        /// <summary>
        /// Gets the bt plunge temp characteristic.
        /// </summary>
        /// <value>
        /// The bt plunge temperatures characteristic.
        /// </value>
        private ICharacteristic PlungeCharacteristic { get; set; }
        /// <summary>
        /// A fixed culture for parsing readings, independent of the phone's locale.
        /// </summary>
        private CultureInfo defaultCulture = new CultureInfo("en-US");

        /// <summary>
        /// Initializes a new instance of the <see cref="Testo104IrBluetoothLeService"/> class.
        /// </summary>
        /// <param name="loggingService">The logging service.</param>
        /// <param name="adapter">The adapter.</param>
        public Testo104IrBluetoothLeService(ILoggingService loggingService, IAdapter adapter)
            : base(loggingService, adapter)
        {
        }

        /// <summary>
        /// Loads the services.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// return a Task with no type.
        ///   <br />
        /// </returns>
        protected override async Task LoadServices(IDevice device)
        {
            this.Log(null, null, "LoadServices");

            // Services are only queried on a live connection; a null or disconnected device is
            // silently ignored.
            if (device == null || device.State != DeviceState.Connected)
            {
                return;
            }

            try
            {
                this.DeviceServices = await device.GetServicesAsync();
                if (this.DeviceServices == null)
                {
                    this.Log("DeviceServices is null", null, "LoadServices");
                    // A connected device that returns no service list is dropped, rather than kept
                    // open with no readings.
                    await this.Disconnect().ConfigureAwait(false); // Disconnect the device if there are no services.
                    return;
                }

                /*--------------------------------------------------------------------------------------------------
                 * This is the part where the temperature service is obtained.
                 *--------------------------------------------------------------------------------------------------*/
                foreach (var deviceService in this.DeviceServices)
                {
                    // The service is found by comparing Guid values, so differences in letter case
                    // in the UUID string do not matter.
                    if (Equals(deviceService.Id, Guid.Parse(TESTO_104_SERVICE)))
                    {
                        this.TemperatureService = deviceService;
                        break;
                    }
                }
                await this.GetServiceCharacteristicsAsync();

            }
            catch (Exception e)
            {
                e.Log(this.GetType().FullName, "LoadServices");
            }
        }

        /// <summary>
        /// Gets the service characteristics asynchronous.
        /// </summary>
        /// <returns>
        /// return a Task with no type.
        /// </returns>
        protected override async Task GetServiceCharacteristicsAsync()
        {
            // The characteristic setup is posted to the main thread and not awaited. The returned
            // task completes before the subscriptions exist, and any failure inside is only
            // logged.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // If the device offers no service with the Testo 104 UUID, TemperatureService
                    // is left as it was. When it is null, nothing is subscribed and no readings
                    // arrive.
                    if (this.TemperatureService != null)
                    {
                        this.Log($"Attempting to get Characteristic from Service {this.TemperatureService.Id.ToString()}", null, "GetServiceCharacteristicsAsync");
                        this.Characteristic = await this.TemperatureService.GetCharacteristicAsync(Guid.Parse(BT_SURFACE_TEMP_CHARACTERISTIC));
                        // The surface and probe characteristics share one handler. Readings from
                        // both arrive through OnTemperatureDataUpdated with nothing in DataUpdatedEventArgs
                        // to say which sensor sent them.
                        this.Characteristic.ValueUpdated += this.CharacteristicOnValueUpdated;
                        // StartUpdatesAsync runs only after the handler is attached, so the first
                        // notification is not missed.
                        await this.Characteristic.StartUpdatesAsync();
                        PlungeCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(BT_PLUNGE_TEMP_CHARACTERISTIC));
                        PlungeCharacteristic.ValueUpdated += CharacteristicOnValueUpdated;
                        await PlungeCharacteristic.StartUpdatesAsync();
                    }
                }
                catch (Exception e)
                {
                    e.Log(this.GetType().FullName, "GetServiceCharacteristicsAsync");
                }
            });
        }

        /// <summary>
        /// Oks to pair device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        ///   <br />
        /// </returns>
        protected override bool OkToPairDevice(IDevice device)
        {
            // Pairing accepts any device whose advertised name contains "104IR BT". A device with
            // no name is always rejected.
            return device.Name?.Contains(this.BT_Device_Name) ?? false;
        }

        /// <summary>
        /// Occurs when [data updated].
        /// </summary>
        public event DataUpdatedEventHandler TemperatureDataUpdated;

        /// <summary>
        /// Raises the <see cref="TemperatureDataUpdated"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnTemperatureDataUpdated(EventArgs e)
        {
            var SaveValue = false;
            var args = (CharacteristicUpdatedEventArgs)e;
            // Whitespace is trimmed before the unit letter is checked, so the letter test and the
            // number parse only ever see the reading's own text.
            var bluetoothValue = ConvertCharactersticData(args.Characteristic?.Value).Trim(new char[] { ' ' });
            this.Log("Bluetooth Characteristic -- " + bluetoothValue, null, "OnTemperatureDataUpdated");

            // Any non-null reading starts out as one to save; only the "Invalid" check below
            // clears that flag.
            if (bluetoothValue != null)
            {
                SaveValue = true;
            }
            else
            {
                SaveValue = false;
            }
            
            // The unit comes from the letter the device sends, not from any device setting. A
            // reading is converted only when its letter differs from
            // Settings.SelectedTemperatureScale. For example, "21.5C" with Fahrenheit selected
            // becomes the converted value with "F" appended. A reading already in the chosen unit
            // passes through unchanged.
            if (bluetoothValue.Contains("C") && Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                // Parsing uses en-US with only a decimal point and a leading sign allowed. A
                // reading such as "-4.5C" therefore parses the same on phones set to a
                // comma-decimal culture. Text that still holds other characters after the "C" is
                // removed makes decimal.Parse throw.
                bluetoothValue = TemperatureConversionHelper.CelsiusToFahrenheit(decimal.Parse(bluetoothValue.Replace("C", string.Empty), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, this.defaultCulture)) + "F";
            }
            else if (bluetoothValue.Contains("F") && Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Celsius)
            {
                bluetoothValue = TemperatureConversionHelper.FahrenheitToCelsius(decimal.Parse(bluetoothValue.Replace("F", string.Empty), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, this.defaultCulture)) + "C";
            }
            
            // This check runs after the unit step. A reading containing "Invalid" is still raised
            // to listeners, but with SaveValue false, so it can be shown without being stored.
            if (bluetoothValue.Contains("Invalid"))
            {
                SaveValue = false;
            }

            DataUpdatedEventArgs returnValue = new DataUpdatedEventArgs()
            {
                BluetoothValue = bluetoothValue,
                SaveValue = SaveValue,
            };

            this.TemperatureDataUpdated?.Invoke(this, returnValue);
        }
    }
}
