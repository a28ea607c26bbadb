/*
 * Describes one checklist row of the home lists as a plain mutable data holder. Only the language
 * code is fixed, set once by the constructor, and DisplayName always returns Name, so changing
 * Name changes what the row shows.
 */
using System;
using Bratero.CustomerAuditApplication.Enum;

namespace Bratero.CustomerAuditApplication.Model
{
    /// <summary>
    /// One row of the checklist home lists: what the row shows, the checklist it opens and the
    /// state it is in.
    /// </summary>
    public class ChecklistHeaderModel
    {
        /// <summary>
        /// The language code cannot be changed afterwards, so a header for another language needs a
        /// new instance.
        /// </summary>
        public ChecklistHeaderModel(string languageCode)
        {
            LanguageCode = languageCode;
        }

        /// <summary>
        /// The language the header's texts were taken in.
        /// </summary>
        public string LanguageCode { get; }

        public int ListKey { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The text the row shows for the checklist.
        /// </summary>
        public string DisplayName => Name;

        public int NameTextId { get; set; }

        /// <summary>
        /// Compared with the ListTypeCategory values; 111 marks an ad hoc list, which the manager's
        /// home lists leave out.
        /// </summary>
        public int ListTypeCodeValueId { get; set; }

        public string ListType { get; set; }

        public string ListAreaName { get; set; }

        public int ListAreaTextId { get; set; }

        public string ListAreaText { get; set; }

        public DateTime? EffectiveDate { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public DateTime? SubmittedDate { get; set; }

        public bool IsOptional { get; set; }

        public string MasterChecklistId { get; set; }

        public string LocalInstanceId { get; set; }

        public string ScheduleRecurrenceType { get; set; }

        /// <summary>
        /// Holds a ChecklistRecurrenceType code: 2 for hourly (auto-recurring) lists, 4 for the
        /// daily, weekday and monthly scheduled kinds. Those three share the value 4, so they
        /// cannot be told apart here.
        /// </summary>
        public int ChecklistRecurrenceType { get; set; }

        public int? RemainingRecurring { get; set; }

        public int DynamicChecklistID { get; set; }

        public bool IsQualityControlChecklist { get; set; }

        public string QuestionType { get; set; }

        public string QuestionResponseValue { get; set; }

        public int? QuestionFoodItemTextId { get; set; }

        public int? QuestionResponseTextId { get; set; }

        public int? RtmDetailId { get; set; }

        public string BatchNumber { get; set; }

        public int? BatchQuantity { get; set; }

        public int? WorkFlowId { get; set; }

        public int? FoodItemId { get; set; }

        /// <summary>
        /// One of the ChecklistSummaryState values, such as Available, Upcoming or History, placing
        /// the row in the home lists.
        /// </summary>
        public ChecklistSummaryState ListState { get; set; }

        public TimeStatus ChecklistTimeStatus { get; set; }

        public string ChecklistState { get; set; }

        public bool IsHistoryChecklist { get; set; }

        public bool IsExpired { get; set; }

        public bool? IsCompliant { get; set; }

        public bool IsAutoSubmitted { get; set; }

        public bool PullFromStorageUrl { get; set; }

        public string StorageURL { get; set; }

        public bool IsLastIndex { get; set; }
    }
}
