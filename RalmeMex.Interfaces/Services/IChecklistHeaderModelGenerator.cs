/*
 * Declares how checklist templates, department-local checklist instances and history headers are
 * turned into a ChecklistSummaryModel, plus helpers for scheduled recurring templates. The
 * recurring helpers take the same instance and history lists as the summary generator. Several
 * members accept an optional reference time that defaults to null.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Entities;

namespace RalmeMex.Interfaces.Services
{
    public interface IChecklistHeaderModelGenerator
    {
        ChecklistSummaryModel GenerateChecklistSummaryModel(List<ChecklistTemplate> checklistTemplates, string listAreaName, List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime? requestRefreshDateTime = null);

        /// <summary>
        /// Unlike GenerateChecklistSummaryModel, this takes one template and requires a refresh
        /// time.
        /// </summary>
        ChecklistSummaryModel ScheduledRecurringGenerator(ChecklistTemplate checklistTemplate, string listAreaName, List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime refreshDateTime);

        DateTime GetLastScheduledRecurringDateTime(ChecklistTemplate checklistTemplate, List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists);

        ChecklistTemplate GetNextScheduledRecurringChecklistTemplate(ChecklistTemplate checklistTemplate, List<Checklist> departmentLocalInstances, List<ChecklistHeaderModel> historyChecklists, DateTime? nowDateTime = null);

        DateTime GetNextScheduledRecurringDateTime(ChecklistTemplate checklistTemplate, DateTime? nowDateTime = null);

        /// <summary>
        /// nowDateTime has no default here, so callers must pass it explicitly, even as null.
        /// </summary>
        bool IsActiveScheduledRecurringChecklist(ChecklistTemplate checklistTemplate, DateTime? nowDateTime);

        bool IsUpcomingScheduledRecurringChecklist(ChecklistTemplate checklistTemplate, DateTime? nowDateTime);

        string UpdateChecklistNameForWorkflow(ChecklistTemplate template);

        ChecklistHeaderModel GenerateAvailableHeader(ChecklistTemplate checklistTemplate);
    }
}
