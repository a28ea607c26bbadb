using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Upsert takes a model, while the base repository works on the entity type.
    /// </summary>
    public interface ICorrectiveActionResponseRepository : IBaseRepository<Entities.CorrectiveActionResponse>
    {
        /// <summary>
        /// Method to create the CorrectiveActionResponse in local database.
        /// </summary>
        /// <param name="correctiveActionResponse">CorrectiveActionResponse model</param>
        void Upsert(Models.CorrectiveActionResponse correctiveActionResponse);
    }
}
