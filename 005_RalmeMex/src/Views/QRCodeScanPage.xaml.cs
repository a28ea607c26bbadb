using System;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Takes a scanned code and hands it to the view model, which stores it on the question and
    /// goes back.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QRCodeScanPage : ContentPage
    {
        public QRCodeScanPage()
        {
            InitializeComponent();
        }

        private async void OnScanResult(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(qrCodeEntry.Text) || !(BindingContext is IQRScanViewModel viewModel))
            {
                return;
            }
            await viewModel.ExecuteQRCodeScanResult(qrCodeEntry.Text);
        }
    }
}
