using RalmeMex.Models;
using RalmeMex.Models.DownloadReport;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// The Async methods work over the network, while the Fetch methods read the local database.
    /// DownloadSaveChecklistReportAsync returns false when the report is not downloaded.
    /// FetchChecklistNames has three overloads, and the parameterless one covers only checklists
    /// that have created reports.
    /// </summary>
    public interface IDownloadReportService
    {
        /// <summary>
        ///     Calls the appropriate methods to download and save the checklist area names metadata
        /// </summary>
        /// <param name="url">Report url</param>
        /// <returns>Task</returns>
        Task DownloadSaveAreaChecklistMetadataAsync(string url);

        /// <summary>
        ///     Downloads the area checklist metadata
        /// </summary>
        /// <param name="url">Report url</param>
        /// <returns>Task</returns>
        Task<ChecklistAreaMetadata> DownloadAreaChecklistMetadataAsync(string url);

        /// <summary>
        /// Calls the rest service to help download report.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="reportFormat"></param>
        /// <returns>Boolean True if report is successfully downloaded, false otherwise</returns>
        Task<bool> DownloadSaveChecklistReportAsync(
            string url,
            List<ParameterValue> parameters,
            string reportFormat);

        /// <summary>
        ///     Fetch the list of checklist area names from DB
        /// </summary>
        /// <returns>List of checklist area names</returns>
        List<ChecklistAreaName> FetchChecklistAreaNames();

        /// <summary>
        ///     Fetch the list of checklist names from DB
        /// </summary>
        /// <param name="checklistAreaNames">List of checklist area names</param>
        /// <returns>List of checklist names</returns>
        List<ChecklistName> FetchChecklistNames(List<ChecklistAreaName> checklistAreaNames);

        /// <summary>
        ///     Fetch checklist names for created reports
        /// </summary>
        /// <returns>List of checklist names and corresponding checklist area name</returns>
        List<ChecklistName> FetchChecklistNames();
    }
}
