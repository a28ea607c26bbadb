/*
 * Builds the JSON string for the print app. It fills in page and item identifiers from the caller,
 * the app name, token expiry and validation endpoint from settings and session, and the selected
 * environment. It adds a freshly fetched access token and a flag telling whether the login counts
 * as B2C, then serializes the result with Newtonsoft.Json.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common.Core;
using Newtonsoft.Json;
using Prism.Ioc;
using System;
using System.Threading.Tasks;
using static RalmeMex.Common.AppConfig;

namespace RalmeMex.Common.Helpers
{
    /// <summary>
    /// This class contains all the common code related to Print Functionality.
    /// </summary>
    public class PrintDataHelper : IPrintDataHelper
    {
        private readonly IPlatformSettings _platformSettings;
        private readonly ISessionManager _sessionManager;
        private readonly ISecureStorageAsync _secureStorageAsync;
        private readonly IContainerProvider _containerProvider;
        public PrintDataHelper(IPlatformSettings platformSettings, ISessionManager sessionManager, ISecureStorageAsync secureStorageAsync)
        {
            _platformSettings = platformSettings;
            _sessionManager = sessionManager;
            _secureStorageAsync = secureStorageAsync;
            // The container is captured once here; the access token is later fetched from the
            // ISessionManager this container resolves, not from the injected one.
            _containerProvider = PrismHelper.Instance.Container;
        }
        /// <summary>
        /// This method creates Print Data Model
        /// </summary>
        /// <returns>Ip print object model json string</returns>
        public async Task<string> CreatePrintDataModel(string DepartmentId, string DepartmentName, string FoodItemId, string NavigatedFromPageName, string FoodItemName)
        {
            PnpPrintDataModel printObj = new PnpPrintDataModel() {DepartmentId = DepartmentId,DepartmentName = DepartmentName,
                FoodItemId = FoodItemId,NavigatedFromPageName = NavigatedFromPageName,FoodItemName = FoodItemName,App = _platformSettings.MobileApplication.ToString(),
                AccessTokenExpiration =_sessionManager.BearerTokenExpiration,ValidateB2CAccessTokenApi = AppConfig.ServiceConfig.ValidateB2CAccessTokenApi};
            // Result blocks the calling thread until the secure-storage read finishes.
            var loginUrl = _secureStorageAsync.GetAsync("LoginURL").Result;
            var isOkta = (!string.IsNullOrEmpty(loginUrl) && loginUrl != "OktaCustomPage") ? true : false;
            bool isJITB2C = AppConfig.IsJITB2C;
            printObj.Environment = Core.Settings.SelectedEnv;
            printObj.AccessToken = await  _containerProvider.Resolve<ISessionManager>().GetToken();
            // IsB2CLogin is true only when a stored login URL exists, is not "OktaCustomPage", and
            // JIT B2C is off; an empty URL gives false.
            if (isOkta && !isJITB2C)
            {
                printObj.IsB2CLogin = true;
            }
            else
            {
                printObj.IsB2CLogin = false;
            }
            JsonSerializerSettings settings = new JsonSerializerSettings() { Error = (se, ev) => {
                // Marking every error as handled lets serialization skip failing members instead
                // of throwing.
                ev.ErrorContext.Handled = true;
            } };
            return JsonConvert.SerializeObject(printObj, settings);
        }
    }
}
