/*
 * Holds the previous and new BleConnectionStatus passed to DeviceConnectionStatusChanged handlers,
 * so subscribers can react to the transition itself.
 */
using System;

namespace Bratero.CustomerAuditApplication.ClientServices.EventArguments
{
    public class ConnectionStatusChangedEventArgs : EventArgs
    {
        public CustomerAuditApplication.Enum.BleConnectionStatus NewConnectionStatus { get; set; }
        public CustomerAuditApplication.Enum.BleConnectionStatus OldConnectionStatus { get; set; }
    }
}
