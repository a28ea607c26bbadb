using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.RestLayer
{
    /// <summary>
    /// Every call takes the full API url from the caller. Login page languages use their own
    /// LoginPageLanguages type, while the other language calls return LocalizedAppConstantLanguage
    /// lists, including GetReportLanguageCode.
    /// </summary>
    public interface ILanguageRestService : IBaseDataService
    {
        /// <summary>
        /// Get list of LocalisationLanguages.
        /// </summary>
        /// <param name="url">LocalisationLanguages API url</param>
        Task<List<LocalizedAppConstantLanguage>> GetActiveLanguagesRestCall(string url);

        /// <summary>
        /// Get Report Language Code from API.
        /// </summary>
        /// <param name="url">LocalisationLanguages API url</param>
        /// <param name="selectedLanguage">SelectedLanguage</param>
        Task<List<LocalizedAppConstantLanguage>> GetReportLanguageCode(string url, string selectedLanguage);

        /// <summary>
        /// Get Latest Resoucrce for language.
        /// </summary>
        /// <param name="url">LocalisationResource API url</param>
        Task<List<LocalizedAppConstant>> GetLatestResourceforLanguage(string url);

        /// <summary>
        /// Get list of LocalisationLanguages for login page.
        /// </summary>
        /// <param name="url">LocalisationLanguages API url</param>
        Task<List<LoginPageLanguages>> GetLoginLanguagesRestCall(string url);
    }
}
