/*
 * Builds query URLs for training-related endpoints from configured base addresses and fetches
 * their JSON lists through the fluent Rest builder. Both methods add the language code and, when a
 * corporate identifier is assigned in settings, that identifier as a query parameter. The first
 * method returns the response object as received. The second collects nested lists into one flat
 * list inside a success callback.
 */
using Bratero.CustomerAuditApplication.RestServices;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace RalmeMex.DataServices
{
    public class DepartmentTrainingService : IDepartmentTrainingService, IBaseDataService
    {
        public DepartmentTrainingService() { }

        public async Task<List<TrainingDepartment>> GetAllDepartmentsWithTrainings(string languageCode)
        {
            StringBuilder url = new StringBuilder(ServiceConfig.AllDepartmentsWithTrainingsUrl);
            url.Append("?");
            url.Append("languageCode=");
            url.Append(languageCode);
            // The corporate parameter is left out when the setting is null or empty, so the query
            // then carries only the language code.
            if (!string.IsNullOrEmpty(Settings.AssignedCorporateIdentifier))
            {
                url.Append("&corporateAccountIdentifier=" + Settings.AssignedCorporateIdentifier);
            }

            RestResult<List<TrainingDepartment>, List<TrainingDepartment>> response = await Rest.Get<List<TrainingDepartment>>(new Uri(url.ToString()))
                .WithTrackingIndicator("R1023")
                .WithConnectivityPrecheck(true, (res) =>
                {
                })
                .ExecuteAsync(false, 5);
            url.Clear();
            return response.ResultObject;
        }

        public async Task<List<DepartmentTrainingItem>> GetDepartmentTrainings(string languageCode, string departmentName)
        {
            StringBuilder url = new StringBuilder(ServiceConfig.DepartmentTrainingsUrl);
            url.Append("?");
            url.Append("languageCode=");
            url.Append(languageCode);
            url.Append("&areaCodeName=");
            // Only the department name is URL-encoded; the language code and corporate identifier
            // are appended as given.
            url.Append(WebUtility.UrlEncode(departmentName));
            if (!string.IsNullOrEmpty(Settings.AssignedCorporateIdentifier))
            {
                url.Append("&corporateAccountIdentifier=");
                url.Append(Settings.AssignedCorporateIdentifier);
            }

            // string.Format with an empty argument replaces any {0} placeholder in the built URL
            // with nothing.
            Uri requestUri = new Uri(string.Format(url.ToString(), string.Empty));
            // The list stays empty if the success callback never runs, so the caller gets an empty
            // list rather than null.
            List<DepartmentTrainingItem> trainings = new List<DepartmentTrainingItem>();
            await Rest.Get<List<List<DepartmentTrainingItem>>>(requestUri)
                .WithTrackingIndicator("R1024")
                .WithSuccessAction((res) =>
                {
                    // Flattens the nested result in order, so [[a, b], [c]] becomes [a, b, c].
                    foreach (var individualTraining in res.ResultObject)
                    {
                        trainings.AddRange(individualTraining);
                    }
                })
                .ExecuteAsync(false, 5);
            url.Clear();
            return trainings;
        }
    }
}
