/*
 * Downloads checklist data over REST. One method reads area checklist metadata with a GET; the
 * other posts report parameters and returns the raw response body. Both go through the shared Rest
 * builder, log any exception under this class's full name, and return an empty value instead of
 * letting the exception reach the caller.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;

using static RalmeMex.Common.AppConfig;
using RalmeMex.Entities;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Models.DownloadReport;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.DataServices.RestLayer
{
    public class DownloadReportRestService : IDownloadReportRestService
    {
        public DownloadReportRestService()
        {
        }
        /// <summary>
        /// The result is the typed ResultObject of the GET response, read once ExecuteAsync
        /// completes.
        /// </summary>
        public async Task<ChecklistAreaMetadata> DownloadAreaChecklistMetadataAsync(string url)
        {
            bool _isSuccessfull = false;
            try
            {
                return (await Rest.Get<ChecklistAreaMetadata>(new Uri(url)).WithTrackingIndicator("R1111")
                   .WithSuccessAction((res) =>
                   {
                       if (res.ResultContent.Length > 3)
                       {
                           _isSuccessfull = true;
                       }
                   })
                   .ExecuteAsync(true, 360)).ResultObject;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, "DownloadAreaChecklistMetadataAsync - Failed to download Metadata");
            }
            // Reached only after an exception, so callers get a new, default-initialized
            // ChecklistAreaMetadata rather than null.
            return new ChecklistAreaMetadata();
        }

        /// <summary>
        /// Posts the parameter list as the request body and returns ResultContent, the raw response
        /// text, rather than the deserialized ResultObject.
        /// </summary>
        public async Task<string> DownloadChecklistReportAsync(string url, List<ParameterValue> parameters)
        {
            string resultString = "";
            bool _isSuccessfull = false;
            try
            {
                return (await Rest.Post<string, List<ParameterValue>>(new Uri(url), parameters)
                    .WithTrackingIndicator("R1111")
                    .WithSuccessAction((res) =>
                    {
                        if (res.ResultContent.Length > 3)
                        {
                            _isSuccessfull = true;
                        }
                    })
                    .ExecuteAsync(true, 360)).ResultContent;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, "DownloadChecklistReportAsync - Failed to download report");
            }
            // Still the empty string here, so a failed download yields "" rather than null.
            return resultString;
        }

    }

}
