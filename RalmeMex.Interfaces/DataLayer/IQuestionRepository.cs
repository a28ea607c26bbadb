using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Upsert and Delete take the question model; Upsert also saves related models unless
    /// saveRelatedModels is false.
    /// </summary>
    public interface IQuestionRepository : IBaseRepository<Entities.ChecklistQuestion>
    {
        /// <summary>
        /// To update question details of a checklist
        /// </summary>
        /// <param name="checklistQuestion">Question model</param>
        ///<param name="saveRelatedModels">Whether to save related models</param>
        void Upsert(Models.ChecklistQuestion checklistQuestion, bool saveRelatedModels = true);

        /// <summary>
        /// To delete a specific checklist question.
        /// </summary>
        /// <param name="checklistQuestion">Question model</param>
        void Delete(Models.ChecklistQuestion checklistQuestion);
    }
}
