namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Tells whether the device's Zebra scanner can read QR codes.
    /// </summary>
    public interface IZebraScannerServices
    {
        bool IsQRCodeSupported();
    }
}
