/*
 * Calls report endpoints by URL. One downloads a checklist report as a string from parameter
 * values, and the other fetches area checklist metadata.
 */
using RalmeMex.Models;
using RalmeMex.Models.DownloadReport;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.RestLayer
{
    public interface IDownloadReportRestService
    {
        Task<string> DownloadChecklistReportAsync(string url, List<ParameterValue> parameters);

        /// <summary>
        /// Method downloads the latest area checklist metadata
        /// </summary>
        Task<ChecklistAreaMetadata> DownloadAreaChecklistMetadataAsync(string url);
    }
}
