/*
 * Loads mobile reports for a store location: KPI dashboard items, per-department report details, a
 * yesterday summary for one department and report date, and a HACCP report. GetAllDepartments is
 * the only synchronous member.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface IMobileReportService : IBaseDataService
    {
        Task<List<DashboardItem>> GetKPIDashboardItems(string locationIdentifier, string languageCode);

        Task<List<DepartmentReportDetail>> GetAllDepartmentsWithReports(string locationIdentifier, string languageCode);

        Task<YesterdayReportSummary> GetYesterdayReport(string locationIdentifier, DepartmentReportDetail department, string languageCode, System.DateTime reportDate);

        Task<HaccpReport> GetHaccpReport(string locationIdentifier);

        List<Department> GetAllDepartments();
    }
}
