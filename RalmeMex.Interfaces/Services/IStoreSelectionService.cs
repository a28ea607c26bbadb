/*
 * Handles store selection: lists nearby service locations for a corporate account and user, and
 * resolves a location identifier from a store number. It also reads or posts a location's time
 * zone and removes a device's store assignment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Defines the <see cref="IStoreSelectionService" />
    /// </summary>
    public interface IStoreSelectionService : IBaseDataService
    {
        /// <summary>
        /// The GetNearestStores
        /// </summary>
        /// <param name="corporateAccountIdentifier">The corporateAccountIdentifier<see cref="string"/></param>
        /// <returns>The <see cref="Task{List{ServiceLocation}}"/></returns>
        Task<List<ServiceLocation>> GetNearestStores(string corporateAccountIdentifier, string userName);

        Task<string> GetLocationIdentifier(string corporateAccountIdentifier, string serviceLocationNumber);

        /// <summary>
        /// The tuple pairs the location's time zone information with a boolean flag.
        /// </summary>
        Task<System.Tuple<TimezoneInformation, bool>> HasLocationTimezone(string locationIdentifier);

        Task<bool> PostLocationTimezone(string locationIdentifier, string timezone);
        Task<bool> DeleteStoreAssignment(string deviceId);
    }
}
