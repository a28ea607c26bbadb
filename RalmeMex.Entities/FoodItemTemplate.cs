/*
 * Describes a food item within a checklist template question, linked by ListQuestionKey, with
 * nullable compliance and preferred temperature ranges. Its type and name are excluded from both
 * SQLite and JSON, so they must be resolved in memory after loading.
 */
using Newtonsoft.Json;
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class FoodItemTemplate
    {
        [PrimaryKey, AutoIncrement, DetailIdentifier]
        public int Key { get; set; }
        public int ListFoodItemId { get; set; }
        public int FoodItemKey { get; set; }
        [DetailIdentifier]
        public int ListQuestionKey { get; set; }
        public int FoodItemTypeCodeValueId { get; set; }
        public double? ComplianceTemperatureLow { get; set; }
        public double? ComplianceTemperatureHigh { get; set; }
        public double? PreferredTemperatureLow { get; set; }
        public double? PreferredTemperatureHigh { get; set; }

        public int FoodItemId { get; set; }

        [JsonIgnore]
        [Ignore]
        public string FoodItemType { get; set; }

        [JsonIgnore]
        [Ignore]
        public string FoodItemName { get; set; }
        public int? WorkFlowId { get; set; }

        /// <summary>
        /// Concatenates type, dash and name; if both are unset the result is " - ".
        /// </summary>
        public override string ToString()
        {
            return FoodItemType + " - " + FoodItemName;
        }

        public int? TriggerQuestionID { get; set; }
    }
}
