/*
 * Lists the JSON property names used for food items attached to an equipment assignment, so
 * readers and writers share one spelling of each key.
 */
namespace RalmeMex.Common {
    public static class EquipmentAssignmentFoodItemsJSONPropertyMapper {
        public const string EquipmentFoodItemKey = "EquipmentFoodItemKey";
        public const string EquipmentAssignmentIdentifier = "EquipmentAssignmentIdentifier";
        /// <summary>
        /// The JSON key is "FoodItemDetailKey", not the member name.
        /// </summary>
        public const string FoodItemKey = "FoodItemDetailKey";
        public const string FoodItemName = "FoodItemName";
    }
}
