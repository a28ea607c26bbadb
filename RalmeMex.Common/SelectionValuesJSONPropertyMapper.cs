/*
 * Keys for selection-value lists; LocationAvailabilties reads Availabilities and LocationEquipment
 * reads Equipment, so the value, not the member name, is the key.
 */
namespace RalmeMex.Common
{
  public static class SelectionValuesJSONPropertyMapper
  {  
    public const string ListTypes = "ListTypes";
    public const string WeekDays = "WeekDays";
    public const string LocationAvailabilties = "Availabilities";
    public const string LocationEquipment = "Equipment";
    public const string LocationEquipmentComponents = "LocationEquipmentComponents";
    public const string FoodItems = "FoodItems";
  }
}
