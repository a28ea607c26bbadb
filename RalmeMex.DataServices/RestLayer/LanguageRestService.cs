/*
 * Fetches language lists and localized resource values from the server over REST. Every method
 * follows the same pattern. It sends a GET through the shared Rest builder with its own tracking
 * indicator. A success action copies the deserialized list into a local only when the response
 * body is longer than three characters. A catch logs any exception. Callers therefore get null
 * both when the request throws and when the body is too short, and they must check for null rather
 * than for an empty list.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using static RalmeMex.Common.Constants;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.RestLayer;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;
using System.Threading.Tasks;
using RalmeMex.Common.ExtensionMethods;
using Newtonsoft.Json.Linq;
using System.Text;

namespace RalmeMex.DataServices.RestLayer
{
    public class LanguageRestService : ILanguageRestService, IBaseDataService
    {
        public async Task<List<LocalizedAppConstantLanguage>> GetActiveLanguagesRestCall(string url)
        {
            // Stays null unless the success action runs with a body longer than three characters.
            List<LocalizedAppConstantLanguage> ActiveLanguageList = null;
            try
            {
                await Rest.Get<List<LocalizedAppConstantLanguage>>(new Uri(url))
                .WithTrackingIndicator("R1090")
                .WithSuccessAction((res) =>
                {
                    // The length test skips near-empty bodies. An empty JSON array "[]" is two
                    // characters, so the list stays null instead of becoming an empty list.
                    if (res.ResultContent.Length > 3)
                    {
                        ActiveLanguageList = res.ResultObject;
                    }
                })
                .ExecuteAsync();
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, "GetActiveLanguagesRestCall - Error fetching Active language list");
            }
            // Null when the request threw or when the success action did not assign a list.
            return ActiveLanguageList;
        }


        public async Task<List<LoginPageLanguages>> GetLoginLanguagesRestCall(string url)
        {
            // Same null-unless-assigned rule as the active language list above.
            List<LoginPageLanguages> LanguageList = null;
            try
            {
                await Rest.Get<List<LoginPageLanguages>>(new Uri(url))
                .WithTrackingIndicator("R1122")
                .WithSuccessAction((res) =>
                {
                    if (res.ResultContent.Length > 3)
                    {
                        LanguageList = res.ResultObject;
                    }
                })
                .ExecuteAsync();
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, "GetActiveLanguagesRestCall - Error fetching Active language list");
            }
            return LanguageList;
        }

        public async Task<List<LocalizedAppConstantLanguage>> GetReportLanguageCode(string reporturl, string selectedLanguage)
        {
            List<LocalizedAppConstantLanguage> ResourceLanguageCode = null;
            try
            {
                // The query is built as reporturl?GetReportingLangCode=selectedLanguage. With
                // reporturl "base" and selectedLanguage "en", the string passed to Uri is
                // "base?GetReportingLangCode=en".
                await Rest.Get<List<LocalizedAppConstantLanguage>>(new Uri(new StringBuilder(string.Format("{0}?{1}={2}", reporturl, "GetReportingLangCode", selectedLanguage)).ToString()))
                .WithTrackingIndicator("R1108")
                .WithSuccessAction((res) =>
                {
                    if (res.ResultContent.Length > 3)
                    {
                        ResourceLanguageCode = res.ResultObject;
                    }
                })
                .ExecuteAsync();
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, "GetReportLanguageCodeRestCall - Error fetching Reportlanguage Code");
            }
            // Null under the same conditions as the other calls: an exception, or no body longer
            // than three characters.
            return ResourceLanguageCode;
        }

        /// <summary>
        /// Returns the resource key/value entries served at url, or null under the same conditions
        /// as the other calls.
        /// </summary>
        public async Task<List<LocalizedAppConstant>> GetLatestResourceforLanguage(string url)
        {
            List<LocalizedAppConstant> UpdatedKeyValues = null;
            try
            {
                await Rest.Get<List<LocalizedAppConstant>>(new Uri(url))
                .WithTrackingIndicator("R1094")
                .WithSuccessAction((res) =>
                {
                    if (res.ResultContent.Length > 3)
                    {
                        UpdatedKeyValues = res.ResultObject;
                    }
                })
                .ExecuteAsync();
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, "GetLatestResourceforLanguage - Error fetching Updated static resource values");
            }
            return UpdatedKeyValues;
        }
    }
}
