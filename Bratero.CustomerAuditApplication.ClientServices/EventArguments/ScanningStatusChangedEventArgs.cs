/*
 * Payload for DeviceScanningStatusChanged: three independent flags, so nothing here rules out any
 * combination of them.
 */
using System;

namespace Bratero.CustomerAuditApplication.ClientServices.EventArguments
{
    public class ScanningStatusChangedEventArgs : EventArgs
    {
        public bool IsScanning { get; set; }
        public bool TimedOut { get; set; }
        public bool IsPairing { get; set; }
    }
}
