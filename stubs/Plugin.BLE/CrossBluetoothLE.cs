// Stands in for Plugin.BLE.CrossBluetoothLE: the one Bluetooth LE radio of the app, whose adapter
// finds the devices that <data folder>/ble-devices.json describes (see FileAdapter).
using System;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        private static readonly Lazy<IBluetoothLE> Implementation = new Lazy<IBluetoothLE>(() => new FileBluetoothLE());

        public static IBluetoothLE Current => Implementation.Value;
    }
}
