namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Food items of batch child checklists.
    /// </summary>
    public interface IBatchChildFoodItemsRepository : IBaseRepository<Entities.BatchChildFoodItem>
    {
    }
}
