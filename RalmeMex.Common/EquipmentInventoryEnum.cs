/*
 * Numbers the equipment inventory categories from 1 to 6, so the default value 0 matches no
 * member.
 */
namespace RalmeMex.Common {
    public enum EquipmentInventoryEnum {
        ChecklistTypes = 1, 
        Weekdays = 2, 
        LocationAvailabilities = 3, 
        LocationEquipment = 4, 
        LocationEquipmentComponents = 5, 
        FoodItems = 6
    }
}
