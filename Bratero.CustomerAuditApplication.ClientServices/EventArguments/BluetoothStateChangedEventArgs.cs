/*
 * Carries whether Bluetooth is on for BluetoothStateChangedEventHandler subscribers.
 */
namespace Bratero.CustomerAuditApplication.ClientServices.EventArguments
{
    public class BluetoothStateChangedEventArgs
    {
        public bool IsOn { get; set; }
    }
}
