namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Details of scored checklists.
    /// </summary>
    public interface IScoredChecklistDetailsRepository : IBaseRepository<Entities.ScoredChecklistDetails>
    {
    }
}
