// Stands in for ZXing.Net.Mobile.Forms.ZXingScannerView.ScanResultDelegate: the handler of a scan.
namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);
}
