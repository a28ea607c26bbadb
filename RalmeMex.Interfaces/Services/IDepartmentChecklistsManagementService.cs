/*
 * Derives what a checklist role sees: active, upcoming and history checklist summaries per
 * department, the department list, checklists for alerts, and badge counts. The checklist service
 * is passed into the derive methods rather than held by the contract.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface IDepartmentChecklistsManagementService
    {
        /// <summary>
        /// Get active, upcoming, and history listss for the given ChecklistRole and Department
        /// </summary>
        ChecklistSummaryModel DeriveDepartmentChecklists(ChecklistRole role, IChecklistService checklistService, Department department = null);
        ChecklistSummaryModel DeriveOfflineChecklists(IChecklistService checklistService, string listAreaName);
        Task<List<Department>> DeriveDepartments(ChecklistRole role);
        List<Checklist> DeriveChecklistsForAlerts(ChecklistRole role);
        void UpdateSelectedChecklistTitleIfRequired(Checklist checklist);
        void GetBadgeCount(ChecklistRole role, Department department);
        /// <summary>
        /// Despite the Async suffix, this returns its string-keyed groups synchronously.
        /// </summary>
        IEnumerable<IGrouping<string, ChecklistHeaderModel>> GetDailyPendingChecklistsAsync();
    }
}
