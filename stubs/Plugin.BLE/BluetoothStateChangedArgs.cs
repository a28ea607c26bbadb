// Stands in for Plugin.BLE.Abstractions.EventArgs.BluetoothStateChangedArgs.
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE.Abstractions.EventArgs
{
    public class BluetoothStateChangedArgs : System.EventArgs
    {
        /// <summary>
        /// Takes only the new state, where Plugin.BLE also takes and keeps the old one.
        /// </summary>
        public BluetoothStateChangedArgs(BluetoothState newState)
        {
            NewState = newState;
        }

        public BluetoothState NewState { get; }
    }
}
