namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Details of batch child checklists.
    /// </summary>
    public interface IBatchChildChecklistDetailRepository : IBaseRepository<Entities.BatchChildChecklistDetails>
    {
    }
}
