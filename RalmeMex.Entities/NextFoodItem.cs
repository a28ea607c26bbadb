/*
 * Stores a food item linked to a parent by ParentKey, with an optional id and temperature ranges.
 * Unlike FoodItem, its FoodItemTextId is a string and its id may be null.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class NextFoodItem
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public int ParentKey { get; set; }
        public int? Id { get; set; }
        public string FoodItemTextId { get; set; }
        public string Type { get; set; }
        public double? ComplianceTemperatureLow { get; set; }
        public double? ComplianceTemperatureHigh { get; set; }
        public double? PreferredTemperatureLow { get; set; }
        public double? PreferredTemperatureHigh { get; set; }
    }
}
