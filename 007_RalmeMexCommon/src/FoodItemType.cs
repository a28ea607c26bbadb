namespace RalmeMex.Common {
    /// <summary>
    /// Starts at 1, and the numbers are fixed because they are compared with FoodItemType values in
    /// JSON.
    /// </summary>
    public enum FoodItemType {
        Cold = 1, 
        Cooling = 2, 
        Hot = 3, 
        Cooking = 4
    }
}
