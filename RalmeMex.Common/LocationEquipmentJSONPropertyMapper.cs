/*
 * JSON keys for location equipment. The last key is the singular "EquipmentAssignment", while the
 * inventory mapper uses the plural "EquipmentAssignments", so the two are not interchangeable.
 */
namespace RalmeMex.Common {
    public static class LocationEquipmentJSONPropertyMapper {
        public const string EquipmentKey = "EquipmentKey";
        public const string EquipmentLocationIdentifier = "EquipmentLocationIdentifier";
        public const string EquipmentNameKey = "EquipmentNameKey";
        public const string EquipmentName = "EquipmentName";
        public const string HasComponentFlag = "HasComponentFlag";
        public const string ComponentNameKey = "ComponentNameKey";
        public const string ComponentName = "ComponentName";
        public const string ComponentCount = "ComponentCount";
        public const string EquipmentAssignment = "EquipmentAssignment";
    }
}
