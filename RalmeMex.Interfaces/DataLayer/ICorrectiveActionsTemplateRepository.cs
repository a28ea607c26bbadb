namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Templates of corrective actions.
    /// </summary>
    public interface ICorrectiveActionsTemplateRepository : IBaseRepository<Entities.CorrectiveActionTemplate>
    {
    }
}
