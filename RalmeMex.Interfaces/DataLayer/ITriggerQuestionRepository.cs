namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Child questions that a response of a trigger question brings up.
    /// </summary>
    public interface ITriggerQuestionRepository : IBaseRepository<Entities.TriggerChildQuestions>
    {
    }
}
