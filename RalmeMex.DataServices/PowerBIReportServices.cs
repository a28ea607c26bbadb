/*
 * Returns the JSON used to embed a Power BI report for a report id and language, preferring a copy
 * held by the session manager. A stored copy is reused only when it parses, has not expired in
 * UTC, and matches both the requested language code and the currently assigned store. Otherwise
 * the report is fetched over REST and passed to SerializePowerBIObject. That method builds a fresh
 * model with the store id, a language/locale split and a market type, fills the placeholders, and
 * writes the JSON back through the session manager so a later call can reuse it.
 */
using System;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Interfaces;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Models;
using Newtonsoft.Json;
using RalmeMex.DataServices.Helpers;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Entities;
using Rest = Bratero.CustomerAuditApplication.RestServices.Rest;
using Bratero.CustomerAuditApplication.RestServices;
using Prism.Ioc;

namespace RalmeMex.DataServices
{
    public class PowerBIReportServices : IPowerBIReportService
    {
        /// <summary>
        /// Acts as the cache for serialized report JSON: it is read by the requested report id and
        /// written under the response's embedded report id.
        /// </summary>
        readonly ISessionManager _sessionManager;
        readonly ILoggingService _loggingService;

        public PowerBIReportServices(ISessionManager sessionManager, ILoggingService loggingService)
        {
            _sessionManager = sessionManager;
            _loggingService = loggingService;


        }
        /// <summary>
        /// The userName argument is not read; the request URL takes the user name from Settings.
        /// </summary>
        public async Task<string> GetEmbededPowerBIDataV2(string reportId, string userName, string languageCode)
        {
            var powerBIEmbdeddata = string.Empty;
            PowerBIReportModel cachedReport = new PowerBIReportModel();
            try
            {
                powerBIEmbdeddata = await _sessionManager.FetchPowerbiManagerreportdataV2(reportId);
                if (!string.IsNullOrEmpty(powerBIEmbdeddata))
                {
                    cachedReport = JsonConvert.DeserializeObject<PowerBIReportModel>(powerBIEmbdeddata);
                    // Example: expiration 10:00 UTC, now 09:59, cached "en-US" equal to the
                    // requested code, same store, so the cached string returns as is; a switch to
                    // "fr-FR" or to another store refetches.
                    if (cachedReport != null && DateTime.UtcNow < cachedReport.EmdededExpiration && cachedReport.EmbedReportLangunagecode == languageCode && cachedReport.EmbedServiceLocationId == Settings.AssignedStoreIdentifier)
                    {
                        Utility.APPDLOGSendEvent("System Action -", "Loading report - " + cachedReport.EmbedReportName + " - " + reportId);
                        _loggingService.SendEvent("EMBEDEDREPORT_REPORTID",cachedReport.EmbedServiceLocationId, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                        _loggingService.SendEvent("EMBEDEDREPORT_LOCID", cachedReport.EmbededReportId, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                        return powerBIEmbdeddata;
                    }
                    
                }
                
                try
                {
                    // Parameters are appended to the configured base without a separator or
                    // encoding, so the base must already end where a query parameter can begin.
                    var url = string.Concat(ServiceConfig.PowerBILoginURLV2, "reportId=", reportId, "&userName=", Settings.UserName, "&languageCode=", languageCode);
                    // Clears the cached JSON that failed the check, so a failed fetch returns an
                    // empty string rather than stale data.
                    powerBIEmbdeddata = string.Empty;

                    // Only the success action assigns the captured local; the failure action does
                    // nothing, leaving it empty.
                    await Rest.Get<PowerBIReportModel>(new Uri(url)).WithTrackingIndicator("R1114")
                                                  .WithFailureAction((restResult) =>
                                               {
                                               })
                                                  .WithSuccessAction(async (restResult) =>
                                              {
                                                  // The store id is read from Settings when the
                                                  // response is handled, and becomes the store the
                                                  // next cache check compares against.
                                                  powerBIEmbdeddata = await SerializePowerBIObject(restResult.ResultObject, Settings.AssignedStoreIdentifier, languageCode);
                                              }).ExecuteAsync(false, 5);

                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, "GetEmbededPowerBIData - Error fetching Getting Embeded Power BI DATA");
                }
                return powerBIEmbdeddata;
            }
            catch (Exception)
            {
                // Null is returned only for an exception outside the inner try, such as malformed
                // cached JSON; fetch errors give an empty string.
                return null;
            }
        }
        /// <summary>
        /// Copies the response into a new model, serializes it and stores the result; it returns an
        /// empty string if the response is null or any step throws.
        /// </summary>
        private async Task<string> SerializePowerBIObject(PowerBIReportModel powerBIReportModel, string aAssignedservielocationID, string aReportlangunage)
        {
            var pwrbimanagerreport = new PowerBIReportModel();
            var powerBIEmbdeddata = string.Empty;

            try
            {
                if (powerBIReportModel != null)
                {
                    pwrbimanagerreport.EmbededAccessToken = powerBIReportModel.EmbededAccessToken;
                    pwrbimanagerreport.EmdededExpiration = powerBIReportModel.EmdededExpiration;
                    pwrbimanagerreport.EmbededUrl = powerBIReportModel.EmbededUrl;
                    // A null report name or report id throws here, and the catch then returns an
                    // empty string with nothing stored.
                    pwrbimanagerreport.EmbedReportName = powerBIReportModel.EmbedReportName.Replace("'", string.Empty);
                    pwrbimanagerreport.EmbededReportId = powerBIReportModel.EmbededReportId.ToString();
                    pwrbimanagerreport.EmbedServiceLocationId = aAssignedservielocationID;
                    pwrbimanagerreport.EmbedReportLangunagecode = powerBIReportModel.EmbedReportLangunagecode;
                    string[] braekarrayvalues = null;
                    // Example: response "es-MX" with requested "en-US" splits the response; an
                    // equal or hyphenless response code falls back to the requested code;
                    // requested "en" alone sets no language or locale.
                    if (!string.IsNullOrEmpty(pwrbimanagerreport.EmbedReportLangunagecode) && pwrbimanagerreport.EmbedReportLangunagecode != aReportlangunage && pwrbimanagerreport.EmbedReportLangunagecode.Contains("-"))
                    {
                        braekarrayvalues = pwrbimanagerreport.EmbedReportLangunagecode.Split('-');
                    }
                    else if (aReportlangunage.Contains("-"))
                    {
                        braekarrayvalues = aReportlangunage.Split('-');
                    }
                    // Only the first two pieces are used, so "zh-Hant-TW" gives language "zh" and
                    // locale "Hant".
                    if (braekarrayvalues != null && braekarrayvalues.Length >= 2)
                    {
                        pwrbimanagerreport.EmbedLanguage = braekarrayvalues[0];
                        pwrbimanagerreport.EmbedFormatLocale = braekarrayvalues[1];
                    }
                    var platformSettings = Settings.Container.Resolve<IPlatformSettings>();

                    if (platformSettings?.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.QSRAudits)
                    {
                        pwrbimanagerreport.EmbedMarketType = "QSR".ToUpper();
                    }
                    else
                    {
                        pwrbimanagerreport.EmbedMarketType = "FRS".ToUpper();
                    }
                    pwrbimanagerreport.filterConfiguration = powerBIReportModel.filterConfiguration;
                    pwrbimanagerreport.layoutConfiguration = powerBIReportModel.layoutConfiguration;
                    powerBIEmbdeddata = JsonConvert.SerializeObject(pwrbimanagerreport);
                    // Placeholders are replaced throughout the serialized text, including the
                    // filter and layout configuration, using the response's raw language code
                    // rather than the split parts.
                    powerBIEmbdeddata = powerBIEmbdeddata.Replace("@Locale", powerBIReportModel.EmbedReportLangunagecode);
                    powerBIEmbdeddata = powerBIEmbdeddata.Replace("@ServiceLocationId", aAssignedservielocationID);

                    _loggingService.SendEvent("EMBEDEDREPORT_REPORTID", pwrbimanagerreport.EmbedServiceLocationId, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    _loggingService.SendEvent("EMBEDEDREPORT_LOCID", pwrbimanagerreport.EmbededReportId, Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                    // Cache hits depend on this embedded report id matching the reportId later
                    // passed to GetEmbededPowerBIDataV2.
                    await _sessionManager.UpdatePowerBIDataV2(pwrbimanagerreport.EmbededReportId, powerBIEmbdeddata);


                }

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "SerializePowerBIObject - Error Serialize the Embeded Power BI DATA");
            }
            return powerBIEmbdeddata;
        }


    }
}
