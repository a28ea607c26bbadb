namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Templates of question food items.
    /// </summary>
    public interface IFoodItemTemplateRepository : IBaseRepository<Entities.FoodItemTemplate>
    {
    }
}
