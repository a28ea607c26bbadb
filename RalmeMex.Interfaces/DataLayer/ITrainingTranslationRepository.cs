using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Looks up one translation by training id, separately from the base repository's members.
    /// </summary>
    public interface ITrainingTranslationRepository: IBaseRepository<Entities.TrainingTranslation>
    {
        /// <summary>
        /// Method to fetch the existing training translation object from DB
        /// </summary>
        /// <param name="trainingId">Training Id</param>
        /// <returns>
        /// Returns the object of Training Translation
        /// </returns>
        Entities.TrainingTranslation FetchTrainingTranslation(int trainingId);
    }
}
