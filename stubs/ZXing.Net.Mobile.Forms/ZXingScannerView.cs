// Stands in for ZXing.Net.Mobile.Forms.ZXingScannerView: the camera preview that scans while IsScanning
// is on. The device's camera has no place here; the host hands it what the camera reads, and the view
// reports it through OnScanResult, as the platform renderer does.
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get; set; }

        /// <summary>
        /// Reports a code the camera read; a view that is not scanning reports nothing.
        /// </summary>
        public void RaiseScanResult(Result result)
        {
            if (IsScanning)
            {
                OnScanResult?.Invoke(result);
            }
        }
    }
}
