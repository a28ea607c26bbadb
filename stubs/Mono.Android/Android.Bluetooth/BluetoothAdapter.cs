// Stands in for Android.Bluetooth.BluetoothAdapter: classic Bluetooth is off on this machine, so the
// adapter is not enabled, knows no bonded device and discovers none.
using System.Collections.Generic;

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        public bool IsEnabled => false;

        public bool IsDiscovering { get; private set; }

        public ICollection<BluetoothDevice> BondedDevices => new List<BluetoothDevice>();

        public bool StartDiscovery() => false;

        public bool CancelDiscovery()
        {
            IsDiscovering = false;
            return true;
        }
    }
}
