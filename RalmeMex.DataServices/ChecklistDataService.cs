/*
 * Keeps the assigned store's local checklist data in step with the checklist API and rebuilds the
 * in-memory expiry alert cache from stored checklists. DownloadChecklistTemplates fetches the
 * templates changed since the last recorded check time and saves them. It then hands the distinct
 * trigger question keys to LoadChildDetails and refreshes translations, and on later runs it also
 * removes templates deleted on the server before recording the new check time.
 * DownloadSubmittedChecklists replaces the scored details table with the server's list and then
 * passes that list to DeleteLocalChecklistsWithElectedFlagZero. PerformChecklistAlertSave rebuilds
 * ChecklistAlertsCache from the repositories and carries over which alerts were already shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Ioc;
using ScoredChecklistDetails = RalmeMex.Entities.ScoredChecklistDetails;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// Keeps the local checklist data of the assigned store in step with the checklist API:
    /// templates (and the ones deleted on the server), child question details, and the submitted
    /// checklists; and builds the expiry alerts of the active checklists.
    /// </summary>
    public class ChecklistDataService : IChecklistDataService
    {
        /// <summary>
        /// Each path is appended to ChecklistAPIBaseAddress, and every request in this class adds
        /// the store and device query from StoreQuery.
        /// </summary>
        private const string TemplatesPath = "/api/Checklist/Templates";
        private const string DeletedTemplatesPath = "/api/Checklist/DeletedTemplates";
        private const string ChildDetailsPath = "/api/Checklist/ChildDetails";
        private const string SubmittedChecklistsPath = "/api/Checklist/SubmittedChecklists";

        private readonly IChecklistRepository _checklistRepository;
        private readonly IScoredChecklistDetailsRepository _scoredChecklistDetailsRepository;
        private readonly IExpiryAlertTemplateRepository _expiryAlertTemplateRepository;

        public ChecklistDataService(IChecklistRepository checklistRepository, IScoredChecklistDetailsRepository scoredChecklistDetailsRepository,
            IExpiryAlertTemplateRepository expiryAlertTemplateRepository)
        {
            _checklistRepository = checklistRepository;
            _scoredChecklistDetailsRepository = scoredChecklistDetailsRepository;
            _expiryAlertTemplateRepository = expiryAlertTemplateRepository;
        }

        /// <summary>
        /// Builds the shared query string. A null store or device identifier becomes an empty
        /// escaped value, so both parameters are always present. With a since time it appends
        /// lastSyncDateTime in the round-trip "o" format, which keeps fractional seconds and any
        /// offset or kind marker, so the server gets the exact instant recorded in settings.
        /// </summary>
        private static string StoreQuery(DateTime? since)
        {
            var query = $"?locationIdentifier={Uri.EscapeDataString(Settings.AssignedStoreIdentifier ?? string.Empty)}&deviceId={Uri.EscapeDataString(Settings.DeviceId ?? string.Empty)}";
            return since.HasValue ? query + "&lastSyncDateTime=" + Uri.EscapeDataString(since.Value.ToString("o")) : query;
        }

        /// <summary>
        /// Downloads the templates changed since the last check with the child questions of their
        /// trigger questions and the translations of their texts, and removes the ones deleted on
        /// the server. Returns false when the templates could not be fetched.
        /// </summary>
        public async Task<bool> DownloadChecklistTemplates(bool shouldDownloadDeptIcons = true)
        {
            PerfLogger.StartLog("ChecklistDataService.DownloadChecklistTemplates", "Start ChecklistDataService.DownloadChecklistTemplates");
            // Taken before any request is made. Changes made on the server while this download
            // runs then fall after the recorded time and are fetched again on the next run instead
            // of being skipped.
            var checkTime = DateTime.Now;
            // Null on the first run, which asks for every template and skips the deleted-template
            // request below.
            var since = Settings.LastListUpdateCheckListServiceMetaDataCheck;
            try
            {
                var templates = await Rest.Get<ChecklistDetailsBase>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + TemplatesPath + StoreQuery(since))
                    .WithTrackingIndicator("R1040")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                // Returning here leaves the check time unchanged, so the next call asks again from
                // the same since value.
                if (!templates.RestCallSucceeded || templates.ResultObject == null)
                {
                    return false;
                }
                DbHelper.SaveChecklistDetails(templates.ResultObject);
                // Duplicate trigger keys are removed, so each key is requested once. Null
                // TriggerQuestions passes null, and LoadChildDetails treats that as nothing to
                // fetch. LoadChildDetails logs its own errors, so a failed child download does not
                // make this method return false.
                await LoadChildDetails(templates.ResultObject.TriggerQuestions?.Select(t => t.TriggerQuestionKey.ToString()).Distinct().ToList());
                // Refreshes translations for the selected language, using the text ids from the
                // template data service. An exception here reaches the catch and returns false
                // before the check time is saved.
                await Settings.Container.Resolve<ITranslationRestService>().NewRefreshTranslations(Settings.AssignedStoreIdentifier, AppConfig.SelectedLanguageCode, Settings.Container.Resolve<ITemplateDataService>().GetCheckListTextId());

                // Only an incremental run has a since time to send, so deletions are checked only
                // then.
                if (since.HasValue)
                {
                    var deleted = await Rest.Get<DeletedListResponse>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + DeletedTemplatesPath + StoreQuery(since))
                        .WithTrackingIndicator("R1041")
                        .WithConnectivityPrecheck()
                        .ExecuteAsync();
                    // A failed or empty deletion response does not stop the run, and the check
                    // time below still advances.
                    if (deleted.RestCallSucceeded && deleted.ResultObject?.InstanceIdentifier != null && deleted.ResultObject.InstanceIdentifier.Count > 0)
                    {
                        DbHelper.DeleteChecklistDetails(deleted.ResultObject);
                    }
                }

                // Recorded only after templates, child details, translations and deletions have
                // all been processed.
                Settings.LastListUpdateCheckListServiceMetaDataCheck = checkTime;
                // Departments are downloaded after the check time is saved. An exception there
                // still returns false, but the templates count as synced from checkTime.
                if (shouldDownloadDeptIcons)
                {
                    await DeviceConfigurationsManager.DownloadDepartments();
                }
                return true;
            }
            catch (Exception e)
            {
                // Errors are logged and reported as false and not rethrown.
                e.Log(GetType().FullName, nameof(DownloadChecklistTemplates));
                return false;
            }
            finally
            {
                // In finally, so every return path closes the performance log opened at the start.
                PerfLogger.EndLog("ChecklistDataService.DownloadChecklistTemplates", "End ChecklistDataService.DownloadChecklistTemplates");
            }
        }

        /// <summary>
        /// Replaces the stored scored checklist details with the server's list for the store.
        /// </summary>
        public async Task DownloadSubmittedChecklists()
        {
            try
            {
                // Passes no since time, so the server always returns the store's full submitted
                // list.
                var result = await Rest.Get<List<ScoredChecklistDetails>>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + SubmittedChecklistsPath + StoreQuery(null))
                    .WithTrackingIndicator("R1042")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                // A failed fetch leaves the stored scored details as they were.
                if (!result.RestCallSucceeded || result.ResultObject == null)
                {
                    return;
                }
                // Deleting everything before inserting makes the table mirror the server list
                // exactly, including entries the server no longer returns. An exception between
                // the two steps is logged by the catch below.
                _scoredChecklistDetailsRepository.DeleteAll();
                _scoredChecklistDetailsRepository.InsertAll(result.ResultObject);
                // Prunes local instances using the same server list that was just stored.
                DeleteLocalChecklistsWithElectedFlagZero(result.ResultObject);
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(DownloadSubmittedChecklists));
            }
        }

        /// <summary>
        /// Removes the local instances (and their answers) of checklists that are no longer
        /// elected.
        /// </summary>
        public void DeleteLocalChecklistsWithElectedFlagZero(List<ScoredChecklistDetails> resultObject)
        {
            // A null list deletes nothing.
            if (resultObject == null)
            {
                return;
            }
            // Only entries that are not elected and carry an instance identifier are handled. For
            // example, an entry with Elected false and identifier X removes local checklist X.
            // Elected entries and entries with no identifier are left alone.
            foreach (var detail in resultObject.Where(d => !d.Elected && !string.IsNullOrEmpty(d.InstanceIdentifier)))
            {
                // Deletes only instances that exist locally; the delete is keyed by the instance
                // identifier as primary key.
                if (_checklistRepository.Find(detail.InstanceIdentifier) != null)
                {
                    _checklistRepository.Delete(detail.InstanceIdentifier, StorageKeyType.PrimaryKey);
                }
            }
        }

        /// <summary>
        /// Builds the expiry alerts of the store's active, unsubmitted checklists from their
        /// templates' lead times. Alerts already shown stay shown.
        /// </summary>
        public void PerformChecklistAlertSave()
        {
            try
            {
                // Alerts already inactive are the ones CheckForChecklistAlerts has shown. Each is
                // keyed as instance identifier plus "/" plus ordinal, for example instance A with
                // ordinal 2 gives "A/2", so the rebuilt alerts can keep that state.
                var shown = (ChecklistAlertsCache.ChecklistAlertList ?? new List<ChecklistAlert>())
                    .Where(a => !a.IsActive).Select(a => a.InstanceIdentifier + "/" + a.ExpiryAlertOrdinal).ToList();
                var alerts = new List<ChecklistAlert>();
                // A null result is treated as no checklists.
                var checklists = _checklistRepository.FindAllForLocation(Settings.AssignedStoreIdentifier, true, false) ?? new List<Models.Checklist>();
                // Only active checklists get alerts. Alerts of checklists that are no longer
                // active vanish when the cache is replaced below.
                foreach (var checklist in checklists.Where(c => c.IsActive))
                {
                    // Each template of the checklist's ListKey yields one alert. A null template
                    // list yields none.
                    foreach (var template in _expiryAlertTemplateRepository.FetchExpiryAlertTemplates(checklist.ListKey) ?? new List<ExpiryAlertTemplate>())
                    {
                        var instanceIdentifier = checklist.InstanceIdentifier.ToString();
                        // AlertTime is the expiry minus the lead time in minutes; for example,
                        // expiry at 17:00 with a 30-minute lead gives 16:30. IsActive is false
                        // when the same instance and ordinal were shown before, so a rebuild never
                        // shows an alert again.
                        alerts.Add(new ChecklistAlert
                        {
                            AlertTime = checklist.ExpirationDateTime.AddMinutes(-template.ExpiryAlertLeadTime),
                            ChecklistName = checklist.Name,
                            ExpirationTime = checklist.ExpirationDateTime,
                            StartTime = checklist.EffectiveDateTime,
                            AreaName = checklist.ListAreaName,
                            InstanceIdentifier = instanceIdentifier,
                            AssociatedMasterIdentifier = checklist.AssociatedMasterChecklistIdentifier,
                            ExpiryAlertOrdinal = template.ExpiryAlertOrdinal,
                            IsActive = !shown.Contains(instanceIdentifier + "/" + template.ExpiryAlertOrdinal)
                        });
                    }
                }
                // Replaces the whole cache, sorted by alert time. If an exception happens first,
                // the previous cache is kept.
                ChecklistAlertsCache.ChecklistAlertList = alerts.OrderBy(a => a.AlertTime).ToList();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(PerformChecklistAlertSave));
            }
        }

        /// <summary>
        /// Downloads and stores the child questions (and their responses, actions and food items)
        /// of the given trigger questions.
        /// </summary>
        public async Task LoadChildDetails(List<string> TriggerObject)
        {
            // Null or empty input sends no request.
            if (TriggerObject == null || TriggerObject.Count == 0)
            {
                return;
            }
            try
            {
                // The trigger keys go as the POST body, and the store query goes in the URL.
                var result = await Rest.Post<ChildDetailBase, List<string>>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + ChildDetailsPath + StoreQuery(null), TriggerObject)
                    .WithTrackingIndicator("R1043")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                // A failed call saves nothing and reports nothing to the caller. Exceptions are
                // logged and not rethrown, so DownloadChecklistTemplates carries on.
                if (result.RestCallSucceeded && result.ResultObject != null)
                {
                    DbHelper.SaveChildDetails(result.ResultObject);
                }
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(LoadChildDetails));
            }
        }
    }
}
