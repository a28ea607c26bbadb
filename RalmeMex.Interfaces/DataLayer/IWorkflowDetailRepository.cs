namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Workflow details of batch checklists.
    /// </summary>
    public interface IWorkflowDetailRepository : IBaseRepository<Entities.WorkflowDetail>
    {
    }
}
