/*
 * Payload for TemperatureDataUpdated and TPMDataUpdated: a string value plus a SaveValue flag.
 */
using System;

namespace Bratero.CustomerAuditApplication.ClientServices.EventArguments
{
    public class DataUpdatedEventArgs : EventArgs
    {
        public string BluetoothValue { get; set; }
        public bool SaveValue { get; set; }
    }
}
