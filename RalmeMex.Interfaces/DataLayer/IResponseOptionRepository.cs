namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Response options of questions.
    /// </summary>
    public interface IResponseOptionRepository : IBaseRepository<Entities.QuestionResponseOption>
    {
    }
}
