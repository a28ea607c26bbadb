namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Provides methods for mapping response options.
    /// </summary>
    public interface IResponseOptionsMapper
    {
        /// <summary>
        /// Maps the model to corresponding entity.
        /// </summary>
        /// <param name="model">Response option model</param>
        /// <returns>
        /// Returns the response option entity
        /// </returns>
        Entities.QuestionResponseOption Map(Models.QuestionResponseOption model);

        /// <summary>
        /// Maps the entity to corresponding model.
        /// </summary>
        /// <param name="entity">Response option entity</param>
        /// <param name="fetchRelatedTable">Whether to fetch related data</param>
        /// <param name="forCurrentLanguageOnly">Whether to fetch translations for only the current language compared to fetching for all languages</param>
        /// <returns>
        /// Returns the response option model
        /// </returns>
        Models.QuestionResponseOption Map(Entities.QuestionResponseOption entity,
            bool fetchRelatedTable = true,
            bool forCurrentLanguageOnly = true);
    }
}
