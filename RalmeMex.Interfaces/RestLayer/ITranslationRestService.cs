using RalmeMex.Entities;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.RestLayer
{
    /// <summary>
    /// Provides methods for data downloads from download controller.
    /// </summary>
    public interface ITranslationRestService
    {
        /// <summary>
        /// This method will be called for checking the local translation version and making a restcall to get the latest translation version.
        /// </summary>
        /// <param name="locationIdentifier">The devices location identifier</param>
        /// <param name="languageCode">The language that the user has setup for the checklist display.</param>
        Task<bool> RefreshTranslations(string locationIdentifier, string languageCode);

        /// <summary>
        /// A variant of RefreshTranslations that also takes the checklist text ids.
        /// </summary>
        Task<bool> NewRefreshTranslations(string locationIdentifier, string languageCode, CheckListTextId TextId);

        /// <summary>
        /// Returns the translations themselves rather than a bool;
        /// ITranslationDataService.ReplaceAllTranslations accepts this AllTranslations type.
        /// </summary>
        Task<AllTranslations> FetchTranslations(string locationIdentifier, string languageCode, CheckListTextId TextId);
    }
}
