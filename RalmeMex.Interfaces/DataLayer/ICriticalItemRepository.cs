using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Adds model-based Upsert and Delete alongside the entity-based members of the base
    /// repository.
    /// </summary>
    public interface ICriticalItemRepository
    : IBaseRepository<Entities.CriticalItemCorrectiveAction>
    {
        /// <summary>
        /// Method to save the CriticalItemCorrectiveAction in local database.
        /// </summary>
        /// <param name="criticalItem">CriticalItemCorrectiveAction model</param>
        void Upsert(Models.CriticalItemCorrectiveAction criticalItem);

        /// <summary>
        /// Method to remove the CriticalItemCorrectiveAction from local database.
        /// </summary>
        /// <param name="criticalItem">CriticalItemCorrectiveAction model</param>
        void Delete(Models.CriticalItemCorrectiveAction criticalItem);
    }
}
