// Part of the Plugin.BLE stand-in: the radio is on unless the setting RALMEMEX_BLUETOOTH_OFF=1
// (environment) says it is off.
using System;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    internal class FileBluetoothLE : IBluetoothLE
    {
        public event EventHandler<BluetoothStateChangedArgs> StateChanged;

        public BluetoothState State =>
            System.Environment.GetEnvironmentVariable("RALMEMEX_BLUETOOTH_OFF") == "1" ? BluetoothState.Off : BluetoothState.On;

        public bool IsOn => State == BluetoothState.On;

        public IAdapter Adapter { get; } = new FileAdapter();
    }
}
