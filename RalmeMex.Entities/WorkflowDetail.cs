/*
 * Describes one workflow entry as a sqlite-net row. It links a checklist, a schedule type and a
 * food item type, with start and active-duration values.
 */
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class WorkflowDetail
    {
        [PrimaryKey, AutoIncrement, DetailIdentifier]
        public int Key { get; set; }

        [DetailIdentifier]
        public int WorkFlowId { get; set; }

        public int ChecklistId { get; set; }

        public int ScheduleTypeId { get; set; }

        /// <summary>
        /// SortOrder is a non-nullable int here, unlike in BatchChildChecklistDetails, so an unset
        /// value reads as zero.
        /// </summary>
        public int SortOrder { get; set; }


        public int FoodItemTypeId { get; set; }

        public string FoodItemType { get; set; }

        public int StartTimeMinutes { get; set; }

        public int ActiveDurationMinutes { get; set; }

        public string ScheduleType { get; set; }
        public int? TriggerQuestionID { get; set; }
    }
}
