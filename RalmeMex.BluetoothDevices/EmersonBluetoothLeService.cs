using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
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
using RalmeMex.Common.ExtensionMethods;
using RalmeMex.DataServices;
using RalmeMex.Entities;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Essentials;

namespace RalmeMex.BluetoothDevices
{
    /// <summary>
    /// Uses members not declared here, such as Characteristic, TemperatureService, DeviceServices,
    /// BTDevice and SetConnectionStatus. Every method branches on the type flags set by
    /// OkToPairDevice, so at most one flag is expected to be true for a connected device.
    /// </summary>
    public class EmersonBluetoothLeService : BaseBluetoothLeService, IBluetoothLeService
    {
        /// <summary>
        /// Raised on the isBlue2/isBlue2DIR and isMFT/isBlue2MFT paths with the display string and
        /// whether the reading should be stored.
        /// </summary>
        public event DataUpdatedEventHandler TemperatureDataUpdated;

        /// <summary>
        /// Raised only on the oil tester path, carrying either the "tpm/temperature" string or the
        /// held stable value.
        /// </summary>
        public event DataUpdatedEventHandler TPMDataUpdated;

        #region Emerson Blue2
        /// <summary>
        /// Text a Blue2 probe sends in place of a reading. The parser blanks the displayed value
        /// when the text matches this exactly after leading spaces are trimmed.
        /// </summary>
        private const string Blue2Sleeping = "Sleeping";

        /// <summary>
        /// Service whose id selects TemperatureService for isBlue2 or isBlue2DIR. The
        /// characteristics below are all looked up inside it, including the disconnect
        /// characteristic used by Disconnect.
        /// </summary>
        private const string Blue2_Temperature_Service = "f2b32c77-ea68-464b-9cd7-a22cbffb98bd";
        private const string Blue2_TempAsFloat_Characteristic = "78544003-4394-4fc2-8cfd-be6a00aa701b";
        private const string Blue2_TempScale_Peripheral_Characteristic = "28ef0770-3640-4565-a99b-d07cf6a9103f";
        private const string Blue2_TimeOut_Peripheral_Characteristic = "7d53f0b7-33aa-4939-98c6-39fcd1fa9b06";
        private const string Blue2_Disconnect_Peripheral_Characteristic = "c717cbae-241c-4856-9829-a26351bae626";
        /// <summary>
        /// Written with 10 by StartSendingUpdates, but only when the configuration requests
        /// measure-button start.
        /// </summary>
        private const string Blue2_Force_Sleep_Mode_Characteristic = "00eac458-637e-4055-8860-37733af65548";

        /// <summary>
        /// The type flags are public fields that OkToPairDevice rewrites on every call. They then
        /// keep that value until the next call, so they describe the last device checked.
        /// </summary>
        public bool isBlue2 = false;
        public bool isBlue2DIR = false;
        /// <summary>
        /// Advertised names compared case-insensitively by OkToPairDevice.
        /// </summary>
        private static string Blue2 => "Blue2";
        private static string Blue2_DIR => "Blue2-DIR";
        /// <summary>
        /// Set in GetServiceCharacteristicsAsync and reset to null by ClearConnectionProperties or
        /// Disconnect.
        /// </summary>
        public ICharacteristic Blue2_TempScaleCharacteristic { get; private set; }
        public ICharacteristic Blue2_TimeOutCharacteristic { get; private set; }
        public ICharacteristic Blue2_ForceSleepModeCharacteristic { get; private set; }
        #endregion

        #region Multi Function Thermometer
        /// <summary>
        /// Format with one decimal place, used both for the raw float and for the converted
        /// Fahrenheit value, so 36.57 is shown as 36.6.
        /// </summary>
        private const string MFT_TemperatureFormat = "F1";
        /// <summary>
        /// Inclusive Fahrenheit band in which ShouldSaveTemperature applies the stability and
        /// auto-lock rules. Outside the band only the record bit decides.
        /// </summary>
        private const int MFT_AutoLockMinimumInFahrenheit = 140;
        private const int MFT_AutoLockMaximumInFahrenheit = 200;

        /// <summary>
        /// Matched by Guid equality in LoadServices. The configuration and stabilization services
        /// are matched instead by a case-insensitive string compare of the id.
        /// </summary>
        private const string MFT_Temperature_Service = "6435908b-982e-4761-9eaa-bbb072119496";
        private const string MFT_Temperature_Reading_Characteristic = "6435952a-982e-4761-9eaa-bbb072119496";

        /// <summary>
        /// Service holding the unlock characteristic that ClearMFTTemperatureLockWithDelay writes.
        /// </summary>
        private const string MFT_Stabilization_Service = "643533f2-982e-4761-9eaa-bbb072119496";
        private const string MFT_Stabilization_Unlock_Characteristic = "64352456-982e-4761-9eaa-bbb072119496";

        /// <summary>
        /// Service holding the force-sleep, display-scale and auto-sleep characteristics fetched
        /// for the MFT types.
        /// </summary>
        private const string MFT_Configuration_Service = "64354ddf-982e-4761-9eaa-bbb072119496";
        private const string MFT_Auto_Sleep_Interval_Characteristic = "6435d55b-982e-4761-9eaa-bbb072119496";
        private const string MFT_Disconnect_Peripheral_Characteristic = "64353d6c-982e-4761-9eaa-bbb072119496";
        private const string MFT_Display_Scale_Characteristic = "6435d272-982e-4761-9eaa-bbb072119496";
        private const string MFT_Force_Sleep_Mode_Characteristic = "6435168a-982e-4761-9eaa-bbb072119496";
        public bool isMFT = false;
        public bool isBlue2MFT = false;


