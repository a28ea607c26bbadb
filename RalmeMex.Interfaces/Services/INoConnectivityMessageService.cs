/*
 * Shows a toast with the given no-connectivity message text.
 */
namespace RalmeMex.Interfaces.Services
{
    public interface INoConnectivityMessageService
    {
        void NoConnectivityToastMessage(string message);
    }
}
