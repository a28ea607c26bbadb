using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Upsert takes a CITraining model; the base members use the CITraining entity.
    /// </summary>
    public interface ICriticalItemTrainingsRepository: IBaseRepository<Entities.CITraining>
    {
        /// <summary>
        /// Method to save the CriticalItemTraining data in local database.
        /// </summary>
        /// <param name="ciTraining">CriticalItmemTraining model</param>
        void Upsert(Models.CITraining ciTraining);
    }
}