        /// <summary>
        /// Starts true, meaning the next stable in-band reading may be auto-saved.
        /// ShouldSaveTemperatureInAutoLockRange sets it false, and the delayed unlock sets it back
        /// to true.
        /// </summary>
        private bool isAutoLockCleared = true;

        private static string Multi_Function => "Multi-Function Thermometer";
        private static string Blue2_MFT => "Blue2-MFT";
        /// <summary>
        /// Both services are recorded in LoadServices whatever the device type, because their match
        /// does not check the type flags.
        /// </summary>
        protected IService MFT_ConfigurationService { get; set; }
        public IService MFT_StabilizationService { get; private set; }
        public ICharacteristic MFT_TempScaleCharacteristic { get; private set; }
        public ICharacteristic MFT_TimeOutCharacteristic { get; private set; }
        public ICharacteristic MFT_ForceSleepModeCharacteristic { get; private set; }
        #endregion

        #region Emerson Oil
        private const string Emerson_Oil = "Oil-Tester";
        /// <summary>
        /// The oil tester's service, and the single characteristic used for it, which carries the
        /// 12-byte frames.
        /// </summary>
        private const string OilTesterCustomService = "0000fee0-0000-1000-8000-00805f9b34fb";
        private const string OilTesterTempChar = "0000fee1-0000-1000-8000-00805f9b34fb";
        public bool isEmersonOil = false;
        /// <summary>
        /// Set when byte 3 of a frame reports a stable value. Cleared after a save or on
        /// Disconnect.
        /// </summary>
        private bool isEmersonValueStable = false;
        private bool userPressedRecord = false;
        /// <summary>
        /// Records which stable code was seen (0x01 or 0x11). That choice decides which record code
        /// HasUserPressedRecordAfterStableValue will accept.
        /// </summary>
        private bool isAutoStabilizationOn = false;
        /// <summary>
        /// First reading seen as stable. It replaces the live value in TPMDataUpdated until
        /// StartSendingUpdates clears it.
        /// </summary>
        private string stableValue;
        /// <summary>
        /// Last value of frame bytes 10–11, read as a big-endian number. It starts at 0, so a first
        /// frame whose two bytes are both zero counts as a repeat.
        /// </summary>
        private int CRCNumber;
        #endregion

        public EmersonBluetoothLeService(ILoggingService loggingService, IAdapter adapter)
            : base(loggingService, adapter)
        {
        }

        /// <summary>
        /// Sets every type flag from the device name, so a null name, or any name that matches none
        /// of the five, clears all flags and refuses the pairing.
        /// </summary>
        protected override bool OkToPairDevice(IDevice device)
        {
            isBlue2 = device.Name?.Equals(Blue2, StringComparison.InvariantCultureIgnoreCase) ?? false;
            isBlue2DIR = device.Name?.Equals(Blue2_DIR, StringComparison.InvariantCultureIgnoreCase) ?? false;
            isMFT = device.Name?.Equals(Multi_Function, StringComparison.InvariantCultureIgnoreCase) ?? false;
            isBlue2MFT = device.Name?.Equals(Blue2_MFT, StringComparison.InvariantCultureIgnoreCase) ?? false;
            isEmersonOil = device.Name?.Equals(Emerson_Oil, StringComparison.InvariantCultureIgnoreCase) ?? false;

            return isBlue2 || isBlue2DIR || isMFT || isBlue2MFT || isEmersonOil;
        }

