using System.Collections.Generic;

namespace Bratero.CustomerAuditApplication.Model
{
    /// <summary>
    /// The headers of one department's checklists, split into available, upcoming and history
    /// lists. The lists start empty, so generators can add to them straight away.
    /// </summary>
    public class ChecklistSummaryModel
    {
        public string DepartmentName { get; set; }

        public List<ChecklistHeaderModel> AvailableChecklists { get; set; } = new List<ChecklistHeaderModel>();

        public List<ChecklistHeaderModel> UpcomingChecklists { get; set; } = new List<ChecklistHeaderModel>();

        public List<ChecklistHeaderModel> HistoryChecklist { get; set; } = new List<ChecklistHeaderModel>();

        /// <summary>
        /// Appends the headers of another summary to this one's lists; a null summary (a
        /// generator that produced nothing) adds nothing.
        /// </summary>
        public void Add(ChecklistSummaryModel other)
        {
            if (other == null)
            {
                return;
            }

            AvailableChecklists.AddRange(other.AvailableChecklists ?? new List<ChecklistHeaderModel>());
            UpcomingChecklists.AddRange(other.UpcomingChecklists ?? new List<ChecklistHeaderModel>());
            HistoryChecklist.AddRange(other.HistoryChecklist ?? new List<ChecklistHeaderModel>());
        }
    }
}
