/*
 * Persists checklist day-percent entities, while its reads and its save work with the model type
 * of the same name.
 */
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface IChecklistDayPercentRepository : IBaseRepository<Entities.ChecklistDayPercent>
    {
        Models.ChecklistDayPercent FindChecklistDayPercentModel();

        Models.ChecklistDayPercent FetchChecklistDayPercent();

        /// <summary>
        /// By default it updates an existing record and also saves related models.
        /// </summary>
        int SaveChecklistDayPercentDetails(Models.ChecklistDayPercent checklistDayPercent, bool updateIfExist = true,
            bool saveRelatedModels = true);
    }
}
