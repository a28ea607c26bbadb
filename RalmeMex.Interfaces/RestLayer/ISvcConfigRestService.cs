using RalmeMex.Interfaces.Services;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.RestLayer
{
    /// <summary>
    /// selectedEnvironment defaults to "1", the same default key used by ISvcConfigDataService.
    /// </summary>
    public interface ISvcConfigRestService
    {
        /// <summary>
        /// Fetches if Service configuration changed.
        /// </summary>
        /// <param name="selectedEnvironment">The selected environment.</param>
        Task FetchSvcConfigIfChanged(string selectedEnvironment = "1");
        /// <summary>
        /// Fetches the Pyro meter configuration.
        /// </summary>
        /// <param name="version">The version.</param>
        Task FetchPyroMeterConfig(string version);
    }
}
