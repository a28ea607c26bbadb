using RalmeMex.Common.Enums;
using System.Collections.Generic;
using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// The base type is the entity, but fetch and save use Models types. The last sync time is
    /// stored as a string per language code. SaveLanguageLastSyncDateTime reports success as a
    /// bool, and list saves return a TransactionStatus.
    /// </summary>
    public interface ILanguageLocalisationRepository : IBaseRepository<LocalizedAppConstantLanguage>
    {
        /// <summary>
        /// Fetch Localisation Laguages.
        /// </summary>
        List<Models.LocalizedAppConstantLanguage> FetchLocalisationLanguages();

        /// <summary>
        /// Save LocalisationLaguages.
        /// </summary>
        /// <param name="localizedAppConstantLanguages">localizedAppConstantLanguages</param>
        TransactionStatus SaveLocalisationLanguages(List<RalmeMex.Models.LocalizedAppConstantLanguage> localizedAppConstantLanguages);

        /// <summary>
        /// Fetch Language Last Sync Date from Spark. for e.g. "CheckForStaticChanges"
        /// </summary>
        /// <param name="LanguageCode">LanguageCode</param>
        string FetchLanguageLastSyncDateTime(string LanguageCode);

        /// <summary>
        ///  Save Language Last Sync Date.
        /// </summary>
        /// <param name="languageCode">languageCode</param>
        /// <param name="lastSyncDateTime">lastSyncDateTime</param>
        bool SaveLanguageLastSyncDateTime(string languageCode, string lastSyncDateTime);
    }
}
