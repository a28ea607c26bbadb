/*
 * Fetches translation data from the REST service and stores it locally through the translation
 * data service, which replaces all existing translations on every successful call. One method
 * POSTs a checklist text-id request to the V2 endpoint with up to two attempts and shows an alert
 * through the network state manager when the last attempt fails. A second method makes the same
 * POST once and also returns the result. A third uses a GET on the older endpoint with the same
 * two-attempt loop and no alert.
 */
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using System;
using System.Text;
using System.Web;

namespace RalmeMex.DataServices.RestLayer
{
    /// <summary>
    ///     Implementation class for translation rest data layer
    /// </summary>
    public class TranslationRestService : ITranslationRestService
    {
        private readonly INetworkStateManager _networkStateManager;
        private readonly ITranslationDataService _translationDataService;

        /// <summary>
        /// Initializes Translation Data Layer
        /// </summary>
        public TranslationRestService(ITranslationDataService translationDataService, INetworkStateManager networkStateManager)
        {
            _networkStateManager = networkStateManager;
            _translationDataService = translationDataService;
        }

        /// <summary>
        /// Updates the translation inside the device
        /// </summary>
        /// <param name="locationIdentifier">The location identifier.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns>Flag indicating success or failure</returns>
        public async Task<bool> NewRefreshTranslations(string locationIdentifier, string languageCode,CheckListTextId TextId)
        {
            // Maximum number of attempts.
            int reTries = 2;

            RestResult<AllTranslations, CheckListTextId> createCheckListResult = null;
            // The language code is mapped to the API culture code before being put into the query
            // string.
            var getTranslationsUrlPath = new StringBuilder(ServiceConfig.GetAllTranslationsV2 + "?locationIdentifier="
                                                            + locationIdentifier + "&languageCode="
                                                            + CultureCodeMapper.GetAPIResourceCultureCode(languageCode));
            var uri = new Uri(getTranslationsUrlPath.ToString());
            // The query is parsed back so a parameter that came through empty can be detected and
            // rewritten below.
            var parmLocationIdentifier = HttpUtility.ParseQueryString(uri.Query).Get("locationIdentifier");
            var parmLanguageCode = HttpUtility.ParseQueryString(uri.Query).Get("languageCode");
            // A missing location value is filled from the argument, and an empty argument falls
            // back to Settings.AssignedStoreIdentifier.
            if (string.IsNullOrEmpty(parmLocationIdentifier) && !string.IsNullOrEmpty(locationIdentifier))
                uri = new Uri(getTranslationsUrlPath.Replace("?locationIdentifier=" + parmLocationIdentifier,
                              "?locationIdentifier=" + locationIdentifier).ToString());
            else if(string.IsNullOrEmpty(locationIdentifier)) {
                uri = new Uri(getTranslationsUrlPath.Replace("?locationIdentifier=" + parmLocationIdentifier,
                              "?locationIdentifier=" + Settings.AssignedStoreIdentifier).ToString());
            }

            // Same repair for the language; an unmapped culture code falls back to
            // AppConfig.SelectedLanguageCode.
            if (string.IsNullOrEmpty(parmLanguageCode) && !string.IsNullOrEmpty(CultureCodeMapper.GetAPIResourceCultureCode(languageCode)))
                uri = new Uri(getTranslationsUrlPath.Replace("&languageCode=" + parmLanguageCode,
                                 "&languageCode=" + CultureCodeMapper.GetAPIResourceCultureCode(languageCode)).ToString());
            else if (string.IsNullOrEmpty(CultureCodeMapper.GetAPIResourceCultureCode(languageCode)))
                uri = new Uri(getTranslationsUrlPath.Replace("&languageCode=" + parmLanguageCode,
                                 "&languageCode=" + AppConfig.SelectedLanguageCode).ToString());

            // Every list on the request is made non-null before posting; a null TextId is left
            // untouched.
            if (TextId != null && TextId.QuestionNotAvailableList == null)
                TextId.QuestionNotAvailableList = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.CorrectiveActions == null)
                TextId.CorrectiveActions = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.ChecklistDetails == null)
                TextId.ChecklistDetails = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.Questions == null)
                TextId.Questions = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.FoodItems == null)
                TextId.FoodItems = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.Departments == null)
                TextId.Departments = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.Responses == null)
                TextId.Responses = new System.Collections.Generic.List<TextIdProperty>();
            if (TextId != null && TextId.Products == null)
                TextId.Products = new System.Collections.Generic.List<TextIdProperty>();

            var req = TextId;

            // An empty location or language returns false without any network call, although
            // TextId has already been filled in above.
            if (string.IsNullOrEmpty(locationIdentifier) || string.IsNullOrEmpty(languageCode))
                return false;

            int reTryCount = 1;
            // Trace: on first-attempt success reTryCount becomes 3, then 4 after the increment,
            // and the loop ends. On failure it goes from 1 to 2 for a second try, then to 3 and
            // stops.
            while (reTryCount <= reTries)
            {
                createCheckListResult =
                        await Rest.Post<AllTranslations, CheckListTextId>(uri, req)
                        .WithTrackingIndicator("R1095")
                        .WithConnectivityPrecheck(true)
                        .WithSuccessAction((res) =>
                        {
                            // The stored translations are replaced only on success, so a failed
                            // attempt leaves the previous ones in place.
                            _translationDataService.ReplaceAllTranslations(res.ResultObject);
                                // At this point, the API call is successful
                            reTryCount = reTries + 1;
                        })
                        .WithFailureAction(async (res) =>
                        {
                                // At this point the API call failed
                            if(reTryCount == reTries)
                            {
                            // Only the second failed attempt raises the alert; the text pairs the
                            // tracking indicator with the numeric HTTP status, such as
                            // "R1095-500".
                            await _networkStateManager.DisplayTranslationsNotFoundAlert(string.Format("{0}-{1}", res.TrackingIndicator, (int)res.StatusCode));
                            }
                           })
                        .ExecuteAsync(true, Convert.ToInt32(ServiceConfig.APIRequestTimeOut));
                reTryCount++;
            }
            // Reflects only the last attempt made.
            return createCheckListResult.RestCallSucceeded;
        }

        /// <summary>
        /// Single attempt with no retry or alert. Returns null when either argument is empty or the
        /// call does not succeed, and otherwise returns the translations it also stored.
        /// </summary>
        public async Task<AllTranslations> FetchTranslations(string locationIdentifier, string languageCode, CheckListTextId TextId)
        {
            AllTranslations allTransResult = null;
            var uri = new Uri(new StringBuilder(ServiceConfig.GetAllTranslationsV2 + "?locationIdentifier="
                                                            + locationIdentifier + "&languageCode="
                                                            + CultureCodeMapper.GetAPIResourceCultureCode(languageCode)).ToString());
            var req = TextId;
            if (string.IsNullOrEmpty(locationIdentifier) || string.IsNullOrEmpty(languageCode))
                return null;

            await Rest.Post<AllTranslations, CheckListTextId>(uri, req)
                        .WithTrackingIndicator("R1095")
                        .WithConnectivityPrecheck(true)
                        .WithSuccessAction((res) =>
                        {
                            // Service call up successfully.
                            _translationDataService.ReplaceAllTranslations(res.ResultObject);
                            // Captured inside the success callback; this is the only path that
                            // sets a non-null result.
                            allTransResult = res.ResultObject;
                        })
                        .ExecuteAsync();
            return allTransResult;
        }


        /// <summary>
        /// Updates the translation inside the device
        /// </summary>
        /// <param name="locationIdentifier">The location identifier.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns>Flag indicating success or failure</returns>
        public async Task<bool> RefreshTranslations(string locationIdentifier, string languageCode)
        {
            // GETs the older endpoint using the same two-attempt loop, with no connectivity
            // precheck and no failure callback, so failures are silent apart from the returned
            // flag.
            int reTries = 2;

            RestResult<AllTranslations, AllTranslations> createCheckListResult = null;
            var getTranslationsUrlPath = new StringBuilder(ServiceConfig.GetAllTranslations + "?locationIdentifier="
                                                            + locationIdentifier + "&languageCode="
                                                            + CultureCodeMapper.GetAPIResourceCultureCode(languageCode));
            
            int reTryCount = 1;
            while (reTryCount <= reTries)
            {
                // On success the callback pushes reTryCount past reTries, so the increment below
                // ends the loop.
                createCheckListResult =
                        await Rest.Get<AllTranslations>(getTranslationsUrlPath.ToString())
                        .WithTrackingIndicator("R1068")
                        .WithSuccessAction((res) =>
                        {
                            _translationDataService.ReplaceAllTranslations(res.ResultObject);
                                // At this point, the API call is successful
                            reTryCount = reTries + 1;
                        })
                        .ExecuteAsync();
                reTryCount++;
            }
            getTranslationsUrlPath.Clear();
            // Reports whether the last attempt succeeded.
            return createCheckListResult.RestCallSucceeded;
        }
    }
}