        /// <summary>
        /// Does nothing unless the device is present and connected.
        /// </summary>
        protected override async Task LoadServices(IDevice device)
        {
            if (device == null || device.State != DeviceState.Connected)
            {
                return;
            }

            try
            {
                var services = await device.GetServicesAsync();

                DeviceServices = services;

                if (DeviceServices == null)
                {
                    Log("DeviceServices is null");
                    // A null service list leads to a disconnect instead of a characteristic
                    // search.
                    await Disconnect().ConfigureAwait(false);
                }
                else
                {
                    foreach (var service in DeviceServices)
                    {
                        // The temperature service is chosen by type flag, so the temperature
                        // service id of another type is ignored. Because these are else-if
                        // branches, a service already taken as TemperatureService is not compared
                        // with the other two ids.
                        if ((isEmersonOil && Equals(service.Id, Guid.Parse(OilTesterCustomService)))
                            || ((isBlue2 || isBlue2DIR) && Equals(service.Id, Guid.Parse(Blue2_Temperature_Service)))
                            || ((isMFT || isBlue2MFT) && Equals(service.Id, Guid.Parse(MFT_Temperature_Service))))
                        {
                            TemperatureService = service;
                        }
                        else if (service.Id.ToString().Equals(MFT_Configuration_Service,
                            StringComparison.InvariantCultureIgnoreCase))
                        {
                            MFT_ConfigurationService = service;
                        }
                        else if (service.Id.ToString().Equals(MFT_Stabilization_Service,
                            StringComparison.InvariantCultureIgnoreCase))
                        {
                            MFT_StabilizationService = service;
                        }
                    }

                    // Runs once after all services are scanned, so the configuration service is
                    // known even when it is listed after the temperature service.
                    await GetServiceCharacteristicsAsync();
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, and the caller sees a completed task.
                exception.Log(GetType().FullName, nameof(LoadServices));
            }
        }

        /// <summary>
        /// Both connection loss and disconnection clear this class's characteristics before the
        /// base handler runs.
        /// </summary>
        protected override void Adapter_DeviceConnectionLost(object sender, DeviceErrorEventArgs dea)
        {
            Log();
            ClearConnectionProperties();
            base.Adapter_DeviceConnectionLost(sender, dea);
        }

        protected override void Adapter_DeviceDisconnected(object sender, DeviceEventArgs dea)
        {
            Log();
            ClearConnectionProperties();
            base.Adapter_DeviceDisconnected(sender, dea);
        }

        /// <summary>
        /// Returns true whenever the notification was handled, even when the value is empty or the
        /// connecting text. It returns false for an MFT null payload or any exception. The finally
        /// block runs after every return.
        /// </summary>
        protected override bool TryParseCharacteristicEventArgs(EventArgs e, out string characteristicValue, out bool saveTemperature)
        {
            saveTemperature = false;
            Log();

            try
            {
                // Blue2 readings arrive as text ending in a scale marker. A trailing "S" on a
                // value with a decimal number marks a reading to save.
                if (isBlue2 || isBlue2DIR)
                {
                    CharacteristicUpdatedEventArgs args = (CharacteristicUpdatedEventArgs)e;
                    characteristicValue = ConvertCharactersticData(args.Characteristic?.Value);
                    characteristicValue = characteristicValue.TrimStart();

                    //blue2 will put the device to sleep when requested, so we don't want to keep updating
                    if (characteristicValue.Equals(Blue2Sleeping))
                    {
                        characteristicValue = string.Empty;
                        saveTemperature = true;
                    }

                    // Example: " 72.4°FS" trims to "72.4°FS", which ends in "S" and holds a
                    // decimal value, so saveTemperature becomes true.
                    if (characteristicValue != null && characteristicValue.EndsWith("S", StringComparison.OrdinalIgnoreCase) 
                        && !string.IsNullOrWhiteSpace(characteristicValue.GetDecimalValue()))
                    {
                        saveTemperature = true;
                    }
                    else
                    {
                        saveTemperature = false;
                    }

                    // Converts only when the scale in the text differs from the app setting. The
                    // result ends in a bare "F" or "C" with the marker removed, and
                    // saveTemperature keeps the value decided above. For example, "25.0°CS" is
                    // parsed as 25.0, converted, and followed by "F".
                    if (characteristicValue.Contains("°C") && Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                    {
                        if (characteristicValue.Contains("°CS"))
                        {
                            // A leading sign and a decimal point are allowed, so a negative
                            // reading such as "-5.0°C" parses. A group separator is not allowed.
                            characteristicValue = TemperatureConversionHelper.CelsiusToFahrenheit(decimal.Parse(characteristicValue.Replace("°CS", string.Empty), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign)).ToString() + "F";
                        }
                        else
                        {
                            characteristicValue = TemperatureConversionHelper.CelsiusToFahrenheit(decimal.Parse(characteristicValue.Replace("°C", string.Empty), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign)).ToString() + "F";
                        }
                    }
                    else if (characteristicValue.Contains("°F") && Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Celsius)
                    {
                        if (characteristicValue.Contains("°FS"))
                        {
                            characteristicValue = TemperatureConversionHelper.FahrenheitToCelsius(decimal.Parse(characteristicValue.Replace("°FS", string.Empty), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign)).ToString() + "C";
                        }
                        else
                        {
                            characteristicValue = TemperatureConversionHelper.FahrenheitToCelsius(decimal.Parse(characteristicValue.Replace("°F", string.Empty), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign)).ToString() + "C";
                        }
                    }

                    // The event also fires for the blank sleeping value.
                    var eventArgs = new DataUpdatedEventArgs { BluetoothValue = characteristicValue, SaveValue = saveTemperature };
                    TemperatureDataUpdated?.Invoke(this, eventArgs);

                    if (characteristicValue == null)
                    {
                        characteristicValue = "Error";
                    }

                    return true;
                }
                else if (isMFT || isBlue2MFT)
                {
                    // Preset to "Error" so that an early return or exception leaves that value.
                    characteristicValue = "Error";

                    saveTemperature = false;

                    var args = (CharacteristicUpdatedEventArgs)e;
                    var originalArgs = args.Characteristic.Value;
                    var result = ConvertMFTCharactersticData(originalArgs);

                    // The result is empty only when the payload was null.
                    if (string.IsNullOrEmpty(result))
                    {
                        return false;
                    }

                    // Low battery, missing calibration, missing probe or sleeping gives an empty
                    // value and no event. The high-reading and low-reading bits are not checked
                    // here, so those values still display.
                    if (IsDeviceError(originalArgs))
                    {
                        characteristicValue = string.Empty;
                        saveTemperature = false;

                        return true;
                    }

                    // The device value is taken as Celsius and is converted only when the app
                    // shows Fahrenheit.
                    result = UpdateResultForScale(originalArgs, result);

                    // Decided from the raw bytes rather than the converted string, so the band
                    // check does not depend on the display scale.
                    saveTemperature = ShouldSaveTemperature(originalArgs);

                    // Example: a payload float of 70.0 with Fahrenheit selected is converted,
                    // formatted with one decimal, then followed by character 176 and "F".
                    characteristicValue = FinalizeResultFormat(result);

                    var eventArgs = new DataUpdatedEventArgs { BluetoothValue = characteristicValue, SaveValue = saveTemperature};
                    TemperatureDataUpdated?.Invoke(this, eventArgs);

                    return true;
                }
                else if (isEmersonOil)
                {
                    // Every frame first passes the repeat check on bytes 10–11. A frame shorter
                    // than 12 bytes makes that check throw, so the catch returns false with
                    // "Error".
                    byte[] byteArray = ((CharacteristicUpdatedEventArgs)e).Characteristic.Value;
                    if (PreviousValueHasNotBeenSaved(byteArray))
                    {
                        // Only frames of exactly 12 bytes are decoded. Longer frames show the
                        // translated connecting text.
                        if (byteArray.Length == 12)
                        {
                            characteristicValue = ConvertEmersonOilCharactersticData(byteArray);
                            // Stability is latched: once it is set, later frames are not checked
                            // for it again, and stableValue keeps the first stable reading.
                            if (!isEmersonValueStable)
                            {
                                isEmersonValueStable = IsEmersonValueStable(byteArray);
                                if (isEmersonValueStable)
                                {
                                    stableValue = characteristicValue;
                                }
                            }

                            if (isEmersonValueStable)
                            {
                                // Example with auto stabilization off: a frame whose byte 3 is
                                // 0x01 latches the value. A later frame whose byte 3 is 0x00 sets
                                // saveTemperature, which unlatches stability and, through finally,
                                // stops updates.
                                userPressedRecord = HasUserPressedRecordAfterStableValue(byteArray);
                                if (userPressedRecord)
                                {
                                    saveTemperature = true;
                                    isEmersonValueStable = false;
                                }
                                else
                                {
                                    saveTemperature = false;
                                }
                            }
                            else
                            {
                                saveTemperature = false;
                            }
                        }
                        else
                        {
                            characteristicValue = AppConfig.Translate.GetValue("Connecting_text");
                        }

                        // The held stable value is sent in place of the live one until
                        // StartSendingUpdates clears it.
                        var eventArgs = new DataUpdatedEventArgs { BluetoothValue = stableValue ?? characteristicValue, SaveValue = saveTemperature };
                        TPMDataUpdated?.Invoke(this, eventArgs);

                        return true;
                    }

                    // A repeated frame is not shown again: the caller gets the connecting text and
                    // no event is raised.
                    characteristicValue = AppConfig.Translate.GetValue("Connecting_text");

                    return true;
                }

                // With no type flag set there is nothing to parse.
                characteristicValue = string.Empty;
                saveTemperature = false;
                return true;
            }
            catch (Exception)
            {
                characteristicValue = "Error";
                saveTemperature = false;
                return false;
            }
            finally
            {
                // After a save, notifications stop and, if auto-lock locked the probe, an unlock
                // is scheduled. The catch sets saveTemperature to false, so a failed parse skips
                // this block.
                if (saveTemperature)
                {
                    ClearMFTTemperatureLockWithDelay();
                    StopSendingUpdates();
                }
            }
        }

        /// <summary>
        /// Returns false when bytes 10–11 equal the last pair seen; otherwise it stores the new
        /// pair and returns true.
        /// </summary>
        private bool PreviousValueHasNotBeenSaved(byte[] byteArray)
        {
            // Example: bytes 10 and 11 of 0x1A and 0x2B give the hex text "1a2b", which is 6699. A
            // following frame with the same two bytes returns false.
            var crcData = int.Parse(ByteArrayToString(byteArray).Substring(20, 4), NumberStyles.HexNumber); //need to convert to int and compare with CRCnumber
            if (CRCNumber == crcData)
            {
                return false;
            }

            CRCNumber = crcData;
            return true;
        }
        /// <summary>
        /// Writes each byte as two lower-case hex digits, so byte i sits at characters 2i and 2i+1.
        /// The Substring offsets used elsewhere rely on this.
        /// </summary>
        private static string ByteArrayToString(byte[] byteArray)
        {
            StringBuilder returnValue = new StringBuilder(byteArray.Length * 2);
            foreach (byte num in byteArray)
            {
                returnValue.AppendFormat("{0:x2}", num);
            }

            return returnValue.ToString();
        }

        /// <summary>
        /// A byte 3 of 0x01 or 0x11 counts as stable, and the second code also sets
        /// isAutoStabilizationOn. Any other value leaves that flag unchanged and reports not
        /// stable.
        /// </summary>
        private bool IsEmersonValueStable(byte[] byteArray)
        {
            if (byteArray[3] == 0x01)
            {
                isAutoStabilizationOn = false;
                return true;
            }
            else if (byteArray[3] == 0x11)
            {
                isAutoStabilizationOn = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The record code must match the mode seen at stability: 0x00 when auto stabilization is
        /// off, 0x10 when it is on. Any other byte 3 keeps waiting.
        /// </summary>
        private bool HasUserPressedRecordAfterStableValue(byte[] byteArray)
        {
            if (byteArray[3] == 0x00 && !isAutoStabilizationOn)
            {
                return true;
            }
            else if (byteArray[3] == 0x10 && isAutoStabilizationOn)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads temperature from bytes 6–7 and the TPM value from bytes 8–9, each big-endian and
        /// in tenths, and treats a nonzero byte 5 as Celsius. Example: bytes 8–9 of 0x00 0xC8 give
        /// 200, so 20.0; bytes 6–7 of 0x01 0x2C give 30.0. With byte 5 nonzero and Celsius
        /// selected, the result is "20/30".
        /// </summary>
        private string ConvertEmersonOilCharactersticData(byte[] rawData)
        {
            var stringResults = ByteArrayToString(rawData);
            var temperatureUnits = rawData[5];
            string temperatureValue = stringResults.Substring(12, 4);
            string tpmValue = stringResults.Substring(16, 4);
            double tpmNumber = int.Parse(tpmValue, NumberStyles.HexNumber) / 10.0;
            Console.WriteLine("TPMValue: " + tpmNumber.ToString());
            double temperatureNumber =int.Parse(temperatureValue, NumberStyles.HexNumber) / 10.0;

            // Converts only when the unit in the frame differs from the app setting.
            if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit
                && temperatureUnits != 0)
            {
                temperatureNumber = TemperatureConversionHelper.CelsiusToFahrenheit(temperatureNumber);
            }
            else if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Celsius
                && temperatureUnits == 0)
            {
                temperatureNumber = TemperatureConversionHelper.FahrenheitToCelsius(temperatureNumber);
            }
            Console.WriteLine("TemperatureValue: " + temperatureNumber.ToString());

            return $"{tpmNumber}/{temperatureNumber}";
        }

        /// <summary>
        /// Runs on the main thread. Each call subscribes CharacteristicOnValueUpdated to a freshly
        /// fetched characteristic. ServiceFound is reported only if no early return is taken, and a
        /// missing TemperatureService reports NotFound.
        /// </summary>
        protected override async Task GetServiceCharacteristicsAsync()
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    if (TemperatureService != null)
                    {
                        if (isBlue2 || isBlue2DIR)
                        {
                            Log($"Attempting to get Characteristic from Service {TemperatureService.Id}");

                            // Subscribing only attaches the handler; notifications begin when
                            // StartSendingUpdates calls StartUpdatesAsync.
                            Characteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Blue2_TempAsFloat_Characteristic));
                            Characteristic.ValueUpdated += CharacteristicOnValueUpdated;

                            Blue2_ForceSleepModeCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Blue2_Force_Sleep_Mode_Characteristic));

                            // The 500 ms waits space out the characteristic lookups on the probe.
                            await Task.Delay(500);

                            Blue2_TempScaleCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Blue2_TempScale_Peripheral_Characteristic));

