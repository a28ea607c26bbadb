/*
 * Holds the JSON keys for the next food item of a batch action.
 */
namespace RalmeMex.Common
{
    public static class BatchActionNextFoodItemJSONPropertyMapper
    {
        /// <summary>
        /// Id, Text and Type map to FoodItem-prefixed keys, not to their own names; the four
        /// temperature bounds use nameof and match their names.
        /// </summary>
        public const string Id = "FoodItemKey";
        public const string Text = "FoodItemText";
        public const string Type = "FoodItemType";
        public const string ComplianceTemperatureLow = nameof(ComplianceTemperatureLow);
        public const string ComplianceTemperatureHigh = nameof(ComplianceTemperatureHigh);
        public const string PreferredTemperatureLow = nameof(PreferredTemperatureLow);
        public const string PreferredTemperatureHigh = nameof(PreferredTemperatureHigh);
    }
}
