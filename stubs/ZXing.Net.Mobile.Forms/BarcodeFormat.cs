// Stands in for ZXing.BarcodeFormat: the kinds of code a scan reads.
namespace ZXing
{
    public enum BarcodeFormat
    {
        QR_CODE = 2048,
    }
}
