// Stands in for Android.Bluetooth.BluetoothSocket: an RFCOMM link; the plain adapter reaches no device,
// so connecting fails as it does on a device out of range.
using System.IO;

namespace Android.Bluetooth
{
    public sealed class BluetoothSocket : Java.Lang.Object
    {
        private readonly BluetoothDevice _device;

        internal BluetoothSocket(BluetoothDevice device)
        {
            _device = device;
        }

        public bool IsConnected => false;

        public Stream InputStream { get; } = Stream.Null;

        public Stream OutputStream { get; } = Stream.Null;

        public void Connect()
        {
            throw new Java.IO.IOException($"read failed, socket might closed or timeout ({_device.Address})");
        }

        public void Close()
        {
        }
    }
}
