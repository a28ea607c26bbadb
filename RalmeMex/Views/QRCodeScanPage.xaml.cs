using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;

namespace RalmeMex.Views
{
    /// <summary>
    /// Scans with the camera and hands the code read to the view model, which stores it on the
    /// question and goes back.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QRCodeScanPage : ContentPage
    {
        public QRCodeScanPage()
        {
            InitializeComponent();
        }

        private void OnScanResult(Result result)
        {
            // The camera reports on its own thread; an empty read is ignored and scanning goes on.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (string.IsNullOrEmpty(result?.Text) || !(BindingContext is IQRScanViewModel viewModel))
                {
                    return;
                }

                scannerView.IsScanning = false;
                await viewModel.ExecuteQRCodeScanResult(result.Text);
            });
        }
    }
}
