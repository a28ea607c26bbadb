/*
 * Connects to a BLE thermometer whose identity comes from a stored device-family row rather than
 * from fixed values. SetSelectedDeviceConfig must run first, because it fills the device name,
 * service id and characteristic id. OkToPairDevice, LoadServices and
 * GetServiceCharacteristicsAsync then match against those values. After connecting, the matching
 * service is found and its reading characteristic is subscribed for updates.
 * OnTemperatureDataUpdated trims the read text, checks that it is a plain decimal number, and
 * raises TemperatureDataUpdated with the text and a save flag. Exceptions in config loading,
 * service lookup and event raising are logged and not rethrown.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using Newtonsoft.Json.Linq;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace RalmeMex.BluetoothDevices
{
    /// <summary>
    /// BLE thermometer described by a stored device family (BluetoothDevices row). Its
    /// Configuration JSON names the advertised device name ("DeviceName", else the family name),
    /// the temperature service ("ServiceUuid") and the reading characteristic ("CharacteristicUuid").
    /// A reading that parses as a number is offered for saving.
    /// </summary>
    public class GenericBluetoothLeService : BaseBluetoothLeService, IBluetoothLeService
    {
        private readonly IBuletoothDeviceRepository _bluetoothDeviceRepository;
        /// <summary>
        /// Null until a family is loaded, and also the value BT_Device_Name returns.
        /// </summary>
        private string _deviceName;
        /// <summary>
        /// Guid.Empty when the family has no ServiceUuid or its value does not parse as a GUID.
        /// </summary>
        private Guid _serviceId;
        private Guid _characteristicId;

        public GenericBluetoothLeService(ILoggingService loggingService, IAdapter adapter, IBuletoothDeviceRepository bluetoothDeviceRepository)
            : base(loggingService, adapter)
        {
            _bluetoothDeviceRepository = bluetoothDeviceRepository;
        }

        protected override string BT_Device_Name => _deviceName;

        public event DataUpdatedEventHandler TemperatureDataUpdated;

        /// <summary>
        /// Loads the stored configuration of the given device family. An unknown family, or none
        /// (no family chosen yet, before the first sign-in), leaves no device name, so no device
        /// pairs.
        /// </summary>
        public void SetSelectedDeviceConfig(string familyName)
        {
            // Cleared first so that a missing, unknown or unreadable family leaves nothing from
            // the previously selected one; with a null device name OkToPairDevice refuses every
            // device.
            _deviceName = null;
            _serviceId = Guid.Empty;
            _characteristicId = Guid.Empty;
            if (string.IsNullOrEmpty(familyName))
            {
                return;
            }

            try
            {
                var device = _bluetoothDeviceRepository.FetchDeviceConfigurations(familyName);
                if (device == null)
                {
                    Log($"No configuration for {familyName}");
                    return;
                }
                // An empty or whitespace Configuration becomes an empty object, so the name falls
                // back to FamilyName and both ids stay Guid.Empty; malformed JSON throws here,
                // before any field is set, and is logged below.
                var configuration = string.IsNullOrWhiteSpace(device.Configuration) ? new JObject() : JObject.Parse(device.Configuration);
                _deviceName = (string)configuration["DeviceName"] ?? device.FamilyName;
                // On a failed parse TryParse writes Guid.Empty, so a bad value is treated the same
                // as a missing one.
                Guid.TryParse((string)configuration["ServiceUuid"], out _serviceId);
                Guid.TryParse((string)configuration["CharacteristicUuid"], out _characteristicId);
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(SetSelectedDeviceConfig));
            }
        }

        protected override bool OkToPairDevice(IDevice device)
        {
            // Case-sensitive substring match: a configured name "Therm" accepts a device
            // advertising "Therm-0042" but not "therm-0042"; a device with no advertised name is
            // refused.
            return !string.IsNullOrEmpty(_deviceName) && (device.Name?.Contains(_deviceName) ?? false);
        }

        protected override async Task LoadServices(IDevice device)
        {
            Log();
            // Only a connected device is queried; otherwise nothing is loaded.
            if (device == null || device.State != DeviceState.Connected)
            {
                return;
            }
            try
            {
                DeviceServices = await device.GetServicesAsync();
                // With no service list there is nothing to read, so the connection is dropped.
                if (DeviceServices == null)
                {
                    await Disconnect().ConfigureAwait(false);
                    return;
                }
                // Takes the first service whose id equals the configured one; when none matches,
                // TemperatureService is not assigned here and the null check in
                // GetServiceCharacteristicsAsync decides what follows.
                foreach (var deviceService in DeviceServices)
                {
                    if (deviceService.Id == _serviceId)
                    {
                        TemperatureService = deviceService;
                        break;
                    }
                }
                await GetServiceCharacteristicsAsync();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(LoadServices));
            }
        }

        protected override async Task GetServiceCharacteristicsAsync()
        {
            try
            {
                if (TemperatureService == null)
                {
                    Log("Temperature service not found");
                    return;
                }
                // Looked up by the configured id, which is Guid.Empty when the family set none.
                Characteristic = await TemperatureService.GetCharacteristicAsync(_characteristicId);
                if (Characteristic == null)
                {
                    Log("Reading characteristic not found");
                    return;
                }
                // The handler is attached before StartUpdatesAsync so that a listener is already
                // in place when notifications start.
                Characteristic.ValueUpdated += CharacteristicOnValueUpdated;
                await Characteristic.StartUpdatesAsync();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(GetServiceCharacteristicsAsync));
            }
        }

        protected override bool TryParseCharacteristicEventArgs(EventArgs e, out string characteristicValue, out bool saveTemperature)
        {
            // The base result alone decides the return value; only its save flag is replaced
            // below.
            var parsed = base.TryParseCharacteristicEventArgs(e, out characteristicValue, out saveTemperature);
            characteristicValue = characteristicValue?.Trim();
            // These NumberStyles allow no surrounding white space, hence the Trim above; " -3.5 "
            // becomes "-3.5" and is saveable, while "1,000" or "1e3" fails, so such a value is
            // passed on but not offered for saving.
            saveTemperature = parsed && decimal.TryParse(characteristicValue, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _);
            return parsed;
        }

        protected override void OnTemperatureDataUpdated(EventArgs e)
        {
            try
            {
                // The parse result is not checked: the event is raised even when parsing failed,
                // with whatever text was read and SaveValue false.
                TryParseCharacteristicEventArgs(e, out var characteristicValue, out var shouldSave);
                TemperatureDataUpdated?.Invoke(this, new DataUpdatedEventArgs { BluetoothValue = characteristicValue, SaveValue = shouldSave });
            }
            catch (Exception exception)
            {
                // Also catches exceptions thrown by TemperatureDataUpdated subscribers, so they
                // are logged rather than propagated.
                exception.Log();
            }
        }
    }
}
