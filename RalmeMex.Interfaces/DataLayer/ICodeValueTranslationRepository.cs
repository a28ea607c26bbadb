namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Represents the repository interface to store/retrieve Code Value Translation entity.
    /// </summary>
    public interface ICodeValueTranslationRepository : IBaseRepository<Entities.CodeValueTranslation>
    {
        /// <summary>
        /// Method to fetch Code Value Translation from local database based on Id.
        /// </summary>
        /// <param name="codeValueId">CodeValueTranslation Id</param>
        /// <returns>This method will return the Code Value Translation</returns>
        Entities.CodeValueTranslation FetchCodeValueTranslation(int codeValueId);
    }
}
