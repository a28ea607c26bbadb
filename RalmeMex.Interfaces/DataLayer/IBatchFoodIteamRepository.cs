namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Food items of workflows.
    /// </summary>
    public interface IBatchFoodIteamRepository : IBaseRepository<Entities.WorkflowFoodItem>
    {
    }
}
