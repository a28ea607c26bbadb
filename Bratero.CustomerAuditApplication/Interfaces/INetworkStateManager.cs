using System.Threading.Tasks;

namespace Bratero.CustomerAuditApplication.Interfaces
{
    /// <summary>
    /// Tracks whether the app is online and tells the user when it is not.
    /// </summary>
    public interface INetworkStateManager
    {
        Task SetNetworkState(bool isConnected, bool isAndroidDevice = false);

        /// <summary>
        /// Whether the services can be reached now; with isalertreq the user is told when not.
        /// </summary>
        Task<bool> IsNetworkReachable(bool isalertreq = false);

        Task DisplayNoConnectionAlert();

        /// <summary>
        /// The no-connection alert, naming the call that could not be made.
        /// </summary>
        Task DisplayNoConnectionAlert1(string trackingIndicator = null);

        /// <summary>
        /// Tells the user the translations could not be fetched, naming the failed call.
        /// </summary>
        Task DisplayTranslationsNotFoundAlert(string trackingIndicator = null);
    }
}
