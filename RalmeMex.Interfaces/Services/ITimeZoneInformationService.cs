/*
 * Retrieves the full list of time zone details asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Entities;

namespace RalmeMex.Interfaces.Services
{
    public interface ITimeZoneInformationService
    {
        Task<List<TimezoneDetails>> GetAllTimezones();
    }
}
