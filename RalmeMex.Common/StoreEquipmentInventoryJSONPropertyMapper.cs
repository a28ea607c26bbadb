/*
 * Holds one key string, LocationInventory, for store equipment inventory.
 */
namespace RalmeMex.Common
{
  public static class StoreEquipmentInventoryJSONPropertyMapper
    {
     public const string LocationInventory = "LocationInventory";
  }
}
