using System.Collections.Generic;
using RalmeMex.Entities.DownloadReport;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface IChecklistNameRepository
    {
        /// <summary>
        ///     Fetch the list of checklist names from DB
        /// </summary>
        /// <param name="checklistAreaNames">List of checklist area names</param>
        /// <param name="languageCode">Code for language the names to be translated to</param>
        /// <returns>List of checklist names</returns>
        List<ChecklistName> FetchChecklistNames(List<Models.DownloadReport.ChecklistAreaName> checklistAreaNames, string languageCode);

        /// <summary>
        ///     Save checklist names and translations to DB
        /// </summary>
        /// <param name="checklistNames">List of checklist names</param>
        bool SaveChecklistNames(List<ChecklistName> checklistNames);

        /// <summary>
        /// Takes only a language code. The overload above also takes area names typed from
        /// Models.DownloadReport, while results use Entities.DownloadReport.
        /// </summary>
        List<ChecklistName> FetchChecklistNames(string languageCode);
    }
}
