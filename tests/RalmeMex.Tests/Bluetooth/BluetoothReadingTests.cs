/*
 * Runs each probe service against the simulated adapter and checks the readings it raises. Connect
 * writes a one-device ble-devices.json into a per-test temporary folder named by RALMEMEX_DATA,
 * subscribes to the service's temperature and oil events, and awaits the scan. The tests then poll
 * one of two queues with WaitFor and compare each reading's text and save flag. The constructor
 * swaps the data folder and the device configuration; Dispose disposes every connected service and
 * restores both before deleting the folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using RalmeMex.BluetoothDevices;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Droid.Services;
using RalmeMex.Models;
using RalmeMex.Interfaces;
using RalmeMex.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using Xunit;
using Scale = RalmeMex.Common.AppConfig.TemperatureMeasurementUnits;

namespace RalmeMex.Tests.Bluetooth
{
    /// <summary>
    /// Each probe service is built as ViewModelLocator builds it (the real LoggingService and
    /// CrossBluetoothLE.Current.Adapter), finds its device in ble-devices.json through a scan,
    /// connects, and turns the notified bytes into the readings the view models receive.
    /// </summary>
    [Collection("App")]
    public class BluetoothReadingTests : IDisposable
    {
        /// <summary>
        /// UUIDs of the multi-function thermometer's reading service and characteristic, written
        /// into the device file by the MFT tests.
        /// </summary>
        private const string MftService = "6435908b-982e-4761-9eaa-bbb072119496";
        private const string MftReading = "6435952a-982e-4761-9eaa-bbb072119496";

        private readonly AppFixture _app;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; Dispose
        /// deletes it with everything in it.
        /// </summary>
        private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "ralmemex-ble-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at field initialisation, before the constructor overwrites it, so Dispose can
        /// put the previous value back.
        /// </summary>
        private readonly string _previousDataFolder = Environment.GetEnvironmentVariable("RALMEMEX_DATA");
        /// <summary>
        /// Also captured before the constructor replaces the configuration; tests that set
        /// auto-lock are undone by Dispose.
        /// </summary>
        private readonly DeviceConfiguration _previousConfiguration = DeviceConfigurationsManager.Configuration;
        /// <summary>
        /// Every service a test creates is added here so Dispose can release its scan and
        /// connection before the next test.
        /// </summary>
        private readonly List<BaseBluetoothLeService> _services = new List<BaseBluetoothLeService>();
        /// <summary>
        /// Concurrent queues because the event handlers enqueue while WaitFor reads, possibly on
        /// different threads; temperature readings go here.
        /// </summary>
        private readonly ConcurrentQueue<DataUpdatedEventArgs> _readings = new ConcurrentQueue<DataUpdatedEventArgs>();
        /// <summary>
        /// Oil tester readings arrive through TPMDataUpdated and are kept apart so a test can count
        /// them on their own.
        /// </summary>
        private readonly ConcurrentQueue<DataUpdatedEventArgs> _tpmReadings = new ConcurrentQueue<DataUpdatedEventArgs>();

        public BluetoothReadingTests(AppFixture app)
        {
            _app = app;
            // Connect writes the device file into this folder.
            Environment.SetEnvironmentVariable("RALMEMEX_DATA", _dataFolder);
            // Auto-lock starts off; only the tests that need it switch it on.
            DeviceConfigurationsManager.Configuration = new DeviceConfiguration { BluetoothTemperatureAutoLock = false };
        }

        public void Dispose()
        {
            // Dispose returns a Task, so each one is waited on synchronously before the
            // configuration and folder are restored.
            _services.ForEach(service => service.Dispose().GetAwaiter().GetResult());
            DeviceConfigurationsManager.Configuration = _previousConfiguration;
            Environment.SetEnvironmentVariable("RALMEMEX_DATA", _previousDataFolder);
            Directory.Delete(_dataFolder, true);
        }

        [Theory]
        [InlineData("21.5", true)]
        [InlineData("Lo", false)]
        public async Task ThermometerPickedInSettingsReadsThroughItsStoredConfiguration(string sent, bool expectedSave)
        {
            // A family the server sent: its row names the advertised device and the UUIDs to read.
            var family = new Entities.BluetoothDevices
            {
                FamilyId = 9001,
                FamilyName = "ACME PROBE",
                Configuration = "{\"DeviceName\":\"Acme\",\"ServiceUuid\":\"0000aa00-0000-1000-8000-00805f9b34fb\",\"CharacteristicUuid\":\"0000aa01-0000-1000-8000-00805f9b34fb\"}"
            };
            // InsertOrReplace overwrites any leftover row with the same FamilyId; the finally
            // block deletes the row again.
            MGMDatabase.DbConnection.InsertOrReplace(family);
            try
            {
                ((SettingsViewModel)_app.Resolve<ISettingsViewModel>()).SelectedBluetoothDevice = family;
                // The container's service after the pick; the assertion expects a family with a
                // configuration row to give the generic service.
                var service = _app.Resolve<IBluetoothLeService>();
                Assert.IsType<GenericBluetoothLeService>(service);

                // The advertised name "Acme 0042" is longer than the row's "Acme", so the test
                // expects the match to accept it. The text is sent as ASCII hex every 50 ms.
                await Connect((BaseBluetoothLeService)service, "Acme 0042", "0000aa00-0000-1000-8000-00805f9b34fb",
                              ("0000aa01-0000-1000-8000-00805f9b34fb", new[] { Convert.ToHexString(Encoding.ASCII.GetBytes(sent)) }, 50));

                var reading = (await WaitFor(_readings, 1)).First();
                // A number such as "21.5" is saved; a non-numeric "Lo" is shown but not saved.
                Assert.Equal((sent, expectedSave), (reading.BluetoothValue, reading.SaveValue));
            }
            finally
            {
                // Cleanup order matters: the row goes first, then the service is re-registered
                // with the previous data folder set, and only then is the temporary folder
                // restored for Dispose.
                MGMDatabase.DbConnection.Delete(family);
                Environment.SetEnvironmentVariable("RALMEMEX_DATA", _previousDataFolder);
                _app.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
                Environment.SetEnvironmentVariable("RALMEMEX_DATA", _dataFolder);
            }
        }

        /// <summary>
        /// Worked values: 22.5 °C is 22.5 × 9/5 + 32 = 72.5 °F, outside the window; 65 °C is 149
        /// °F, inside it.
        /// </summary>
        [Theory]
        [InlineData(Scale.Fahrenheit, 22.5f, 0x00, 0x00, false, "72.5°F", false)]
        [InlineData(Scale.Celsius, 22.5f, 0x00, 0x00, false, "22.5°C", false)]
        // Record button (status bit 2) outside the 140-200 °F auto-lock window saves.
        [InlineData(Scale.Fahrenheit, 22.5f, 0x04, 0x00, false, "72.5°F", true)]
        // Inside the window: "not ok to record" (error bit 6) blocks the save; auto-lock saves the first stable reading.
        [InlineData(Scale.Fahrenheit, 65f, 0x04, 0x40, false, "149.0°F", false)]
        [InlineData(Scale.Fahrenheit, 65f, 0x00, 0x00, true, "149.0°F", true)]
        // Probe missing (bit 0) and low battery (bit 4) give no reading, so the next packet is the first seen;
        // a high reading (bit 2) is still shown.
        [InlineData(Scale.Fahrenheit, 22.5f, 0x00, 0x01, false, "68.0°F", false)]
        [InlineData(Scale.Fahrenheit, 22.5f, 0x00, 0x10, false, "68.0°F", false)]
        [InlineData(Scale.Fahrenheit, 22.5f, 0x00, 0x04, false, "72.5°F", false)]
        public async Task EmersonMultiFunctionThermometerReadsScaleFlagsAndSaveRules(Scale scale, float celsius, byte status, byte error, bool autoLock, string expected, bool expectedSave)
        {
            // Set per case; the scale picks the unit suffix and the conversion of the Celsius
            // float.
            Settings.SelectedTemperatureScale = scale;
            DeviceConfigurationsManager.Configuration = new DeviceConfiguration { BluetoothTemperatureAutoLock = autoLock };
            // The second packet, a plain 20 °C (68.0 °F), is the reading seen when the first
            // packet's error flags suppress it.
            var service = await Connect(new EmersonBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "Multi-Function Thermometer",
                                        MftService, (MftReading, new[] { Mft(celsius, status, error), Mft(20f, 0, 0) }, 50));

            // Updates are started after connecting; only the first queued reading is checked.
            await service.StartSendingUpdates();

            // If nothing arrives within WaitFor's five seconds the list is empty and First throws,
            // failing the test.
            var reading = (await WaitFor(_readings, 1)).First();
            Assert.Equal((expected, expectedSave), (reading.BluetoothValue, reading.SaveValue));
        }

        [Fact]
        public async Task EmersonMultiFunctionThermometerAutoLocksAgainAfterItsUnlockWriteFails()
        {
            Settings.SelectedTemperatureScale = Scale.Fahrenheit;
            DeviceConfigurationsManager.Configuration = new DeviceConfiguration { BluetoothTemperatureAutoLock = true };
            var service = await Connect(new EmersonBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "Multi-Function Thermometer",
                                        MftService, (MftReading, new[] { Mft(65f, 0, 0) }, 50));
            // Reflection puts the stub in place of the service's stabilization service, so the
            // unlock write after a save fails.
            typeof(EmersonBluetoothLeService).GetProperty(nameof(EmersonBluetoothLeService.MFT_StabilizationService)).SetValue(service, new RejectingStabilizationService());

            // The first stable 149 °F is saved and its unlock write fails; the next question's stable reading is saved too.
            await service.StartSendingUpdates();
            // The first save must arrive before the pause; the one-second delay lets the failed
            // unlock write finish before updates start again, as for the next question.
            await WaitFor(_readings, 1);
            await Task.Delay(1000);
            await service.StartSendingUpdates();

            var readings = await WaitFor(_readings, 2);
            // Both readings saved shows that a failed unlock does not stop auto-lock from saving
            // again.
            Assert.Equal(new[] { ("149.0°F", true), ("149.0°F", true) }, readings.Select(r => (r.BluetoothValue, r.SaveValue)));
        }

        /// <summary>
        /// Oil temperatures arrive in tenths of °F: 3000 is 300 °F, shown in Celsius as (300 − 32)
        /// × 5/9 = 148.89; 3500 gives 350 °F or 176.67 °C. Oil values: 200 is 20, 245 is 24.5.
        /// </summary>
        [Theory]
        [InlineData(Scale.Fahrenheit, "20/300", "24.5/350")]
        [InlineData(Scale.Celsius, "20/148.89", "24.5/176.67")]
        public async Task EmersonOilTesterHoldsStableReadingUntilRecordAndDropsRepeatedPackets(Scale scale, string live, string held)
        {
            Settings.SelectedTemperatureScale = scale;
            var service = await Connect(new EmersonBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "Oil-Tester",
                                        "0000fee0-0000-1000-8000-00805f9b34fb",
                                        ("0000fee1-0000-1000-8000-00805f9b34fb", new[]
                                        {
                                            Oil(0x00, 3000, 200, 1),
                                            Oil(0x01, 3500, 245, 2), // stable (manual mode)
                                            Oil(0x05, 3600, 250, 2), // same CRC: a repeat, dropped
                                            Oil(0x00, 3510, 250, 3)  // record pressed after the stable value
                                        }, 50));

            await service.StartSendingUpdates();

            // Three readings, not four: the repeat with CRC 2 adds none, and the record packet
            // reports the held 24.5/350 rather than its own 25/351.
            var readings = await WaitFor(_tpmReadings, 3);
            Assert.Equal(new[] { (live, false), (held, false), (held, true) }, readings.Select(r => (r.BluetoothValue, r.SaveValue)));
        }

        [Theory]
        // A stable ("S") reading below zero is converted to the other scale and saved.
        [InlineData(Scale.Fahrenheit, "-5.0°CS", "23.0F")]
        [InlineData(Scale.Celsius, "-4.0°FS", "-20.0C")]
        public async Task EmersonBlue2ConvertsBelowZeroReadingToSelectedScale(Scale scale, string sent, string expected)
        {
            Settings.SelectedTemperatureScale = scale;
            // Latin1 encodes the degree sign as one byte, which ASCII cannot.
            var service = await Connect(new EmersonBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "Blue2",
                                        "f2b32c77-ea68-464b-9cd7-a22cbffb98bd",
                                        ("78544003-4394-4fc2-8cfd-be6a00aa701b", new[] { Convert.ToHexString(Encoding.Latin1.GetBytes(sent)) }, 50));

            await service.StartSendingUpdates();

            var reading = (await WaitFor(_readings, 1)).First();
            // Worked values: −5 × 9/5 + 32 = 23.0; (−4 − 32) × 5/9 = −20.0.
            Assert.Equal((expected, true), (reading.BluetoothValue, reading.SaveValue));
        }

        [Theory]
        [InlineData(Scale.Fahrenheit, "21.5C", "70.7F", true)]
        [InlineData(Scale.Celsius, "70.7F", "21.5C", true)]
        [InlineData(Scale.Fahrenheit, "Invalid", "Invalid", false)]
        public async Task Testo104ConvertsToSelectedScaleAndNeverSavesInvalid(Scale scale, string sent, string expected, bool expectedSave)
        {
            Settings.SelectedTemperatureScale = scale;
            // No StartSendingUpdates call here; the reading is expected from connecting alone. The
            // second characteristic sends nothing.
            await Connect(new Testo104IrBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "104IR BT",
                          "00005a90-3354-11e8-b467-0ed5f89f718b",
                          ("00005a92-3354-11e8-b467-0ed5f89f718b", new[] { Convert.ToHexString(Encoding.ASCII.GetBytes(sent)) }, 50),
                          ("00005a93-3354-11e8-b467-0ed5f89f718b", new string[0], 50));

            var reading = (await WaitFor(_readings, 1)).First();
            // 21.5 × 1.8 + 32 = 70.7; text that is not a number passes through unchanged and is
            // never saved.
            Assert.Equal((expected, expectedSave), (reading.BluetoothValue, reading.SaveValue));
        }

        [Fact]
        public async Task DisconnectedThermometerEndsDisconnected()
        {
            Settings.SelectedTemperatureScale = Scale.Celsius;
            var service = await Connect(new Testo104IrBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "104IR BT",
                                        "00005a90-3354-11e8-b467-0ed5f89f718b",
                                        ("00005a92-3354-11e8-b467-0ed5f89f718b", new[] { Convert.ToHexString(Encoding.ASCII.GetBytes("21.5C")) }, 50),
                                        ("00005a93-3354-11e8-b467-0ed5f89f718b", new string[0], 50));
            // Waiting for a reading first makes sure the service is connected before it is
            // disconnected.
            await WaitFor(_readings, 1);

            await service.Disconnect();

            Assert.Equal(BleConnectionStatus.Disconnected, service.ConnectionStatus);
        }

        [Theory]
        // Five readings within 0.2 °C of each other save the fifth; a jump restarts the run.
        [InlineData('M', new short[] { 235, 236, 237, 236, 235 }, "23.5", 4)]
        [InlineData('M', new short[] { 235, 236, 245, 246, 247 }, "24.7", -1)]
        // A device sending Fahrenheit ('O') is converted for a Celsius user.
        [InlineData('O', new short[] { 743, 743, 743, 743, 743 }, "23.5", 4)]
        public async Task TmdSavesAfterFiveStableReadings(char unitFlag, short[] tenths, string last, int savedAt)
        {
            Settings.SelectedTemperatureScale = Scale.Celsius;
            // Each packet is the unit flag byte, a zero byte, then the tenths as a two-byte short
            // in the host's byte order, which is little-endian on common hosts: 'M' with 235 is
            // "4D00EB00".
            var service = await Connect(new TmdBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "TMD",
                                        "f52db031-f8df-494c-b7f2-de416d953c0d",
                                        ("aa2cc29c-7e5f-41bc-b50d-822f462255f1", tenths.Select(t => $"{(byte)unitFlag:X2}00{Convert.ToHexString(BitConverter.GetBytes(t))}").ToArray(), 30),
                                        ("5a65b18f-c56d-493b-a9be-94a589800771", new string[0], 30));

            await service.StartSendingUpdates();

            // Worked cases: 23.5 to 23.7 stays within 0.2 and saves the fifth; in the second, the
            // jump to 24.5 restarts the run, leaving only three stable readings and no save. 743
            // tenths °F is (74.3 − 32) × 5/9 = 23.5 °C.
            var readings = await WaitFor(_readings, 5);
            Assert.Equal(last, readings[4].BluetoothValue);
            // Expected flags are true only at index savedAt, so −1 means no reading saves.
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i == savedAt), readings.Select(r => r.SaveValue));
        }

        [Fact]
        public async Task ThermoworksShowsSensorReadingAndSavesItOnButtonPress()
        {
            // Sets up Xamarin.Forms' Device and DependencyService services before this service
            // runs; a repeated Init only updates the context.
            Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
            Settings.SelectedTemperatureScale = Scale.Fahrenheit;
            // The sensor sends the float 22.5 °C every 20 ms (72.5 °F); the button characteristic
            // sends 01 every 400 ms, so the saved reading follows the shown one.
            await Connect(new ThermoworksBlueBluetoothLeService(new LoggingService(), CrossBluetoothLE.Current.Adapter), "ThermapenBlue",
                          "45544942-4c55-4554-4845-524db87ad700",
                          ("45544942-4c55-4554-4845-524db87ad701", new[] { Convert.ToHexString(BitConverter.GetBytes(22.5f)) }, 20),
                          ("45544942-4c55-4554-4845-524db87ad705", new[] { "01" }, 400),
                          ("45544942-4c55-4554-4845-524db87ad709", new string[0], 20));

            var readings = await WaitFor(_readings, 2);
            Assert.Equal(new[] { ("72.5", false), ("72.5", true) }, readings.Select(r => (r.BluetoothValue, r.SaveValue)));
        }

        [Theory]
        [InlineData("72.5°F", true)]
        [InlineData("Waiting", false)]
        public void TmdKitKatReadingReachesListenersThroughBaseEvent(string temperature, bool expectedSave)
        {
            // Built directly, with no device file or scan; it is still listed so Dispose releases
            // it.
            var service = new KitKatTmd();
            _services.Add(service);
            ((IBluetoothLeService)service).TemperatureDataUpdated += (sender, e) => _readings.Enqueue(e);

            // The assertion follows at once without WaitFor, so the reading is expected to be
            // raised within this call.
            service.Receive(new TmdKitKatBluetoothLeService.AndroidTMDEventArgs(temperature));

            var reading = Assert.Single(_readings);
            Assert.Equal((temperature, expectedSave), (reading.BluetoothValue, reading.SaveValue));
        }

        private async Task<T> Connect<T>(T service, string deviceName, string serviceId, params (string Id, string[] Notify, int IntervalMs)[] characteristics)
            where T : BaseBluetoothLeService
        {
            // Readings and their expected strings use "." as the decimal point; the invariant
            // culture keeps parsing and formatting that way.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Listed before anything can fail, so Dispose still releases the service.
            _services.Add(service);
            // One device with a random id and one service; each characteristic lists the hex
            // packets it notifies and the milliseconds between them.
            File.WriteAllText(Path.Combine(_dataFolder, "ble-devices.json"), JsonSerializer.Serialize(new[]
            {
                new
                {
                    name = deviceName,
                    id = Guid.NewGuid().ToString(),
                    services = new[]
                    {
                        new { id = serviceId, characteristics = characteristics.Select(c => new { id = c.Id, notify = c.Notify, intervalMs = c.IntervalMs }) }
                    }
                }
            }));
            ((IBluetoothLeService)service).TemperatureDataUpdated += (sender, e) => _readings.Enqueue(e);
            ((IBluetoothLeService)service).TPMDataUpdated += (sender, e) => _tpmReadings.Enqueue(e);
            // Handlers are attached before this await, so readings raised while scanning and
            // connecting are not missed.
            await service.StartScanningForDevices();
            return service;
        }

        /// <summary>
        /// Polls every 20 ms for up to five seconds and returns a snapshot in arrival order, which
        /// can be shorter than count; the caller's assertions then fail.
        /// </summary>
        private static async Task<List<DataUpdatedEventArgs>> WaitFor(ConcurrentQueue<DataUpdatedEventArgs> readings, int count)
        {
            var stopwatch = Stopwatch.StartNew();
            while (readings.Count < count && stopwatch.ElapsedMilliseconds < 5000)
            {
                await Task.Delay(20);
            }

            return readings.ToList();
        }

        /// <summary>
        /// Hex of the four-byte float in host byte order, then the status and error bytes; 22.5f
        /// with status 0x04 becomes "0000B441" + "04" + "00".
        /// </summary>
        private static string Mft(float celsius, byte status, byte error) => Convert.ToHexString(BitConverter.GetBytes(celsius)) + $"{status:X2}{error:X2}";

        /// <summary>
        /// Three zero bytes, the status byte, two zero bytes, then temperature, oil value and CRC
        /// as big-endian four-digit hex; Oil(0x01, 3500, 245, 2) is "000000010000" +
        /// "0DAC00F50002".
        /// </summary>
        private static string Oil(byte status, int tenthsDegrees, int tenthsTpm, int crc) => $"000000{status:X2}0000{tenthsDegrees:X4}{tenthsTpm:X4}{crc:X4}";

        /// <summary>
        /// The thermometer's stabilization service, whose unlock characteristic rejects every write.
        /// </summary>
        private class RejectingStabilizationService : IService, ICharacteristic
        {
            /// <summary>
            /// Add and remove are empty, so this characteristic never notifies.
            /// </summary>
            public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated { add { } remove { } }

            public Guid Id => Guid.Parse("643533f2-982e-4761-9eaa-bbb072119496");

            public byte[] Value => null;

            public bool CanRead => false;

            /// <summary>
            /// Returns itself for any id, so whichever characteristic the service asks for, it gets
            /// this stub.
            /// </summary>
            public Task<ICharacteristic> GetCharacteristicAsync(Guid id) => Task.FromResult<ICharacteristic>(this);

            public Task<byte[]> ReadAsync() => Task.FromResult(Value);

            /// <summary>
            /// Every write returns a faulted task rather than false, so the failure reaches the
            /// caller as an exception when awaited.
            /// </summary>
            public Task<bool> WriteAsync(byte[] data) => Task.FromException<bool>(new InvalidOperationException("GATT write failed"));

            public Task StartUpdatesAsync() => Task.CompletedTask;

            public Task StopUpdatesAsync() => Task.CompletedTask;
        }

        /// <summary>
        /// The Android TMD service, fed the reading its RFCOMM socket would deliver.
        /// </summary>
        private class KitKatTmd : TmdKitKatBluetoothLeService
        {
            public KitKatTmd() : base(new LoggingService(), CrossBluetoothLE.Current.Adapter)
            {
            }

            /// <summary>
            /// Forwards to the protected raiser, standing in for a reading arriving from the
            /// socket.
            /// </summary>
            public void Receive(EventArgs reading) => OnTemperatureDataUpdated(reading);
        }
    }
}
