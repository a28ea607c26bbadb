/*
 * Posts a completed checklist to an Azure Event Hubs publisher endpoint and returns whether the
 * service answered 201 Created. Before sending, the checklist is changed in place. Its submitter
 * defaults to the current user, application metadata is stamped on it, and a placeholder food item
 * is stripped from each question. Inventory checklists are also rewritten into their product-based
 * shape by the injected conversion service. Progress is reported through logging events (started,
 * created, offline, API exception) and an AlviRel call tracker opened at the start of each
 * submission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using AlviRel.Agent;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using static RalmeMex.Common.AppConfig;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// Sends completed checklists to the event hub and reports the outcome through logging events
    /// and an AlviRel call tracker.
    /// </summary>
    public class EventHubService : IEventHubService
    {
        private readonly ILoggingService _loggingService;
        private readonly IPlatformSettings _platformSettings;
        private readonly IDeviceHelper _deviceHelper;
        private readonly IEventhubChecklistDataConversion _eventhubChecklistDataConversion;
        /// <summary>
        /// Not readonly: each call to SubmitChecklistToEventHubAsync replaces it with a new
        /// tracker, and that tracker is reported only when the try block runs to its end.
        /// </summary>
        private AlviRel.Agent.ICallTracker _alviRelCallTracker;

        public EventHubService(ILoggingService loggingService, IPlatformSettings platformSettings, IDeviceHelper deviceHelper, IEventhubChecklistDataConversion eventhubChecklistData)
        {
            _loggingService = loggingService;
            _platformSettings = platformSettings;
            _deviceHelper = deviceHelper;
            _eventhubChecklistDataConversion = eventhubChecklistData;
        }

        /// <summary>
        /// Returns true only when the POST completes with 201 Created. Any other status, and any
        /// exception thrown while preparing or sending (including one rethrown by the inventory
        /// conversion), yields false after logging.
        /// </summary>
        public async Task<bool> SubmitChecklistToEventHubAsync(Checklist checklist)
        {
            _alviRelCallTracker = Instrumentation.BeginCall("System Action -", "Submitting checklist to event hub", new object[] { checklist });
            var NameSpace = ServiceConfig.SubmitChecklistEvenHubNamespace;
            var EventHub = ServiceConfig.SubmitChecklistEventHubName;

            if (string.IsNullOrEmpty(checklist.SubmittedBy))
            {
                //Fall back to the current user when no submitter is set
                checklist.SubmittedBy = Settings.UserName;
            }
            
            var url = new StringBuilder("https://" + NameSpace + ".servicebus.windows.net/" + EventHub + "/publishers/" + ServiceConfig.SubmitChecklistEventHubPublisher + "/messages");
            try
            {
                var bResult = false;

                // Runs before the inventory conversion because that conversion empties Questions,
                // so cleaning afterwards would find no questions.
                CleanUpSubmittableChecklistIfNeeded(checklist);

                if (checklist.LocalizedListType == "Inventory")
                {
                    // The return value is ignored because the conversion changes this same
                    // checklist, moving its questions into ProductName and clearing Questions; any
                    // exception it rethrows lands in the catch below.
                    _eventhubChecklistDataConversion.InventorySubmitChecklistConversionToEventHubAsync(checklist);
                }
                var newChecklist = new ChecklistList
                {
                    Checklist = checklist
                };

                //Offline Checklist submission started
                _loggingService.SendEvent("Checklist_Submission_Started", newChecklist?.Checklist.InstanceIdentifier.ToString(),
                    Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                // The success action sets bResult through the closure, so bResult stays false
                // whenever the failure action runs instead.
                var result = await Rest.Post<string, ChecklistList>(url.ToString(), newChecklist)
                    .WithTrackingIndicator("R1020").WithConnectivityPrecheck(true, (res) =>
                    {
                        //NO OP
                    }).WithSASAuthorization(ServiceConfig.SubmitChecklistEventHubSas)
                    .WithSuccessCriteria((res) => res.StatusCode == HttpStatusCode.Created)
                    .WithSuccessAction((res) =>
                    {
                        if (res.StatusCode == HttpStatusCode.Created)
                        {
                            //Offline Checklist submission created
                            bResult = true;
                            _loggingService.SendEvent("Checklist_Submission_Created", checklist.InstanceIdentifier.ToString(),
                                Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                        }

                    }).WithFailureAction((res) =>
                    {
                        // Example: a 500 response gives a log line ending "Status Code
                        // InternalServerError for Checklist <area> - <name>" and an event value of
                        // the identifier plus "_InternalServerError", since HttpStatusCode
                        // concatenates as its enum name.
                        _loggingService.Log(new LogRequestModel()
                        {
                            ClassName = GetType().FullName,
                            DeviceId = Settings.DeviceId,
                            LoggingLevel = LoggingLevelEnum.ERROR,
                            UserId = Settings.UserLogin,
                            LogValue = "SubmitChecklistToEventHubAsync returned Status Code " + res.StatusCode + " for Checklist " + checklist.ListArea + " - " + checklist.Name
                        });
                        //Offline Checklist submissin Error
                        _loggingService.SendEvent("Checklist_Submission_Offline", checklist.InstanceIdentifier.ToString() + "_" + res.StatusCode,
                            Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    })
                    .ExecuteAsync();

                _alviRelCallTracker.ReportCallEndedWithReturnValue(bResult);
                url.Clear();
                return bResult;
            }
            catch (Exception e)
            {
                // Connection or conversion errors are logged and reported with the message
                // appended to the identifier, then fall through to return false.
                e.Log(GetType().FullName, "SubmitChecklistToEventHubAsync");
                //Offline Checklist submissin Error
                _loggingService.SendEvent("Checklist_Submission_Api_Exception", checklist.InstanceIdentifier.ToString() + "_" + e.Message, 
                    Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            }
            url.Clear();
            return false;
        }

        // this will remove the "NC" food item if it exists in a checklist
        private void CleanUpSubmittableChecklistIfNeeded(Checklist checklist)
        {
            PerfLogger.StartLog(nameof(EventHubService) + "." + nameof(CleanUpSubmittableChecklistIfNeeded), "Start CleanUpSubmittableChecklistIfNeeded");

            // Stamps the application, version, platform and environment onto the checklist so
            // these travel with the posted payload.
            checklist.ApplicationName = _platformSettings.MobileApplication.ToString();
            checklist.ApplicationVersion = Settings.AppVersion;
            checklist.ApplicationPlatform = _deviceHelper.RuntimePlatform;
            checklist.ApplicationEnvironment = _platformSettings.Environment;

            if (checklist.Questions != null && checklist.Questions.Count > 0)
            {
                foreach (var question in checklist.Questions)
                {
                    // Only the first food item matching FoodItem.DefaultFoodItemIDForPictorial is
                    // removed per question; questions whose FoodItems is null are skipped by the
                    // null-conditional.
                    var noCode = question.FoodItems?.FirstOrDefault(t => t.Id == FoodItem.DefaultFoodItemIDForPictorial);
                    if (noCode != null)
                    {
                        question.FoodItems.Remove(noCode);
                    }
                }
            }

            PerfLogger.EndLog(nameof(EventHubService) + "." + nameof(CleanUpSubmittableChecklistIfNeeded), "End CleanUpSubmittableChecklistIfNeeded");
        }
    }
}
