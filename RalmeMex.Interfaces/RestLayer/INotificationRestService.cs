using RalmeMex.Interfaces.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.RestLayer
{
    /// <summary>
    /// Register with SaveDevicePNSDetailsToServer and unregister with
    /// DeleteDevicePNSDetailsFromServer, using the same PNS value. Tags are fetched per location
    /// identifier.
    /// </summary>
    public interface INotificationRestService
    {
        /// <summary>
        /// Saves the device PNS details to server once the app is registered.
        /// </summary>
        /// <param name="devicePNSValue">Device PNS value</param>
        /// <param name="tagLists">List of tags</param>
        Task SaveDevicePNSDetailsToServer(string devicePNSValue, List<string> tagLists);

        /// <summary>
        /// Gets the tags from server.
        /// </summary>
        /// <param name="locationIdentifier">Device locationIdentifier</param>
        Task<IEnumerable<string>> GetTags(string locationIdentifier);

        /// <summary>
        /// Deletes the device PNS details to server once the app is unregistered.
        /// </summary>
        /// <param name="devicePNSValue">Device PNS value</param>
        Task DeleteDevicePNSDetailsFromServer(string devicePNSValue);
    }
}
