/*
 * Food item kinds numbered 1 to 6; ColdHolding and Cold_Holding are separate values, and so are
 * HotHolding and Hot_Holding.
 */
namespace RalmeMex.Common {
    public enum FoodItemType {
        ColdHolding = 1, 
        Cooling = 2, 
        HotHolding = 3, 
        Cooking = 4,
        Cold_Holding = 5,
        Hot_Holding = 6
    }
}
