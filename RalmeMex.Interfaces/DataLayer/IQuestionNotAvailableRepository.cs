namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Questions marked not available at a location for a checklist area.
    /// </summary>
    public interface IQuestionNotAvailableRepository : IBaseRepository<Entities.QuestionNotAvailableListTemplate>
    {
    }
}
