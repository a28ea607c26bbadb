/*
 * Pairs a list of Bluetooth device rows with a record count; the constructor starts the list empty
 * rather than null.
 */
using System.Collections.Generic;

namespace RalmeMex.Entities
{
    public sealed class BluetoothConfigrationBase
    {
        public BluetoothConfigrationBase()
        {
            BluetoothConfiguration = new List<BluetoothDevices>();
        }

        public List<BluetoothDevices> BluetoothConfiguration { get; set; }

        public int TotalRecords { get; set; }
    }
}
