namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Represents the repository interface to store/retrieve TextValueTranslation entity.
    /// </summary>
    public interface ITextValueTranslationRepository : IBaseRepository<Entities.TextValueTranslation>
    {
        /// <summary>
        /// Method to fetch text value translation from local database based on Id.
        /// </summary>
        /// <param name="textId">TextValue Id</param>
        /// <returns>This method will return the text value translation</returns>
        Entities.TextValueTranslation FetchTextTranslation(int textId);
    }
}
