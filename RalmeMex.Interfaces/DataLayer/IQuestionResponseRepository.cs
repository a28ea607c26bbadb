using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Represents the Question Response repositorary interface to do all its CRUD operations.
    /// </summary>
    public interface IQuestionResponseRepository : IBaseRepository<Entities.QuestionResponse>
    {
        /// <summary>
        /// Removes responses and their related models for one checklist question key.
        /// </summary>
        void DeleteResponsesandRelatedModels(int checklistQuestionKey);
    }
}
