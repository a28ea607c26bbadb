/*
 * Both calls put the signed-in user's login and the selected language into an escaped query on the
 * checklist API's user terms path, read from the static settings at call time. A failed call or a
 * thrown exception is logged and becomes null or false, so callers never see an exception from
 * here.
 */
using System;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;

namespace RalmeMex.Services
{
    /// <summary>
    /// Reads the terms of use the signed-in user still has to accept (a response without a Url
    /// means none) and records the user's acceptance, through the checklist API's user terms.
    /// </summary>
    public class AcceptTermsOfUseService : IAcceptTermsOfUseService
    {
        private const string UserTermsPath = "/api/userterms";

        /// <summary>
        /// Rebuilt on each read, so it follows a change of login or language; a null value becomes
        /// an empty parameter, and a login such as "a b" goes out as "a%20b".
        /// </summary>
        private static string Query => $"?userLogin={Uri.EscapeDataString(Settings.UserLogin ?? string.Empty)}&languageCode={Uri.EscapeDataString(AppConfig.SelectedLanguageCode ?? string.Empty)}";

        public async Task<AcceptTermsOfUseResponse> GetAcceptTerms()
        {
            try
            {
                var result = await Rest.Get<AcceptTermsOfUseResponse>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + UserTermsPath + Query)
                    .WithTrackingIndicator("R1048")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                return result.RestCallSucceeded ? result.ResultObject : null;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(GetAcceptTerms));
                return null;
            }
        }

        public async Task<bool> AcceptTerms()
        {
            try
            {
                // The user is named only by the query; the body carries the acceptance and
                // modification times in the device's local time.
                var acceptance = new AcceptTermsOfUseResponse
                {
                    AcceptedDate = DateTime.Now,
                    LanguageCode = AppConfig.SelectedLanguageCode,
                    ModifiedDate = DateTime.Now
                };
                var result = await Rest.Post<string, AcceptTermsOfUseResponse>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + UserTermsPath + Query, acceptance)
                    .WithTrackingIndicator("R1050")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                return result.RestCallSucceeded;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(AcceptTerms));
                return false;
            }
        }
    }
}
