using RalmeMex.Models;

namespace RalmeMex.Interfaces.Mappers
{
    /// <summary>
    /// Contains methods to map checklist model and checklist entity.
    /// </summary>
    public interface IChecklistMapper
    {
        /// <summary>
        /// Maps the specified model to checklist entity.
        /// </summary>
        /// <param name="model">Object of the Checklist model.</param>
        /// <returns>Checklist entity</returns>
        RalmeMex.Entities.Checklist Map(Models.Checklist model);

        /// <summary>
        /// Maps the specified entities to checklist models.
        /// </summary>
        /// <param name="entities">List of Checklist entities.</param>
        /// <param name="fetchRelatedModels">Whether to fetch related models</param>
        /// <returns>Checklist models</returns>
        System.Collections.Generic.List<Models.Checklist> Map(System.Collections.Generic.List<RalmeMex.Entities.Checklist> entities, bool fetchRelatedModels = false);

        /// <summary>
        /// Maps the checklist entity to checklist model.
        /// </summary>
        /// <param name="entity">Checklist entity.</param>
        /// <param name="fetchRelatedTable">A flag value indicating whether to fetch related entities from database.</param>
        /// <param name="fetchReviews">Whether to fetch reviews</param>
        /// <returns>
        /// Returns the checklist model
        /// </returns>
        Models.Checklist Map(RalmeMex.Entities.Checklist entity, bool fetchRelatedTable = true, bool fetchReviews = true);
    }
}
