/*
 * Sends a device's time zone for update and reports success.
 */
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface ITimezoneMismatchService
    {
        Task<bool> UpdateDeviceTimezoneAsync(string deviceId,string deviceTimezone);
    }
}