                            await Task.Delay(500);

                            Blue2_TimeOutCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Blue2_TimeOut_Peripheral_Characteristic));

                            if (Blue2_TempScaleCharacteristic == null)
                            {
                                Log("TempScaleCharacteristic is null");
                            }

                            // A missing timeout characteristic ends setup before any write and
                            // before ServiceFound is reported. A missing scale characteristic only
                            // skips the scale write.
                            if (Blue2_TimeOutCharacteristic == null)
                            {
                                Log("TimeOutCharacteristic is null");
                                return;
                            }
                            else
                            {
                                // Blue2 disconnects if it sits idle for 5 minutes. 10 minutes configured by iText
                                byte[] value = new byte[] { Convert.ToByte(10) };
                                await Blue2_TimeOutCharacteristic?.WriteAsync(value);

                                // Sets the probe's own scale to the app setting. The parser still
                                // converts if the text reports the other scale.
                                if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                                {
                                    var blueToothTemperatureScale = new byte[] { 70 };
                                    await (Blue2_TempScaleCharacteristic?.WriteAsync(blueToothTemperatureScale) ?? Task.CompletedTask);
                                }
                                else
                                {
                                    var blueToothTemperatureScale = new byte[] { 67 };
                                    await (Blue2_TempScaleCharacteristic?.WriteAsync(blueToothTemperatureScale) ?? Task.CompletedTask);
                                }
                            }
                        }
                        else if(isMFT || isBlue2MFT)
                        {
                            Log($"Attempting to get Characteristic from Service {TemperatureService.Id}");

                            Characteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(MFT_Temperature_Reading_Characteristic));
                            Characteristic.ValueUpdated += CharacteristicOnValueUpdated;

                            // These three lookups are skipped when the configuration service was
                            // not found.
                            if (MFT_ConfigurationService != null)
                            {
                                Log($"Attempting to get Characteristics from Service {MFT_ConfigurationService.Id}");

                                MFT_ForceSleepModeCharacteristic = await MFT_ConfigurationService.GetCharacteristicAsync(Guid.Parse(MFT_Force_Sleep_Mode_Characteristic));

                                MFT_TempScaleCharacteristic = await MFT_ConfigurationService.GetCharacteristicAsync(Guid.Parse(MFT_Display_Scale_Characteristic));

                                MFT_TimeOutCharacteristic = await MFT_ConfigurationService.GetCharacteristicAsync(Guid.Parse(MFT_Auto_Sleep_Interval_Characteristic));
                            }

                            // The stabilization service is required for MFT setup, because the
                            // unlock characteristic lives there. Without it, setup stops before
                            // ServiceFound is reported.
                            if (MFT_StabilizationService == null)
                            {
                                Log("StabilizationService is null");
                                return;
                            }

                            if (MFT_TempScaleCharacteristic == null)
                            {
                                Log("TempScaleCharacteristic is null");
                            }

                            if (MFT_TimeOutCharacteristic == null)
                            {
                                Log("TimeOutCharacteristic is null");
                                return;
                            }

                            // Blue2 - MFT disconnects if it sits idle for 5 minutes. 10 minutes configured by iText
                            byte[] autoConnectValue = new byte[] { Convert.ToByte(10) };
                            await MFT_TimeOutCharacteristic?.WriteAsync(autoConnectValue);


                            if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
                            {
                                var blueToothTemperatureScale = new byte[] { 70 };
                                await (MFT_TempScaleCharacteristic?.WriteAsync(blueToothTemperatureScale) ?? Task.CompletedTask);
                            }
                            else
                            {
                                var blueToothTemperatureScale = new byte[] { 67 };
                                await (MFT_TempScaleCharacteristic?.WriteAsync(blueToothTemperatureScale) ?? Task.CompletedTask);
                            }
                        }
                        else if (isEmersonOil)
                        {
                            // The oil tester has no configuration writes; only its notifying
                            // characteristic is subscribed.
                            Characteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(OilTesterTempChar));
                            Characteristic.ValueUpdated += CharacteristicOnValueUpdated;
                        }

                        SetConnectionStatus(BleConnectionStatus.ServiceFound);
                    }
                    else
                    {
                        SetConnectionStatus(BleConnectionStatus.NotFound);
                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, nameof(GetServiceCharacteristicsAsync));
                }
            });
        }

        /// <summary>
        /// Besides the base clearing, only the Blue2 scale and timeout characteristics are nulled
        /// here.
        /// </summary>
        protected override void ClearConnectionProperties()
        {
            Log();
            base.ClearConnectionProperties();

            Blue2_TempScaleCharacteristic = null;
            Blue2_TimeOutCharacteristic = null;
        }

        /// <summary>
        /// Defaults the class name to the runtime type and takes the method name from the caller,
        /// so a bare Log() records where it was called from.
        /// </summary>
        protected override void Log(string message = null, string className = null, [CallerMemberName] string methodName = "")
        {
            className ??= GetType().FullName;
            base.Log(message, className, methodName);
        }

        /// <summary>
        /// Runs on the main thread and first drops any held oil stable value, so the new session
        /// shows live readings.
        /// </summary>
        public override async Task StartSendingUpdates()
        {
            Log();
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(stableValue))
                    {
                        stableValue = null;
                    }

                    if (Characteristic != null)
                    {
                        if (isBlue2 || isBlue2DIR)
                        {
                            // The force-sleep write, when the configuration requests
                            // measure-button start, always comes before notifications start.
                            if (Blue2_ForceSleepModeCharacteristic != null && DeviceConfigurationsManager.Configuration.MeasureButtonStart)
                            {
                                byte[] value = new byte[] { Convert.ToByte(10) };
                                await Blue2_ForceSleepModeCharacteristic?.WriteAsync(value);
                            }

                            await Characteristic.StartUpdatesAsync();
                        }
                        else if(isMFT || isBlue2MFT)
                        {
                            if(MFT_ForceSleepModeCharacteristic != null && DeviceConfigurationsManager.Configuration.MeasureButtonStart)
                            {
                                byte[] value = new byte[] { Convert.ToByte(10) };
                                await MFT_ForceSleepModeCharacteristic?.WriteAsync(value);
                            }

                            // MFT types wait 500 ms after the optional write before starting
                            // notifications.
                            await Task.Delay(500);

                            await Characteristic.StartUpdatesAsync();
                        }
                        else if (isEmersonOil)
                        {
                            await Characteristic.StartUpdatesAsync();
                        }

                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, nameof(StartSendingUpdates));
                }
            });
        }

        /// <summary>
        /// Performs a per-type shutdown on the main thread. With no type flag set nothing happens,
        /// and errors are logged rather than rethrown.
        /// </summary>
        public override async Task Disconnect()
        {
            Log();

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    // Blue2 without a TemperatureService falls back to the base disconnect.
                    // Otherwise it reports NotFound and, unless the device is already
                    // disconnected, writes 32 to the disconnect characteristic instead of calling
                    // the base disconnect.
                    if (isBlue2 || isBlue2DIR)
                    {
                        if (TemperatureService == null)
                        {
                            await base.Disconnect();
                            return;
                        }

                        SetConnectionStatus(BleConnectionStatus.NotFound);

                        if (!BTDevice.State.Equals(DeviceState.Disconnected))
                        {
                            // Tell Blue2 to disconnect
                            var iTextDisconnectCharacteristic = await TemperatureService.GetCharacteristicAsync(Guid.Parse(Blue2_Disconnect_Peripheral_Characteristic));
                            var value = new byte[] { Convert.ToByte(32) };
                            await iTextDisconnectCharacteristic.WriteAsync(value);

                            Blue2_TempScaleCharacteristic = null;
                            Blue2_TimeOutCharacteristic = null;
                            Blue2_ForceSleepModeCharacteristic = null;
                            ClearConnectionProperties();
                        }
                    }
                    else if (isMFT || isBlue2MFT)
                    {
                        // MFT types disconnect through the base class, then clear the stored
                        // characteristics.
                        await base.Disconnect();
                        ClearConnectionProperties();
                    }
                    else if (isEmersonOil)
                    {
                        // Resets the oil record state so the next session waits for a fresh stable
                        // code. stableValue and CRCNumber are kept.
                        userPressedRecord = false;
                        isEmersonValueStable = false;
                        SetConnectionStatus(BleConnectionStatus.NotFound);
                        await base.Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, nameof(Disconnect));
                }
            });
        }

        /// <summary>
        /// Adds nothing to the base disposal.
        /// </summary>
        public override Task Dispose()
        {
            return base.Dispose();
        }

        /// <summary>
        /// Reads the first four payload bytes as a float in the platform's byte order and formats
        /// it with one decimal in the current culture. A null payload gives an empty string, and
        /// fewer than four bytes throw.
        /// </summary>
        protected string ConvertMFTCharactersticData(byte[] rawData)
        {
            Log($"ConvertCharactersticData {rawData}");

            if (rawData == null)
            {
                return string.Empty;
            }

            return ((double)BitConverter.ToSingle(rawData, 0)).ToString(MFT_TemperatureFormat, CultureInfo.CurrentCulture);
        }

        #region MFT Handling 
        
        /// <summary>
        /// Called from the parser's finally after any save, but it acts only when auto-lock is
        /// enabled and a lock is pending. A lock is pending after
        /// ShouldSaveTemperatureInAutoLockRange has set isAutoLockCleared to false; every other
        /// save returns at once.
        /// </summary>
        private void ClearMFTTemperatureLockWithDelay()
        {
            Log();
            if (!IsBluetoothTemperatureAutoLockEnabled)
            {
                return;
            }

            if (isAutoLockCleared)
            {
                return;
            }

            try
            {
                // Posted to the main thread without awaiting, so the parser returns before the
                // unlock is written. The outer catch covers only the posting itself.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // Writes 1 to the unlock characteristic. If the service or characteristic
                        // is missing, the write is skipped but the flag is still reset after the
                        // delay.
                        var byteData = new[] { Convert.ToByte(1) };
                        var guid = Guid.Parse(EmersonBluetoothLeService.MFT_Stabilization_Unlock_Characteristic);

                        if (MFT_StabilizationService != null)
                        {
                            var characteristic = await MFT_StabilizationService.GetCharacteristicAsync(guid);

                            if (characteristic != null)
                            {
                                await characteristic.WriteAsync(byteData);
                            }
                        }

                        // The flag is reset only after the delay, so readings arriving meanwhile
                        // cannot cause a second auto-save. If the write throws, the catch resets
                        // it, so later stable readings can still be saved.
                        await Task.Delay(TemperatureChangeDelayInMS);
                        isAutoLockCleared = true;
                    }
                    catch (Exception exception)
                    {
                        exception.Log(typeof(EmersonBluetoothLeService).ToString(), "ClearMFTTemperatureLockWithDelay");
                        this.LoggingService.SendEventWithSplitData("EMERSON - ", "ClearMFTTemperatureLockWithDelay : Failed - " + ConnectedDeviceName);
                        isAutoLockCleared = true;
                    }
                });
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, nameof(ClearMFTTemperatureLockWithDelay));
            }
        }

        /// <summary>
        /// Milliseconds the unlock task waits before auto-lock may save again.
        /// </summary>
        public override int TemperatureChangeDelayInMS => 750;

        /// <summary>
        /// Error bits that blank an MFT reading.
        /// </summary>
        private bool IsDeviceError(byte[] byteData)
        {
            return MFTErrorByteHelper.IsLowBattery(byteData)
                || MFTErrorByteHelper.IsNotCalibrated(byteData)
                || MFTErrorByteHelper.IsProbeMissing(byteData)
                || MFTErrorByteHelper.IsSleeping(byteData);
        }

        /// <summary>
        /// Reformats the float through the one-decimal string before converting, so the band check
        /// uses the same rounding as the display.
        /// </summary>
        private decimal GetTemperatureInFahrenheit(byte[] rawData)
        {
            var temperatureInCelsius = ((double)BitConverter.ToSingle(rawData, 0))
                       .ToString(MFT_TemperatureFormat, CultureInfo.CurrentCulture)
                       .ToDecimal();

            return TemperatureConversionHelper.CelsiusToFahrenheit(temperatureInCelsius);
        }

        /// <summary>
        /// Example under the standard formula: a float of 50.0 becomes 122 °F, below the band, so
        /// only the store bit decides. A float of 70.0 becomes 158 °F, inside the band, so the
        /// not-ok-to-record bit and the auto-lock rules decide.
        /// </summary>
        private bool ShouldSaveTemperature(byte[] byteData)
        {
            var temperatureInFahrenheit = GetTemperatureInFahrenheit(byteData);
            // Status byte 4, bit 2.
            var userPressedRecordButton = MFTStatusByteHelper.ShouldStoreReading(byteData);

            if (temperatureInFahrenheit < MFT_AutoLockMinimumInFahrenheit
                || temperatureInFahrenheit > MFT_AutoLockMaximumInFahrenheit)
            {
                return userPressedRecordButton;
            }

            // Error byte 5, bit 6, clear means the reading is stable.
            var isStableTemperature = !MFTErrorByteHelper.IsNotOkToRecord(byteData);

            return ShouldSaveTemperatureInAutoLockRange(isStableTemperature, userPressedRecordButton);
        }

        //Auto lock mode temperature scenerios
        //When temperature in stable range of 140 deg to 200 deg F
        //1 time Save value once the app gets the value
        private bool ShouldSaveTemperatureInAutoLockRange(bool isStableTemperature, bool userPressedRecordButton)
        {
            // An unstable reading inside the band is not saved, even with the record button
            // pressed.
            if (!isStableTemperature)
            {
                return false;
            }

            // With auto-lock enabled, only the first stable reading is saved. isAutoLockCleared
            // then stays false until ClearMFTTemperatureLockWithDelay writes the unlock and waits
            // TemperatureChangeDelayInMS, or the unlock fails.
            if (IsBluetoothTemperatureAutoLockEnabled)
            {
                // Example: two stable in-band frames 100 ms apart. The first returns true and
                // locks; the second returns false until the unlock task sets the flag again after
                // 750 ms.
                if (isAutoLockCleared)
                {
                    isAutoLockCleared = false;
                    return true;
                }

                return false;
            }

            // Without auto-lock, a stable in-band reading is saved only when the store bit is set.
            return userPressedRecordButton;
        }

        /// <summary>
        /// Appends character 176 and the scale letter of the app setting, matching the suffixes
        /// that Blue2 text carries.
        /// </summary>
        private string FinalizeResultFormat(string result)
        {
            var degreeChar = Convert.ToChar(176);
            var temperatureLetter = Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit
                ? "F" : "C";

            return result + degreeChar + temperatureLetter;
        }

        /// <summary>
        /// Returns the string unchanged for Celsius. For Fahrenheit it parses the string, converts
        /// it and reformats it with one decimal.
        /// </summary>
        private string UpdateResultForScale(byte[] rawData, string result)
        {
            if (Settings.SelectedTemperatureScale != AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                return result;
            }

            var convertedResult = TemperatureConversionHelper.CelsiusToFahrenheit(result.ToDecimal())
                    .ToString(MFT_TemperatureFormat, CultureInfo.CurrentCulture);

            return convertedResult;
        }

        /// <summary>
        /// Reads flags from status byte 4 through GetBit: bit 1 is the display scale and bit 2 the
        /// store request. A payload shorter than five bytes throws.
        /// </summary>
        private static class MFTStatusByteHelper
        {
            private const int MFTStatusByteIndex = 4;

            private const int DisplayScaleInFahrenheitIndex = 1;

            private const int StoreReadingIndex = 2;

            public static AppConfig.TemperatureMeasurementUnits GetTemperatureScale(byte[] byteData)
            {
                return IsFahrenheit(byteData) ?
                    AppConfig.TemperatureMeasurementUnits.Fahrenheit :
                    AppConfig.TemperatureMeasurementUnits.Celsius;
            }

            public static bool IsCelsius(byte[] byteData)
            {
                return !IsFahrenheit(byteData);
            }

            public static bool IsFahrenheit(byte[] byteData)
            {
                return byteData[MFTStatusByteIndex].GetBit(DisplayScaleInFahrenheitIndex);
            }

            public static bool ShouldStoreReading(byte[] byteData)
            {
                return byteData[MFTStatusByteIndex].GetBit(StoreReadingIndex);
            }
        }

        /// <summary>
        /// Reads error flags from byte 5 by bit index through GetBit, so a payload shorter than six
        /// bytes throws.
        /// </summary>
        private static class MFTErrorByteHelper
        {
            private const int MFTErrorByteIndex = 5;

            public const int ProbeMissingIndex = 0;
            public const int LowReadingIndex = 1;
            public const int HighReadingIndex = 2;
            public const int SleepingIndex = 3;
            public const int LowBatteryIndex = 4;
            public const int NoCalibrationIndex = 5;
            public const int NotOkToRecordIndex = 6;

            public const string ErrorTextIsHighReading = "Temp Too High";
            public const string ErrorTextIsLowBattery = "Battery Too Low";
            public const string ErrorTextIsLowReading = "Temp Too Low";
            public const string ErrorTextIsNotCalibrated = "Device Not Calibrated";
            public const string ErrorTextIsNotOkToRecord = "Not Ok To Record";
            public const string ErrorTextIsProbeMissing = "Device Missing Probe";
            public const string ErrorTextIsSleeping = "Device Is Sleeping";

            /// <summary>
            /// True when any of the seven flag bits, 0 through 6, is set.
            /// </summary>
            public static bool IsError(byte[] byteData)
            {
                return IsHighReading(byteData)
                     || IsLowBattery(byteData)
                     || IsLowReading(byteData)
                     || IsNotCalibrated(byteData)
                     || IsNotOkToRecord(byteData)
                     || IsProbeMissing(byteData)
                     || IsSleeping(byteData);
            }

            public static bool IsHighReading(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(HighReadingIndex);
            }

            public static bool IsLowBattery(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(LowBatteryIndex);
            }

            public static bool IsLowReading(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(LowReadingIndex);
            }

            public static bool IsNotCalibrated(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(NoCalibrationIndex);
            }

            public static bool IsNotOkToRecord(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(NotOkToRecordIndex);
            }

            public static bool IsProbeMissing(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(ProbeMissingIndex);
            }

            public static bool IsSleeping(byte[] byteData)
            {
                return byteData[MFTErrorByteIndex].GetBit(SleepingIndex);
            }

            /// <summary>
            /// Checks the bits in a fixed order and returns the first match. When no bit is set it
            /// still returns the sleeping text, so its answer is meaningful only when IsError is
            /// true.
            /// </summary>
            public static string GetErrorText(byte[] byteData)
            {
                if (IsHighReading(byteData))
                {
                    return ErrorTextIsHighReading;
                }

                if (IsLowBattery(byteData))
                {
                    return ErrorTextIsLowBattery;
                }

                if (IsLowReading(byteData))
                {
                    return ErrorTextIsLowReading;
                }

                if (IsNotCalibrated(byteData))
                {
                    return ErrorTextIsNotCalibrated;
                }

                if (IsNotOkToRecord(byteData))
                {
                    return ErrorTextIsNotOkToRecord;
                }

                if (IsProbeMissing(byteData))
                {
                    return ErrorTextIsProbeMissing;
                }

                return ErrorTextIsSleeping;
            }
        }
        #endregion
    }
}
