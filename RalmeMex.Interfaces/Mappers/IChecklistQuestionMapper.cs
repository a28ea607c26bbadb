using RalmeMex.Models;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.Mappers
{
    /// <summary>
    /// Provides methods for mapping question.
    /// </summary>
    public interface IChecklistQuestionMapper
    {
        /// <summary>
        /// Maps the specified model to question entity.
        /// </summary>
        /// <param name="model">Object of the question model.</param>
        /// <returns>Question entity</returns>
        Entities.ChecklistQuestion Map(RalmeMex.Models.ChecklistQuestion model);

        /// <summary>
        /// Maps the question entity to question model.
        /// </summary>
        /// <param name="entity">Question entity.</param>
        /// <param name="fetchRelatedTable">A flag value indicating whether to fetch related entities from database.</param>
        /// <param name="batchChild">Child checklist in case of batch workflow questions.</param>
        /// <param name="deviceid">The device id.</param>
        /// <returns>
        /// Returns the question model
        /// </returns>
        RalmeMex.Models.ChecklistQuestion Map(Entities.ChecklistQuestion entity,
            bool fetchRelatedTable = true,
            Entities.Checklist batchChild = null, string deviceid = null);

        /// <summary>
        /// Maps the question entities to question models.
        /// </summary>
        /// <param name="questions">The question entities.</param>
        /// <returns>
        /// Returns the question models.
        /// </returns>
        List<RalmeMex.Models.ChecklistQuestion> Map(List<RalmeMex.Entities.ChecklistQuestion> questions);
    }
}
