namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Food items attached to a question, stored in the FoodItem table.
    /// </summary>
    public interface IFoodItemRepository : IBaseRepository<Entities.FoodItem>
    {
    }
}
