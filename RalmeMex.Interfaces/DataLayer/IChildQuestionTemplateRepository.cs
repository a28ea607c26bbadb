namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Templates of child questions.
    /// </summary>
    public interface IChildQuestionTemplateRepository : IBaseRepository<Entities.ChildQuestionTemplate>
    {
    }
}
