using System.Collections.Generic;
using RalmeMex.Entities.DownloadReport;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Does not extend IBaseRepository. Area names are fetched per language and saved as a list,
    /// and a bool reports the save result.
    /// </summary>
    public interface IChecklistAreaNameRepository
    {
        /// <summary>
        ///     Fetch the list of checklist area names from DB
        /// </summary>
        /// <param name="languageCode">Code for language the area names to be translated to</param>
        /// <returns>List of checklist area names</returns>
        List<ChecklistAreaName> FetchAreaNames(string languageCode);

        /// <summary>
        ///     Save checklist area name and translations to DB
        /// </summary>
        /// <param name="checklistAreaNames">List of checklist area names</param>
        bool SaveAreaNames(List<ChecklistAreaName> checklistAreaNames);
    }
}
