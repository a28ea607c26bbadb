/*
 * Stores a food item attached to a question, with nullable compliance and preferred temperature
 * ranges and an auto-incremented key. FoodItemName is not stored, so it must be set after loading.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
    public class FoodItem
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public int QuestionPK { get; set; }
        public int Id { get; set; }
        public int? FoodItemTextId { get; set; }
        public string FoodItemType { get; set; }
        public double? ComplianceTemperatureLow { get; set; }
        public double? ComplianceTemperatureHigh { get; set; }
        public double? PreferredTemperatureLow { get; set; }
        public double? PreferredTemperatureHigh { get; set; }
        public int? WorkFlowId { get; set; }
        public Guid BatchChildInstanceIdentifier { get; set; }

        [Ignore]
        public string FoodItemName { get; set; }

        /// <summary>
        /// Joins type and name with a dash: type "Hot" and name "Soup" give "Hot - Soup", and an
        /// unset name gives "Hot - ".
        /// </summary>
        public override string ToString()
        {
            return FoodItemType + " - " + FoodItemName;
        }

        public int? TriggerQuestionID { get; set; }
    }
}
