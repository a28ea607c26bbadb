using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces
{
    /// <summary>
    /// DefaultLanguages fetches languages from the API, while FetchActiveLanguages reads the ones
    /// saved locally. Static resources are refreshed per language code, and the login page has its
    /// own refresh path. UpdateResourceFile is synchronous, unlike the other members.
    /// </summary>
    public interface ILanguageService : IBaseDataService
    {
        /// <summary>
        /// To Save Default Languages fetching from API
        /// </summary>
        Task<List<LocalizedAppConstantLanguage>> DefaultLanguages();

        /// <summary>
        /// Returns the locally saved active languages.
        /// </summary>
        Task<List<LocalizedAppConstantLanguage>> FetchActiveLanguages();

        /// <summary>
        /// To Update Static Resource Resx by fetching Languages from API 
        /// </summary>
        /// <param name="languageCode">LanguageCode for fetching Resources</param>
        Task<bool> UpdateStaticResourcesForLanguage(string languageCode);

        /// <summary>
        /// To Fetch Static Resource Values for a language.
        /// </summary>
        Task<List<LocalizedAppConstant>> FetchStaticResourceValues(string languageCode);

        /// <summary>
        /// Update Resource File.
        /// </summary>
        /// <param name="resourceData">ResourceData like keys and value</param>
        /// <param name="resourcePath">ResourcePath</param>
        bool UpdateResourceFile(Dictionary<string, string> resourceData, string resourcePath);

        /// <summary>
        /// Update Dynamic StaticResource.
        /// </summary>
        /// <param name="languageCode">LanguageCode</param>
        Task<bool> UpdateStaticResourcesForLoginPage(string languageCode);
    }
}
