// Stands in for Microsoft.AppCenter.Device: the machine the report comes from.
using System;

namespace Microsoft.AppCenter
{
    public class Device
    {
        public override string ToString() => $"{System.Environment.MachineName} ({System.Environment.OSVersion})";
    }
}
