// Stands in for Plugin.BLE.Abstractions.Contracts.IBluetoothLE.
using System;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IBluetoothLE
    {
        event EventHandler<BluetoothStateChangedArgs> StateChanged;

        BluetoothState State { get; }

        bool IsOn { get; }

        IAdapter Adapter { get; }
    }
}
