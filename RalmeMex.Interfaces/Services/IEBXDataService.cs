/*
 * Sends a device location check and reports the result as a boolean.
 */
using Bratero.CustomerAuditApplication.SharedModels.API;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface IEBXDataService
    {
        Task<bool> DeviceLocationCheck(DeviceLocationCheck model);
    }
}
