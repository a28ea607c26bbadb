namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Corrective actions of response options.
    /// </summary>
    public interface ICorrectiveActionRepository : IBaseRepository<Entities.CorrectiveAction>
    {
    }
}
