/*
 * Turns stored checklist templates into checklist models, filling nullable dates and counts with
 * defaults and deriving workflow flags from the template's RtmDetailId, WorkFlowId and FoodItemId.
 * MapChecklistTemplates feeds each template through MapChecklistTemplate, which calls
 * MapMasterChecklistRecurrenceType to turn the schedule text into a recurrence type.
 * MapInstanceChecklistRecurrenceType reads the same text but returns the instance-level members of
 * the enum instead.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Entities;
using ChecklistRecurrenceType = RalmeMex.Common.ChecklistRecurrenceType;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// Builds checklist screen models from checklist templates, and maps recurrence text to
    /// recurrence types.
    /// </summary>
    public static class ChecklistTemplateMapper
    {
        /// <summary>
        /// A null list throws here. A template that fails to map yields an empty Checklist, not a
        /// missing entry, so the output keeps the same count and order as the input.
        /// </summary>
        public static List<Models.Checklist> MapChecklistTemplates(List<ChecklistTemplate> checklistTemplates)
        {
            var checklists = new List<Models.Checklist>();
            // Templates are mapped in list order and appended one by one, so index i of the result
            // always matches index i of the input.
            foreach (ChecklistTemplate checklistTemplate in checklistTemplates)
            {
                Models.Checklist checklist = MapChecklistTemplate(checklistTemplate);
                checklists.Add(checklist);
            }

            return checklists;
        }
        /// <summary>
        /// Returns a non-null Checklist in every case: the mapped model, or an empty one for a null
        /// template or a failed mapping. An empty result can only be told apart by its fields
        /// holding their defaults.
        /// </summary>
        public static Models.Checklist MapChecklistTemplate(ChecklistTemplate checklistTemplate)
        {
            if (checklistTemplate != null)
            {
                try
                {
                    // Nullable source values get fixed fallbacks: a missing ExpirationDateTime
                    // becomes DateTime.MinValue, and missing recurrence counts and
                    // DescriptionTextId become 0. ListArea and ListAreaName both take
                    // ListAreaName, while ListAreaKey is ListAreaTextId as text.
                    // IsBatchChildWorkFlowChecklist needs what IsAssociateChildWorkFlowChecklist
                    // needs plus FoodItemId above zero, so every batch child is also an associate
                    // child. For example, RtmDetailId null, WorkFlowId 5 and FoodItemId 0 give
                    // associate true and batch false, and any non-null RtmDetailId makes both
                    // false.
                    var checklist = new Models.Checklist
                    {
                        InstanceIdentifier = checklistTemplate.InstanceIdentifier,
                        ListKey = checklistTemplate.ListKey,
                        LocationIdentifier = checklistTemplate.LocationIdentifier,
                        LocationNumber = checklistTemplate.LocationNumber,
                        IsOptional = checklistTemplate.IsOptional,
                        PriorInstanceIdentifier = checklistTemplate.PriorInstanceIdentifier,
                        EffectiveDateTime = checklistTemplate.EffectiveDateTime,
                        ExpirationDateTime = checklistTemplate.ExpirationDateTime ?? DateTime.MinValue,
                        DisplayExpiryAlert = checklistTemplate.DisplayExpiryAlert,
                        EffectiveDuration = checklistTemplate.EffectiveDuration,
                        FirstStartTime = checklistTemplate.FirstStartTime,
                        LastStartTime = checklistTemplate.LastStartTime,
                        DayRecurrence = checklistTemplate.DayRecurrence ?? 0,
                        HourRecurrence = checklistTemplate.HourRecurrence ?? 0,
                        MaximumDailyRecurrence = checklistTemplate.MaximumDailyRecurrence ?? 0,
                        MinimumRequiredRecurring = checklistTemplate.MinimumRequiredRecurring ?? 0,
                        NameTextId = checklistTemplate.NameTextId,
                        ListDescriptionTextId = checklistTemplate.DescriptionTextId ?? 0,
                        Name = checklistTemplate.Name,
                        LocalizedListType = checklistTemplate.ListType?.CodeValue,
                        ListAreaTextId = checklistTemplate.ListAreaTextId,
                        ListAreaName = checklistTemplate.ListAreaName,
                        ListArea = checklistTemplate.ListAreaName,
                        ListAreaKey = checklistTemplate.ListAreaTextId.ToString(),
                        ListRole = checklistTemplate.ListRole,
                        ScheduleRecurrenceType = checklistTemplate.ScheduleRecurrenceType,
                        AssociatedMasterChecklistIdentifier = checklistTemplate.AssociatedMasterChecklistIdentifier,
                        RemainingCount = checklistTemplate.RemainingCount,
                        LocalizedListDescription = checklistTemplate.Description,
                        ChecklistRecurranceType = MapMasterChecklistRecurrenceType(checklistTemplate),
                        ListTypeCodeValueId = checklistTemplate.ListTypeCodeValueId,
                        DynamicChecklistID = checklistTemplate.DynamicChecklistID,
                        IsQualityControlChecklist = checklistTemplate.IsQualityControlChecklist,
                        BatchNumber = checklistTemplate.BatchNumber,
                        EnableLabelPrintFlag = checklistTemplate.EnableLabelPrintFlag,
                        WorkFlowId = checklistTemplate.WorkFlowId,
                        FoodItemId = checklistTemplate.FoodItemId,
                        BatchQuantity = checklistTemplate.BatchQuantity,
                        IsLastInBatch = checklistTemplate.IsLastInBatch,
                        SortOrder = checklistTemplate.SortOrder,
                        RtmDetailId = checklistTemplate.RtmDetailId,
                        IsBatchChildWorkFlowChecklist = checklistTemplate.RtmDetailId == null && checklistTemplate.WorkFlowId > 0 && checklistTemplate.FoodItemId > 0,
                        IsAssociateChildWorkFlowChecklist = checklistTemplate.RtmDetailId == null && checklistTemplate.WorkFlowId > 0
                    };




                    return checklist;
                }
                catch (Exception e)
                {
                    // Mapping failures are logged with the instance identifier and then fall
                    // through to an empty Checklist instead of throwing.
                    e.Log("MapChecklistTemplate " + $"{checklistTemplate.InstanceIdentifier}");
                }
            }
            else
            {
                // A null template gives an empty model here without logging, unlike the failure
                // path below.
                return new Models.Checklist();
            }
            // Reached only after the catch block has logged an exception from building the model.
            return new Models.Checklist();
        }


        /// <summary>
        /// Unknown or null recurrence text maps to the scheduled instance type. "Ad-hoc" has no
        /// case here, so it also falls back to scheduled.
        /// </summary>
        public static ChecklistRecurrenceType MapInstanceChecklistRecurrenceType(ChecklistTemplate checklistTemplate)
        {
            // The template itself is not null-checked, so a null template throws here. A null
            // ScheduleRecurrenceType matches no case and takes the default branch.
            switch (checklistTemplate.ScheduleRecurrenceType)
            {
                // Each case is an exact, case-sensitive match, so "auto-recurring" or extra spaces
                // fall to the default.
                case "Auto-Recurring":
                    return ChecklistRecurrenceType.ChecklistRecurrenceTypeAutoRecurringInstance;
                case "Minimum Required Recurring":
                    return ChecklistRecurrenceType.MinimumRequiredRecurringInstance;
                case "Compliant Auto Recurring":
                    return ChecklistRecurrenceType.CompliantAutoRecurringInstance;
                case "Scheduled Recurring":
                    return ChecklistRecurrenceType.ScheduleRecurringInstance;
                default:
                    return ChecklistRecurrenceType.ScheduleRecurringInstance;
            }
        }

        /// <summary>
        /// Matches on exact text, case and hyphens included; anything unmatched maps to
        /// ScheduleRecurring.
        /// </summary>
        public static ChecklistRecurrenceType MapMasterChecklistRecurrenceType(this ChecklistTemplate checklistTemplate)
        {
            // As an extension method it can be called as
            // template.MapMasterChecklistRecurrenceType(), and a null template still throws when
            // the switch reads ScheduleRecurrenceType.
            switch (checklistTemplate.ScheduleRecurrenceType)
            {
                case "Auto-Recurring":
                    return ChecklistRecurrenceType.AutoRecurring;
                case "Minimum Required Recurring":
                    return ChecklistRecurrenceType.MinimumRequiredRecurring;
                case "Compliant Auto Recurring":
                    return ChecklistRecurrenceType.CompliantAutoRecurring;
                case "Scheduled Recurring":
                    return ChecklistRecurrenceType.ScheduleRecurring;
                // Ad-hoc text has its own master type here, whereas the instance mapper above
                // sends the same text to its scheduled default.
                case "Ad-hoc":
                    return ChecklistRecurrenceType.ScheduleRecurringtoAdhocChecklist;
                // Null or unrecognised text gives the same value as "Scheduled Recurring", so
                // callers cannot tell a real scheduled checklist from unknown text.
                default:
                    return ChecklistRecurrenceType.ScheduleRecurring;
            }
        }
    }
}
