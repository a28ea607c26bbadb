// Stands in for Android.Bluetooth.BluetoothDevice: a remote device. The plain adapter finds none, so one
// only exists where code makes it; it cannot be reached.
using Android.OS;
using Java.Util;

namespace Android.Bluetooth
{
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ActionBondStateChanged = "android.bluetooth.device.action.BOND_STATE_CHANGED";
        public const string ActionPairingRequest = "android.bluetooth.device.action.PAIRING_REQUEST";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";

        public BluetoothDevice(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; }

        public string Address { get; }

        public Bond BondState { get; private set; } = Bond.None;

        public bool CreateBond() => false;

        public bool SetPin(byte[] pin) => false;

        public bool SetPairingConfirmation(bool confirm) => false;

        public bool FetchUuidsWithSdp() => false;

        public ParcelUuid[] GetUuids() => null;

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid) => new BluetoothSocket(this);
    }
}
