namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Food items of child questions, found through their trigger question.
    /// </summary>
    public interface IChildFoodItemRepository : IBaseRepository<Entities.FoodItem>
    {
    }
}
