/*
 * Stores one food item attached to a batch workflow as a sqlite-net row, with compliance and
 * preferred temperature bounds.
 */
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class BatchChildFoodItem
    {
        [PrimaryKey, AutoIncrement, DetailIdentifier]
        public int Key { get; set; }

        public int FoodItemKey { get; set; }

        public string FoodItemType { get; set; }

        public int FoodItemTypeCodeValueId { get; set; }

        /// <summary>
        /// Each temperature bound is nullable, so either end of a range may be missing and callers
        /// must check it before comparing.
        /// </summary>
        public double? ComplianceTemperatureLow { get; set; }

        public double? ComplianceTemperatureHigh { get; set; }

        public double? PreferredTemperatureLow { get; set; }

        public double? PreferredTemperatureHigh { get; set; }

        [DetailIdentifier]
        public int? WorkFlowId { get; set; }

        public int FoodItemId { get; set; }

        public string InstanceIdentifier { get; set; }

        public int? TriggerQuestionID { get; set; }
    }
}
