/*
 * Declares a handler that asynchronously acts on scanned QR code text.
 */
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IQRScanViewModel
    {
        Task ExecuteQRCodeScanResult(string text);
    }
}
