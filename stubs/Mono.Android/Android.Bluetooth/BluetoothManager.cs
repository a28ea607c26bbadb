// Stands in for Android.Bluetooth.BluetoothManager: this machine's Bluetooth adapter, a plain one (see BluetoothAdapter).
namespace Android.Bluetooth
{
    public sealed class BluetoothManager : Java.Lang.Object
    {
        public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
    }
}
