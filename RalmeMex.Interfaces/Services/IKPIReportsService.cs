/*
 * Loads KPI dashboard items for a location and language, and the exception details for one service
 * area in a given month.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface IKPIReportsService : IBaseDataService
    {
        Task<List<DashboardItem>> GetKPIDashboardItems(string locationIdentifier, string languageCode);

        Task<List<DashboardException>> GetKPIDashboardItemDetails(string locationIdentifier, string serviceArea, int month, string languageCode);
    }
}
