/*
 * Lists the JSON property names for an equipment assignment record, covering the equipment, its
 * location, component, availability window, checklist type and attached food items. Several fields
 * come as a Key plus a Name, or an Identifier plus a Name; the same key strings also appear in the
 * location and food-item mappers, so keep changes consistent across them.
 */
namespace RalmeMex.Common {
    public static class EquipmentAssignmentJSONPropertyMapper {
        public const string EquipmentKey = "EquipmentKey";
        public const string EquipmentLocationIdentifier = "EquipmentLocationIdentifier";
        public const string EquipmentNameKey = "EquipmentNameKey";
        public const string EquipmentName = "EquipmentName";
        /// <summary>
        /// This key has the same text as the one in EquipmentAssignmentFoodItemsJSONPropertyMapper.
        /// </summary>
        public const string EquipmentAssignmentIdentifier = "EquipmentAssignmentIdentifier";
        public const string LocationIdentifier = "LocationIdentifier";
        public const string ComponentNameKey = "ComponentNameKey";
        public const string ComponentName = "ComponentName";
        public const string ComponentNumber = "ComponentNumber";
        public const string AvailabilityIdentifier = "AvailabilityIdentifier";
        public const string AvailabilityName = "AvailabilityName";
        public const string ChecklistTypeKey = "ChecklistTypeKey";
        public const string ChecklistTypeName = "ChecklistTypeName";
        /// <summary>
        /// The property named after the food-item mapper; its entries use the keys listed in
        /// EquipmentAssignmentFoodItemsJSONPropertyMapper.
        /// </summary>
        public const string EquipmentAssignmentFoodItems = "EquipmentAssignmentFoodItems";
    }
}
