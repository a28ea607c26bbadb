/*
 * Holds one stored row describing a checklist inside a batch: its schedule window, recurrence
 * limits, text identifiers, and the workflow, food item and trigger question it links to. The
 * class has only auto-properties and keeps no rules of its own. sqlite-net maps it to a table
 * through the attributes.
 */
using System;
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class BatchChildChecklistDetails
    {
        /// <summary>
        /// Key, ListKey and WorkFlowId all carry DetailIdentifier. Key is also the sqlite-net
        /// primary key, and the database assigns it on insert because of AutoIncrement.
        /// </summary>
        [DetailIdentifier, PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public string ListSchemaVersion { get; set; }

        [DetailIdentifier]
        public int ListKey { get; set; }

        public string ListRole { get; set; }

        public string LocationIdentifier { get; set; }

        public string LocationNumber { get; set; }

        public string CorporateAccountIdentifier { get; set; }

        public int ListAreaTextId { get; set; }

        public string ScheduleRecurrenceType { get; set; }

        public string InstanceIdentifier { get; set; }

        public bool IsOptional { get; set; }

        public bool IsQualityControlChecklist { get; set; }

        public string PriorInstanceIdentifier { get; set; }
        /// <summary>
        /// Nullable date and time fields store SQL NULL rather than a default date, so readers must
        /// check HasValue first. FirstStartTime and LastStartTime are not nullable, so they read as
        /// TimeSpan.Zero when never set.
        /// </summary>
        public DateTime? EffectiveDateTime { get; set; }

        public TimeSpan? EffectiveTime { get; set; }

        public DateTime? ExpirationTime { get; set; }

        public bool DisplayExpiryAlert { get; set; }

        public decimal? EffectiveDuration { get; set; }

        public TimeSpan FirstStartTime { get; set; }

        public TimeSpan LastStartTime { get; set; }

        /// <summary>
        /// Each recurrence count is a nullable byte, so it holds either null or a value from 0 to
        /// 255.
        /// </summary>
        public byte? HourRecurrence { get; set; }

        public byte? MaximumDailyRecurrence { get; set; }

        public byte? MinimumComplianceRecurrence { get; set; }

        public byte? MinimumRequiredRecurring { get; set; }

        public int NameTextId { get; set; }

        public int ListTypeCodeValueId { get; set; }

        public int? DescriptionTextId { get; set; }

        public string ListAreaName { get; set; }

        public string ListTypeCodeValue { get; set; }

        public int? DynamicChecklistId { get; set; }

        [DetailIdentifier]
        public int? WorkFlowId { get; set; }

        public string BatchName { get; set; }

        public int? Quantity { get; set; }

        public int? FoodItemId { get; set; }

        public int? SortOrder { get; set; }

        public bool? IsLastInBatch { get; set; }

        public int? TriggerQuestionID { get; set; }
    }
}
