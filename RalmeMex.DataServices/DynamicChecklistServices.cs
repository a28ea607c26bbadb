/*
 * Asks the server whether a food item's temperature readings need a corrective action, and fetches
 * that action's text. Each method builds a query string from `Settings` values and its parameters.
 * It reads the body only on HTTP 200 and returns false or null otherwise. `ResetCancellationToken`
 * replaces the exposed token source with a fresh one each time it is called.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RalmeMex.DataServices
{
    public class DynamicChecklistServices : IDynamicChecklistServices
    {
        private ILoggingService _loggingService;
        public CancellationTokenSource CancellationToken { get; private set; }

        public void ResetCancellationToken()
        {
            CancellationToken = new CancellationTokenSource();
        }

        public DynamicChecklistServices(ILoggingService loggingService)
        {
            _loggingService = loggingService;
        }
        /// <summary>
        /// The query carries `Settings.AssignedCorporateAccountId`, `foodItemID` as FoodItemId,
        /// `tempQuestionsCount` as RunSize and `prefTempRange` as AmountPassed. A null `foodItemID`
        /// appends nothing, leaving `FoodItemId=` empty.
        /// </summary>
        public async Task<bool> GetIsCorrectiveActionRequired(int corporateAccountID, int? foodItemID, int tempQuestionsCount, int prefTempRange)
        {
            bool IsCorrectiveActionRequired = false;
            StringBuilder url = new StringBuilder(ServiceConfig.GetIsFoodItemCorrectiveActionRequired);
            url.Append("?CorporateAccountId=");
            url.Append(Settings.AssignedCorporateAccountId);
            url.Append("&FoodItemId=");
            url.Append(foodItemID);
            url.Append("&RunSize=");
            url.Append(tempQuestionsCount);
            url.Append("&AmountPassed=");
            url.Append(prefTempRange);
            await Rest.Get<object>(url.ToString())
                .WithTrackingIndicator("R1075")
                .WithStatusResponse(System.Net.HttpStatusCode.OK, async res =>
                {
                    // The body stream is stored as the result object, and `ResultContent` is then
                    // read from it.
                    res.ResultObject = await res.ResponseMessage.Content.ReadAsStreamAsync();
                    if (res?.ResultContent != null)
                    {
                        // `Convert.ToBoolean` accepts "true" or "false" in any letter case; other
                        // text throws a `FormatException`.
                        IsCorrectiveActionRequired = Convert.ToBoolean(res.ResultContent);
                    }
                })
                .ExecuteAsync();
            url.Clear();

            return IsCorrectiveActionRequired;
        }

        public async Task<DynamicChecklistCorrectiveAction> GetDynamicChecklistCorrectiveAction(int? foodItemID, int tempQuestionsCount, Decimal tempDiff, string type)
        {
            StringBuilder url = new StringBuilder(ServiceConfig.GetFoodItemCorrectiveAction);
            url.Append("?CorporateAccountId=");
            url.Append(Settings.AssignedCorporateAccountId);
            url.Append("&FoodItemId=");
            url.Append(foodItemID);
            url.Append("&TempDiff=");
            // Invariant culture keeps a dot decimal separator, e.g. 2.5 is sent as "2.5" and not
            // "2,5" under a comma-decimal culture.
            url.Append(tempDiff.ToString(CultureInfo.InvariantCulture));
            url.Append("&Type=");
            url.Append(type);
            url.Append("&RunSize=");
            url.Append(tempQuestionsCount);
            url.Append("&LanguageCode=");
            url.Append(Settings.SelectedCulture);
          
            DynamicChecklistCorrectiveAction dynamicCorrectiveAction = null;
            await Rest.Get<object>(url.ToString())
                .WithTrackingIndicator("R1077")
                .WithStatusResponse(System.Net.HttpStatusCode.OK, async res =>
                {
                    res.ResultObject = await res.ResponseMessage.Content.ReadAsStreamAsync();
                    // Logs the raw response alongside the temperature difference it was requested
                    // for.
                    _loggingService.SendEvent("Best burger GetFoodItemCorrectiveAction Api Response  ", $"API-Response:{res.ResultContent}  ForTempDiff={tempDiff}", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    if (res?.ResultContent != null)
                    {
                        dynamicCorrectiveAction = JsonConvert.DeserializeObject<DynamicChecklistCorrectiveAction>(res.ResultContent);
                    }
                    if (dynamicCorrectiveAction != null)
                    {
                        // An action counts as dynamic only when its ID is positive; an ID of 0
                        // gives false. The display text is copied from `CorrectiveAction`.
                        dynamicCorrectiveAction.IsDynamicCorrectiveAction = dynamicCorrectiveAction.FoodItemCorrectiveActionId > 0;
                        dynamicCorrectiveAction.CorrectiveActionText = dynamicCorrectiveAction.CorrectiveAction;
                    }
                })
                .ExecuteAsync();
            url.Clear();

            // Null when the response was not 200 or its content was null.
            return dynamicCorrectiveAction;
        }
    }
}
