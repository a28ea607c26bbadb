/*
 * Builds the checklist views of a department dashboard by combining checklist templates from the
 * data service, checklist instances from the local repository and checklist histories cached as
 * JSON in the application properties. Each summary path loads templates and instances, turns
 * qualifying instances into history headers within a 24-hour window, merges cached entries not
 * already held locally, and hands all of it to the header model generator before sorting. Badge
 * counts follow the same path with lighter headers and then trim and count the available list. The
 * alert path derives available and upcoming checklists and attaches their expiry alerts. The role,
 * the checklist service and a scratch workflow template are kept in fields that later calls
 * overwrite.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;
using Xamarin.Forms;
using ApiService = RalmeMex.Interfaces.Services.IDataServices;
using Association = Bratero.CustomerAuditApplication;
using ChecklistTemplateMapper = RalmeMex.DataServices.Mappers.ChecklistTemplateMapper;
using ExpiryAlertTemplateMapper = RalmeMex.DataServices.Mappers.ExpiryAlertTemplateMapper;
using ExpirationStatus = RalmeMex.Common.ExpirationStatus;
using MasterChecklistRecurrenceType = RalmeMex.Common.ChecklistRecurrenceType;
using SubmissionStatus = RalmeMex.Common.SubmissionStatus;
using Department = RalmeMex.Models.Department;
using FoodItem = RalmeMex.Models.FoodItem;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.DataServices
{
    public class DepartmentChecklistsManagementService : IDepartmentChecklistsManagementService
    {
        /// <summary>
        /// Application property key holding a JSON array of checklist entities; every reader
        /// deserializes it afresh, so flags set on the deserialized objects do not change what is
        /// stored under the key.
        /// </summary>
        private const string ChecklistHistoriesWithIdsKey = "ChecklistHistoryWithIds2";
        /// <summary>
        /// Area name of the manager department: DeriveDepartments leaves it out of the online
        /// department list, and DeriveDepartmentChecklists uses it when a manager asks without
        /// naming a department.
        /// </summary>
        private const string ManagerDepartmentName = "DEPARTMENT_NAME_MANAGER";
        /// <summary>
        /// Area name of the offline department: the only department DeriveDepartments returns after
        /// a long offline spell, excluded from daily pending checklists, and compared ignoring case
        /// in the expired-history rule of DeriveHistoricalSummaryFromLocalInstances.
        /// </summary>
        private const string OfflineDepartmentName = "DEPARTMENT_NAME_OFFLINE";
        /// <summary>
        /// Length of the history window: an entry submitted at 09:00 stays in history until 09:00
        /// the next day, and SavedSynced or CompleteExpired entries may instead stay until 24 hours
        /// after their expiration.
        /// </summary>
        private const int HistoryChecklistExpirationHours = 24;

        private readonly ITranslationService _translationService;
        private readonly ITranslationDataService _translationDataService;
        private readonly ITemplateService _templateService;
        private readonly IChecklistHeaderModelGenerator _checklistHeaderModelGenerator;
        private readonly IChecklistRepository _checklistInstanceStorageService;
        private readonly IDepartmentsRepository _checklistDepartmentsStorageService;
        /// <summary>
        /// Role of the latest DeriveDepartments, DeriveDepartmentChecklists or
        /// GetDailyPendingChecklistsAsync call; each of them overwrites it.
        /// </summary>
        private ChecklistRole _checklistRole;
        private readonly ApiService _dataServices;
        /// <summary>
        /// Starts as the injected service but is replaced by the argument of
        /// DeriveDepartmentChecklists or DeriveOfflineChecklists, so GetDailyPendingChecklistsAsync
        /// passes whichever of those was set last.
        /// </summary>
        private IChecklistService _checklistService;
        /// <summary>
        /// Scratch template created on first need and reused for every workflow item afterwards;
        /// each use overwrites FoodItemId, BatchNumber and Name before the generator reads it.
        /// </summary>
        private ChecklistTemplate _checklistTemplate;
        private ChecklistMapper _checklistMapper;

        public DepartmentChecklistsManagementService(ITranslationService translationService, IChecklistHeaderModelGenerator checklistHeaderModelGenerator, IChecklistRepository checklistInstanceStorageService, IDepartmentsRepository checklistDepartmentsStorageService, ITemplateService templateService, ApiService dataServices, ITranslationDataService translationDataService, IChecklistService checklistService)
        {
            _translationService = translationService;
            _checklistHeaderModelGenerator = checklistHeaderModelGenerator;
            _checklistInstanceStorageService = checklistInstanceStorageService;
            _checklistDepartmentsStorageService = checklistDepartmentsStorageService;
            _templateService = templateService;
            _dataServices = dataServices;
            _translationDataService = translationDataService;
            _checklistService = checklistService;
            _checklistMapper = new ChecklistMapper(null);
        }

        /// <summary>
        /// Chooses the dashboard departments: while AppConfig reports the app has not been offline
        /// longer than its threshold, every stored department except the manager and offline ones;
        /// otherwise only the offline department from the active departments. The role is stored in
        /// the field for later calls.
        /// </summary>
        public async Task<List<Department>> DeriveDepartments(ChecklistRole role)
        {
            _checklistRole = role;
            // Cached histories are read only to collect their area text ids; the result is null
            // when the key is absent.
            var localChecklistHistories = Application.Current.Properties.ContainsKey(ChecklistHistoriesWithIdsKey) ? JsonConvert.DeserializeObject<List<Entities.Checklist>>(Convert.ToString(Application.Current.Properties[ChecklistHistoriesWithIdsKey])) : null;
            int[] areaTextIds = null;
            if (localChecklistHistories != null && localChecklistHistories.Count > 0)
            {
                // Distinct keeps each area once, e.g. histories in areas 5, 5 and 8 give [5, 8];
                // with no histories the array stays null.
                areaTextIds = localChecklistHistories.Select(x => x.ListAreaTextId).Distinct().ToArray();
            }

            if (!AppConfig.IsAppOfflineMoreThanTweleveHours)
            {
                return _checklistDepartmentsStorageService.FindAllDepartmentModels().Where(d => d.ListAreaName != ManagerDepartmentName && d.ListAreaName != OfflineDepartmentName)?.ToList();
            }
            else
            {
                // The cached area ids are passed only here; the online branch above does not use
                // them.
                var departments = _checklistDepartmentsStorageService.FindAllActiveDepartments(areaTextIds);
                return departments?.Where(d => d.ListAreaName == OfflineDepartmentName)?.ToList();
            }

        }

        /// <summary>
        /// Updating the Department object with count and time status.
        /// This is used to show badge and time status icons in the dashboard
        /// </summary>
        /// <param name="role"></param>
        /// <param name="department"></param>
        public void GetBadgeCount(ChecklistRole role, Department department)
        {
            // Templates, local instances and history headers are fetched in this order because the
            // history step filters the local instances just loaded.
            List<ChecklistTemplate> checklistTemplatesForDepartment = GetChecklistTemplatesForDepartmentBadgeCount(role, department.ListAreaName);
            List<Entities.Checklist> localInstances = GetLocalChecklistsForDepartmentBadgeCount(role, department.ListAreaName);
            List<ChecklistHeaderModel> historicalChecklistHeaders = DeriveHistoricalSummaryFromForDepartmentBadgeCount(role, localInstances, department.ListAreaName);
            //check if checklist count for department is greater than 0 or if there are any history checklists to display under tiles
            ChecklistSummaryModel departmentChecklistSummaryModel = _checklistHeaderModelGenerator.GenerateChecklistSummaryModel(checklistTemplatesForDepartment, department.ListAreaName, localInstances, historicalChecklistHeaders);


            // Overwrites Count, and TimeStatus when Count is positive, on the caller's department
            // object.
            SetDepartmentCountAndStatus(department, departmentChecklistSummaryModel);
        }
        private List<Entities.Checklist> GetLocalChecklistsForDepartmentBadgeCount(ChecklistRole role, string listAreaName)
        {
            // The repository receives the role as its description string, not the enum value.
            return _checklistInstanceStorageService.GetCheckListForDepartmentBadgeCount(role.GetDescription(), listAreaName);
        }

        /// <summary>
        /// Function return checklist list templates for department
        /// </summary>
        /// <param name="role"></param>
        /// <param name="listAreaName"></param>
        /// <returns></returns>
        private List<ChecklistTemplate> GetChecklistTemplatesForDepartmentBadgeCount(ChecklistRole role, string listAreaName)
        {
            return _dataServices.GetAssociateChecklistTemplatesForBadgeCount(role, listAreaName);
        }

        /// <summary>
        /// Deriving historical checklists from local instances and stored checklist histories
        /// </summary>
        /// <param name="checklistRole"></param>
        /// <param name="localInstances"></param>
        /// <param name="departmentName"></param>
        /// <returns></returns>
        private List<ChecklistHeaderModel> DeriveHistoricalSummaryFromForDepartmentBadgeCount(ChecklistRole checklistRole, List<Entities.Checklist> localInstances, string departmentName = null)
        {
            // Badge-count variant of history derivation: it builds bare headers without
            // translation lookups or name resolution, which is enough for
            // SetDepartmentCountAndStatus to match history against available checklists by master
            // id.
            var historyHeaders = new List<ChecklistHeaderModel>();

            // An instance is history when submitted or saved and either submitted within 24 hours
            // or, for SavedSynced, expired within 24 hours; e.g. a SavedSynced entry submitted 30
            // hours ago that expired 10 hours ago still qualifies.
            var orderedTempLocalInstances = localInstances?.Where(c => (c.IsSubmitted || (c.SubmissionStatus == SubmissionStatus.Saved.ToString() || c.SubmissionStatus == SubmissionStatus.SavedSynced.ToString()))
                                                          && (DateTime.Now <= c.SubmittedDeviceTime.AddHours(HistoryChecklistExpirationHours)
                                                             || (c.SubmissionStatus == SubmissionStatus.SavedSynced.ToString() && DateTime.Now <= c.ExpirationDateTime.AddHours(HistoryChecklistExpirationHours)))).OrderBy(c => c.SubmittedServerTime)?.ToList();

            // The local instance ids let the cache lookup skip checklists already present locally,
            // so a checklist is not counted twice.
            var localHistoryIds = new HashSet<Guid>(orderedTempLocalInstances?.Select(i => Guid.Parse(i.InstanceIdentifier)));
            var fromStore = GetHistoricalChecklistsFromOtherDevices2(checklistRole, departmentName, localHistoryIds);

            //deriving history checklist header from other check list instances
            if (ExtensionMethods.IsNotNullAndCountNotZero<Entities.Checklist>(fromStore))
            {
                // Cached entries are appended after the local ones, so they keep the cache order
                // rather than the server-time order.
                orderedTempLocalInstances.AddRange(fromStore);
            }


            if (orderedTempLocalInstances != null)
            {
                foreach (var item in orderedTempLocalInstances)
                {
                    // Name, ListType and LocalInstanceId are not set here; only ids, dates and
                    // flags are copied.
                    var header = new ChecklistHeaderModel(AppConfig.SelectedLanguageCode)
                    {
                        NameTextId = item.NameTextId,
                        ListTypeCodeValueId = item.ListTypeCodeValueId,
                        ListAreaTextId = item.ListAreaTextId,
                        ListAreaName = item.ListAreaName,
                        EffectiveDate = item.EffectiveDateTime,
                        ExpirationDate = item.ExpirationDateTime,
                        SubmittedDate = item.SubmittedDeviceTime,
                        IsOptional = item.IsOptional,
                        ChecklistRecurrenceType = GetChecklistRecurranceInstanceType(item.ChecklistRecurranceType),
                        MasterChecklistId = item.AssociatedMasterChecklistIdentifier,
                        IsCompliant = item.IsCompliant,
                        IsHistoryChecklist = true,
                    };

                    // The window test is repeated for every entry, which also applies it to the
                    // cached entries appended above, whose own filter only checks the submit time.
                    if (DateTime.Now <= item.SubmittedDeviceTime.AddHours(HistoryChecklistExpirationHours)
                       || (item.SubmissionStatus == SubmissionStatus.SavedSynced.ToString() && DateTime.Now <= item.ExpirationDateTime.AddHours(HistoryChecklistExpirationHours)))
                    {
                        //adding to history stack
                        historyHeaders.Add(header);
                    }
                }
            }
            return historyHeaders;
        }

       

        

        /// <summary>
        /// Drops optional checklists and those whose master id already appears in history, counts
        /// the rest and rates urgency: any Overdue wins over any DueToday, else None. E.g. three
        /// available where one is optional and one matches history gives Count 1. With Count 0 the
        /// previous TimeStatus is left as it was.
        /// </summary>
        private static void SetDepartmentCountAndStatus(Department department, ChecklistSummaryModel departmentChecklistSummaryModel)
        {
            departmentChecklistSummaryModel.AvailableChecklists = departmentChecklistSummaryModel.AvailableChecklists
                .Where(x => !x.IsOptional && !departmentChecklistSummaryModel.HistoryChecklist.Any(y => x.MasterChecklistId == y.MasterChecklistId))
                .ToList();


            department.Count = departmentChecklistSummaryModel.AvailableChecklists.Count();
            if (department.Count > 0)
            {
                if (departmentChecklistSummaryModel.AvailableChecklists.Any(h => h.ChecklistTimeStatus == TimeStatus.Overdue))
                {
                    department.TimeStatus = TimeStatus.Overdue;
                }
                else if (departmentChecklistSummaryModel.AvailableChecklists.Any(h => h.ChecklistTimeStatus == TimeStatus.DueToday))
                {
                    department.TimeStatus = TimeStatus.DueToday;
                }
                else
                {
                    department.TimeStatus = TimeStatus.None;
                }
            }
        }



        /// <summary>
        /// Builds the full summary for one department; with no department a manager gets the
        /// manager department and any other role an empty name, which is passed to the template and
        /// instance lookups as is.
        /// </summary>
        public ChecklistSummaryModel DeriveDepartmentChecklists(ChecklistRole checklistRole, IChecklistService checklistService, Department department = null)
        {
            PerfLogger.StartLog("DepartmentChecklistsManagementService.DeriveDepartmentChecklists", "Start DepartmentChecklistsManagementService.DeriveDepartmentChecklists");
            _checklistRole = checklistRole;
            _checklistService = checklistService;

            string departmentName = department == null ? (checklistRole == ChecklistRole.Manager ? ManagerDepartmentName : string.Empty) : department.ListAreaName;

            // The template lookup picks associate or manager templates by role, while the instance
            // lookup maps any non-associate role to the manager's checklists.
            List<ChecklistTemplate> checklistTemplatesForDepartment = GetChecklistTemplatesForDepartment(checklistRole, departmentName);
            List<Entities.Checklist> localInstances = GetLocalChecklistsForDepartment(checklistRole, departmentName);
            List<ChecklistHeaderModel> historicalChecklistHeaders = DeriveHistoricalSummaryFromLocalInstances(checklistRole, localInstances, departmentName);
            //check if checklist count for department is greater than 0 or if there are any history checklists to display under tiles
            ChecklistSummaryModel departmentChecklistSummaryModel = _checklistHeaderModelGenerator.GenerateChecklistSummaryModel(checklistTemplatesForDepartment, departmentName, localInstances, historicalChecklistHeaders);
            // History headers are appended before sorting so SortChecklistHeaderModels orders them
            // newest first together with any entries the generator put there.
            departmentChecklistSummaryModel.HistoryChecklist.AddRange(historicalChecklistHeaders);

            SortChecklistHeaderModels(departmentChecklistSummaryModel);
            PerfLogger.EndLog("DepartmentChecklistsManagementService.DeriveDepartmentChecklists", "End DepartmentChecklistsManagementService.DeriveDepartmentChecklists", false);
            return departmentChecklistSummaryModel;
        }

        /// <summary>
        /// Offline variant: uses the offline templates and the department's instances regardless of
        /// role. Passing a null role to the history step makes the cached-history lookup return an
        /// empty list, so only local instances can become history.
        /// </summary>
        public ChecklistSummaryModel DeriveOfflineChecklists(IChecklistService checklistService, string listAreaName)
        {
            PerfLogger.StartLog("DepartmentChecklistsManagementService.DeriveDepartmentChecklists", "Start DepartmentChecklistsManagementService.DeriveDepartmentChecklists");
            _checklistService = checklistService;

            List<ChecklistTemplate> checklistTemplatesForDepartment = GetOfflineTemplates();

            List<Entities.Checklist> localInstances = GetLocalChecklistsForDepartmentWithoutRole(listAreaName);
            List<ChecklistHeaderModel> historicalChecklistHeaders = DeriveHistoricalSummaryFromLocalInstances(null, localInstances, listAreaName);
            //check if checklist count for department is greater than 0 or if there are any history checklists to display under tiles
            ChecklistSummaryModel departmentChecklistSummaryModel = _checklistHeaderModelGenerator.GenerateChecklistSummaryModel(checklistTemplatesForDepartment, listAreaName, localInstances, historicalChecklistHeaders);
            departmentChecklistSummaryModel.HistoryChecklist.AddRange(historicalChecklistHeaders);

            SortChecklistHeaderModels(departmentChecklistSummaryModel);
            PerfLogger.EndLog("DepartmentChecklistsManagementService.DeriveDepartmentChecklists", "End DepartmentChecklistsManagementService.DeriveDepartmentChecklists", false);

            return departmentChecklistSummaryModel;
        }

        /// <summary>
        /// Sort Available,Upcoming and History Checklist Header Models
        /// </summary>
        /// <param name="departmentChecklistSummaryModel"></param>
        private static void SortChecklistHeaderModels(ChecklistSummaryModel departmentChecklistSummaryModel)
        {
            // Each list is sorted and reassigned in turn; if a comparison throws, the exception is
            // logged and swallowed, leaving lists not yet reached in their original order.
            try
            {
                if (departmentChecklistSummaryModel == null)
                    return;

                // Available by soonest expiry, upcoming by soonest start, history by latest
                // submission, with the name breaking ties in each.
                departmentChecklistSummaryModel.AvailableChecklists = departmentChecklistSummaryModel.AvailableChecklists?.OrderBy(c => c.ExpirationDate).ThenBy(c => c.Name).ToList();
                departmentChecklistSummaryModel.UpcomingChecklists = departmentChecklistSummaryModel.UpcomingChecklists?.OrderBy(c => c.EffectiveDate).ThenBy(c => c.Name).ToList();
                departmentChecklistSummaryModel.HistoryChecklist = departmentChecklistSummaryModel.HistoryChecklist?.OrderByDescending(c => c.SubmittedDate).ThenBy(c => c.Name).ToList();
            }
            catch (Exception ex)
            {
                ex.Log("DepartmentChecklistManangementService", "SortChecklistHeaderModels", ex.StackTrace);
            }
        }

        /// <summary>
        /// Collects checklists that can raise expiry alerts: associate data always, plus the
        /// manager's when the role is Manager. Only templates with DisplayExpiryAlert set and at
        /// least one expiry alert are used, and the result gets its alerts reloaded from the
        /// template service.
        /// </summary>
        public List<Models.Checklist> DeriveChecklistsForAlerts(ChecklistRole role)
        {
            var availableChecklistsDerivatives = new AvailableChecklistsDerivatives();

            List<Models.Checklist> availableChecklists = new List<Models.Checklist>();
            var checklistTemplates = this.GetChecklistTemplates(ChecklistRole.Associate, true)?.Where(c => c.DisplayExpiryAlert == true && ExtensionMethods.IsNotNullAndCountNotZero(c.ExpiryAlert))?.ToList();
            // Because && binds tighter than ||, this keeps submitted Completed instances and every
            // Saved instance, submitted or not.
            var localInstances = this.GetLocalChecklists(ChecklistRole.Associate)?.Where(c => c.IsSubmitted && c.SubmissionStatus == SubmissionStatus.Completed.ToString() || c.SubmissionStatus == SubmissionStatus.Saved.ToString())?.ToList();
            if (role == ChecklistRole.Manager)
            {
                checklistTemplates.AddRange(this.GetChecklistTemplates(ChecklistRole.Manager, true)?.Where(c => c.DisplayExpiryAlert == true && ExtensionMethods.IsNotNullAndCountNotZero(c.ExpiryAlert))?.ToList());
                localInstances.AddRange(this.GetLocalChecklists(ChecklistRole.Manager)?.Where(c => c.IsSubmitted && c.SubmissionStatus == SubmissionStatus.Completed.ToString() || c.SubmissionStatus == SubmissionStatus.Saved.ToString())?.ToList());
            }

            //Code to filter Alerts based on history checklist
            if (Application.Current.Properties.ContainsKey(ChecklistHistoriesWithIdsKey))
            {
                // Templates whose id matches the master id of any cached history entry are
                // removed, one pass per entry, so checklists present in the cached history raise
                // no alert.
                var checklistHistroies = JsonConvert.DeserializeObject<List<Entities.Checklist>>(Application.Current.Properties[ChecklistHistoriesWithIdsKey].ToString());

                if (checklistHistroies != null)
                {
                    foreach (var submit in checklistHistroies)
                    {
                        checklistTemplates = checklistTemplates?.Where(e => e.InstanceIdentifier.ToString() != submit.AssociatedMasterChecklistIdentifier.ToString())?.ToList();
                    }
                }
            }



            // Instance-based entries come first, then template-based ones that are given the
            // instance list, then upcoming ones derived from the same templates.
            availableChecklists = availableChecklistsDerivatives.FromInstances(localInstances, checklistTemplates, localInstances);
            availableChecklists?.AddRange(availableChecklistsDerivatives.FromChecklistTemplates(availableChecklists, checklistTemplates, localInstances));

            var upcomingChecklistRecurrenceDevivatives = new UpcomingChecklistDerivatives();
            var upcomingTemplates = upcomingChecklistRecurrenceDevivatives.FromChecklistTemplates(checklistTemplates);
            availableChecklists?.AddRange(ChecklistTemplateMapper.MapChecklistTemplates(upcomingTemplates));

            // Duplicates by InstanceIdentifier are collapsed keeping the first, so an
            // instance-based entry wins over a template or upcoming entry with the same id.
            availableChecklists = availableChecklists?.GroupBy(c => c.InstanceIdentifier).Select(g => g.First()).ToList();

            // Captured once before the loop, so the removal below also drops each submitted entry
            // itself, since it shares its own master id and expiry.
            var submittedChecklists = availableChecklists?.Where(a => a.IsSubmitted).ToList() ?? new List<Models.Checklist>();

            if (ExtensionMethods.IsNotNullAndCountNotZero<Models.Checklist>(submittedChecklists))
            {
                foreach (var submittedChecklist in submittedChecklists)
                {
                    // An entry is dropped only if it shares both the master checklist and the
                    // expiry time with a submitted checklist.
                    availableChecklists = availableChecklists?.Where(i => i.AssociatedMasterChecklistIdentifier != submittedChecklist.AssociatedMasterChecklistIdentifier || i.ExpirationDateTime != submittedChecklist.ExpirationDateTime).ToList() ?? new List<Models.Checklist>();
                }
            }
            if (ExtensionMethods.IsNotNullAndCountNotZero<Models.Checklist>(availableChecklists))
            {
                ApplyExpiryAlerts(availableChecklists);
            }
            return availableChecklists;
        }

        /// <summary>
        /// Replaces each checklist's ExpiryAlert with the alerts loaded by its ListKey, making one
        /// template-service query per checklist.
        /// </summary>
        private void ApplyExpiryAlerts(List<Models.Checklist> checklists)
        {
            if (checklists == null)
            {
                return;
            }

            PerfLogger.StartLog("DepartmentChecklistsManagementService.ApplyExpiryAlerts", "Start DepartmentChecklistsManagementService.ApplyExpiryAlerts");
            foreach (var checklist in checklists)
            {
                var expiryAlertsFromDb = _templateService.GetExpiryAlertTemplates(checklist.ListKey);
                var expiryAlerts = ExpiryAlertTemplateMapper.MapExpiryAlertTemplates(expiryAlertsFromDb);
                checklist.ExpiryAlert = expiryAlerts;
            }
            PerfLogger.EndLog("DepartmentChecklistsManagementService.ApplyExpiryAlerts", "End DepartmentChecklistsManagementService.ApplyExpiryAlerts", false);

        }
        /// <summary>
        /// Lists non-optional checklists due before tomorrow for the associate role across all
        /// departments: available and upcoming are merged, the offline department is excluded, and
        /// results are grouped by area name.
        /// </summary>
        public IEnumerable<IGrouping<string, ChecklistHeaderModel>> GetDailyPendingChecklistsAsync()
        {
            _checklistRole = ChecklistRole.Associate;
            var checklistSummaryModel = DeriveDepartmentChecklists(_checklistRole, _checklistService);
            var pendingChecklistGroupByArea = checklistSummaryModel.AvailableChecklists;
            // AddRange extends the summary's own AvailableChecklists list rather than a copy.
            pendingChecklistGroupByArea.AddRange(checklistSummaryModel.UpcomingChecklists);

            // ExpirationDate < Today + 1 day keeps anything expiring before midnight tonight, e.g.
            // 23:59 today is kept and 00:00 tomorrow is not; sorting by area text first yields
            // groups in area-text order, since GroupBy keeps first-appearance order.
            return pendingChecklistGroupByArea?.Where(t => (!t.IsOptional && t.ListAreaName != OfflineDepartmentName) && t.ExpirationDate < DateTime.Today.AddDays(1))?.OrderBy(x => x.ListAreaText).GroupBy(x => x.ListAreaName);
        }

        /// <summary>
        /// Full history derivation used by the department and offline summaries: filters local
        /// instances, merges cached entries for the role, and builds translated headers with
        /// resolved names, auto-submit flags and workflow names.
        /// </summary>
        private List<ChecklistHeaderModel> DeriveHistoricalSummaryFromLocalInstances(ChecklistRole? checklistRole, List<Entities.Checklist> localInstances, string departmentName = null)
        {
            var historyHeaders = new List<ChecklistHeaderModel>();

            // Besides submitted or saved instances, expired instances outside the offline
            // department count too. The second condition reads as submitted within 24 hours, or
            // SavedSynced/CompleteExpired and expired within 24 hours, since && binds tighter than
            // ||; e.g. a CompleteExpired instance that expired 5 hours ago qualifies through the
            // expiration window.
            var orderedTempLocalInstances = localInstances?.Where(c => (c.IsSubmitted || (c.SubmissionStatus == SubmissionStatus.Saved.ToString() || c.SubmissionStatus == SubmissionStatus.SavedSynced.ToString())
                                                          || (!string.Equals(c.ListAreaName, OfflineDepartmentName, StringComparison.OrdinalIgnoreCase) && c.IsExpired))
                                                          && (DateTime.Now <= c.SubmittedDeviceTime.AddHours(HistoryChecklistExpirationHours)
                                                             || (c.SubmissionStatus == SubmissionStatus.SavedSynced.ToString() || c.SubmissionStatus == SubmissionStatus.CompleteExpired.ToString()) && DateTime.Now <= c.ExpirationDateTime.AddHours(HistoryChecklistExpirationHours)))
                                                        .OrderBy(c => c.SubmittedServerTime)?.ToList();

            var localHistoryIds = new HashSet<Guid>(orderedTempLocalInstances?.Select(i => Guid.Parse(i.InstanceIdentifier)));
            var fromStore = GetHistoricalChecklistsFromOtherDevices2(checklistRole, departmentName, localHistoryIds);

            //deriving history checklist header from other check list instances
            if (ExtensionMethods.IsNotNullAndCountNotZero<Entities.Checklist>(fromStore))
            {
                orderedTempLocalInstances.AddRange(fromStore);
            }


            if (orderedTempLocalInstances != null)
            {
                foreach (var item in orderedTempLocalInstances)
                {
                    var header = GenerateHeader(item);
                    // ResolveName runs before the workflow step so the response-based title
                    // becomes the base name handed to the generator.
                    ResolveName(header);
                    header.IsCompliant = item.IsCompliant;
                    // GetHistoricalChecklistsFromOtherDevices2 sets NotSaved on each cached entry,
                    // so those headers get PullFromStorageUrl true.
                    header.PullFromStorageUrl = item.NotSaved;
                    header.MasterChecklistId = item.AssociatedMasterChecklistIdentifier;
                    header.SubmittedDate = item.SubmittedDeviceTime;
                    // A CompleteExpired entry shows its expiration as the submitted date, which
                    // also decides its place in the newest-first history order.
                    if (item.SubmissionStatus == SubmissionStatus.CompleteExpired.ToString())
                    {
                        header.SubmittedDate = item.ExpirationDateTime;
                    }
                    header.LocalInstanceId = item.InstanceIdentifier.ToString();
                    header.IsHistoryChecklist = true;
                    header.StorageURL = item.StorageURL;
                    header.IsExpired = item.IsExpired;

                    // CompleteExpired is always auto-submitted; otherwise SavedSynced or an
                    // ExpiredSubmitted expiration status marks it.
                    if (item.SubmissionStatus == SubmissionStatus.CompleteExpired.ToString())
                    {
                        header.IsAutoSubmitted = true;
                    }
                    else
                    {
                        header.IsAutoSubmitted = (item.SubmissionStatus == SubmissionStatus.SavedSynced.ToString()) || item.ExpirationStatus == ExpirationStatus.ExpiredSubmitted.ToString();
                    }
                    header.ChecklistState = item.State;
                    // Renaming applies only to checklists without an RTM detail and with positive
                    // WorkFlowId and FoodItemId; null ids count as 0 through GetValueOrDefault and
                    // skip it.
                    if (!item.RtmDetailId.HasValue)
                    {
                        if (item.WorkFlowId.GetValueOrDefault() > 0)
                        {
                            if (item.FoodItemId.GetValueOrDefault() > 0)
                            {
                                _checklistTemplate = _checklistTemplate ?? new ChecklistTemplate();
                                _checklistTemplate.FoodItemId = item.FoodItemId;
                                _checklistTemplate.BatchNumber = item.BatchNumber;
                                _checklistTemplate.Name = header.Name;// will override the value later
                                header.Name = _checklistHeaderModelGenerator.UpdateChecklistNameForWorkflow(_checklistTemplate);
                            }
                        }
                    }
                    // Same window as the filter's second condition, so it mainly acts on the
                    // cached entries appended above.
                    if (DateTime.Now <= item.SubmittedDeviceTime.AddHours(HistoryChecklistExpirationHours)
                        || (item.SubmissionStatus == SubmissionStatus.SavedSynced.ToString() || item.SubmissionStatus == SubmissionStatus.CompleteExpired.ToString())
                           && DateTime.Now <= item.ExpirationDateTime.AddHours(HistoryChecklistExpirationHours))
                    {
                        //adding to history stack
                        historyHeaders.Add(header);
                    }
                }
            }
            return historyHeaders;
        }

        /// <summary>
        /// Overload for model checklists: keeps submitted or saved instances that are not expired,
        /// with no 24-hour window, no cached-history merge and no auto-submit or workflow handling.
        /// </summary>
        private async Task<List<ChecklistHeaderModel>> DeriveHistoricalSummaryFromLocalInstances(List<Models.Checklist> localInstances, string departmentName = null)
        {
            var historyHeaders = new List<ChecklistHeaderModel>();

            var orderedTempLocalInstances = localInstances
                                            ?.Where(c => (c.IsSubmitted
                                                            || (c.SubmissionStatus == SubmissionStatus.Saved.ToString()
                                                                || c.SubmissionStatus == SubmissionStatus.SavedSynced.ToString()))
                                                         && !c.IsExpired)
                                            .OrderBy(c => c.SubmittedServerTime)
                                            ?.ToList();

            var localHistoryIds = new HashSet<Guid>(orderedTempLocalInstances?.Select(i => i.InstanceIdentifier));


            if (orderedTempLocalInstances != null)
            {
                foreach (var item in orderedTempLocalInstances)
                {
                    if (!item.IsExpired)
                    {
                        var header = GenerateHeader(item);
                        ResolveName(header);
                        header.IsCompliant = item.IsCompliant;
                        header.PullFromStorageUrl = item.NotSaved;
                        header.MasterChecklistId = item.AssociatedMasterChecklistIdentifier;
                        header.SubmittedDate = item.SubmittedDeviceTime;
                        header.LocalInstanceId = item.InstanceIdentifier.ToString();
                        header.IsHistoryChecklist = true;
                        header.StorageURL = item.StorageURL;
                        historyHeaders.Add(header);
                    }
                }
            }
            return historyHeaders;
        }

        /// <summary>
        /// Rewrites a header's name from its stored question response through the translation data
        /// service. Temperature responses are formatted first and stored back; for Oil Monitoring
        /// under a culture whose decimal separator is a comma, only the text passed on has its dots
        /// turned into commas, e.g. 12.5 becomes 12,5.
        /// </summary>
        private void ResolveName(ChecklistHeaderModel header)
        {
            var text = header.QuestionResponseValue;
            // Parsing allows only a sign and a decimal point, so -3.5 is formatted while 1,000.5
            // or 1e3 are passed on unformatted.
            if ((header.QuestionType == "AutoAdvanceTemperature" || header.QuestionType == "Temperature")
                && decimal.TryParse(header.QuestionResponseValue, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out decimal decimalResult))
            {
                text = header.QuestionResponseValue = CommonUtility.FormatTemperature(header.QuestionResponseValue, CultureInfo.InvariantCulture, true, true);
            }
            else if (header.QuestionType == "Oil Monitoring"
                && CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode).NumberFormat.NumberDecimalSeparator == ","
                && !string.IsNullOrEmpty(header.QuestionResponseValue))
            {
                text = header.QuestionResponseValue.Replace(".", ",");
            }

            string result = null;
            // No response means no title lookup; the name is replaced only when the lookup returns
            // text.
            if (!string.IsNullOrEmpty(header.QuestionResponseValue))
            {
                result = _translationDataService.UpdateChecklistTitle(header.NameTextId, header.QuestionResponseTextId,
                    text, header.QuestionFoodItemTextId, type: header.QuestionType, workFlowId: header.WorkFlowId, batchNumber: header.BatchNumber, batchQuantity: header.BatchQuantity, foodItemId: header.FoodItemId, rtmDetailId: header.RtmDetailId);
            }

            if (!string.IsNullOrEmpty(result))
            {
                header.Name = result;
            }
        }
        /// <summary>
        /// Turns available model instances into Available headers that keep both the local instance
        /// id and the master id.
        /// </summary>
        private List<ChecklistHeaderModel> MapActiveInstancesToHeaders(List<Models.Checklist> availableChecklists)
        {
            var headers = new List<ChecklistHeaderModel>();

            if (availableChecklists != null)
            {
                foreach (var item in availableChecklists)
                {
                    var header = AssignAvailableDetailsToHeader(item, item.RemainingCount);
                    header.MasterChecklistId = item.AssociatedMasterChecklistIdentifier;
                    header.LocalInstanceId = item.InstanceIdentifier.ToString();
                    headers.Add(header);
                }
            }
            return headers;
        }

        /// <summary>
        /// Template-derived available entries get their own InstanceIdentifier as master id and no
        /// local instance id.
        /// </summary>
        private List<ChecklistHeaderModel> MapActiveChecklistTemplatesToHeaders(List<Models.Checklist> currentAvailChecklists, List<ChecklistTemplate> checklistTemplates, List<Models.Checklist> localChecklists = null, List<ChecklistHeaderModel> headerInstances = null)
        {
            var headers = new List<ChecklistHeaderModel>();

            var derivatives = new AvailableChecklistsDerivatives();

            foreach (var item in derivatives.FromChecklistTemplates(currentAvailChecklists, checklistTemplates, localChecklists, headerInstances))
            {
                var header = AssignAvailableDetailsToHeader(item, item.RemainingCount);
                header.MasterChecklistId = item.InstanceIdentifier.ToString();
                headers.Add(header);
            }
            return headers;
        }

        /// <summary>
        /// Each upcoming header takes the item's effective time before the item is moved forward by
        /// HourRecurrence, null counting as 0; e.g. an item effective at 08:00 with HourRecurrence
        /// 4 yields a header at 08:00 and leaves the item at 12:00.
        /// </summary>
        private List<ChecklistHeaderModel> DeriveUpcomingChecklists(List<ChecklistTemplate> checklistTemplates)
        {
            var headers = new List<ChecklistHeaderModel>();
            var uddOnConfigDerivatives = new UpcomingChecklistDerivatives();
            foreach (var item in uddOnConfigDerivatives.FromChecklistTemplates(checklistTemplates))
            {
                var header = GenerateHeader(item);
                header.MasterChecklistId = item.InstanceIdentifier.ToString();
                headers.Add(AssignUpcomingDetailsToHeader(header, item));
                item.EffectiveDateTime = item.EffectiveDateTime.AddHours(item.HourRecurrence ?? 0);
            }
            return headers;
        }
        /// <summary>
        /// Header from a model checklist: the list type comes from the translated code value, null
        /// when that lookup returns null, and a null Name falls back to the translation of
        /// NameTextId.
        /// </summary>
        private ChecklistHeaderModel GenerateHeader(Models.Checklist checklist)
        {
            var translationValue = _translationService.GetTranslationCodeValue(checklist.ListTypeCodeValueId)?.CodeValue;
            return new ChecklistHeaderModel(AppConfig.SelectedLanguageCode)
            {
                ListType = translationValue,
                NameTextId = checklist.NameTextId,
                ListTypeCodeValueId = checklist.ListTypeCodeValueId,
                ListAreaTextId = checklist.ListAreaTextId,
                ListAreaName = checklist.ListAreaName,
                EffectiveDate = checklist.EffectiveDateTime,
                ExpirationDate = checklist.ExpirationDateTime,
                SubmittedDate = checklist.SubmittedDeviceTime,
                Name = checklist.Name ?? _translationService.GetTranslationText(checklist.NameTextId).TextValue,
                IsOptional = checklist.IsOptional,
                ChecklistRecurrenceType = GetChecklistRecurranceInstanceType(checklist.ChecklistRecurranceType),
                RtmDetailId = checklist.RtmDetailId,
                BatchNumber = checklist.BatchNumber,
                BatchQuantity = checklist.BatchQuantity,
                WorkFlowId = checklist.WorkFlowId,
                FoodItemId = checklist.FoodItemId
            };
        }

        /// <summary>
        /// Same as the model overload, plus the question response fields that ResolveName reads to
        /// rebuild the title.
        /// </summary>
        private ChecklistHeaderModel GenerateHeader(Entities.Checklist checklist)
        {
            var translationValue = _translationService.GetTranslationCodeValue(checklist.ListTypeCodeValueId)?.CodeValue;
            return new ChecklistHeaderModel(AppConfig.SelectedLanguageCode)
            {
                ListType = translationValue,
                NameTextId = checklist.NameTextId,
                ListTypeCodeValueId = checklist.ListTypeCodeValueId,
                ListAreaTextId = checklist.ListAreaTextId,
                ListAreaName = checklist.ListAreaName,
                EffectiveDate = checklist.EffectiveDateTime,
                ExpirationDate = checklist.ExpirationDateTime,
                SubmittedDate = checklist.SubmittedDeviceTime,
                Name = checklist.Name ?? _translationService.GetTranslationText(checklist.NameTextId).TextValue,
                IsOptional = checklist.IsOptional,
                ChecklistRecurrenceType = GetChecklistRecurranceInstanceType(checklist.ChecklistRecurranceType),
                QuestionResponseValue = checklist.ResponseValue,
                QuestionType = checklist.QuestionType,
                QuestionFoodItemTextId = checklist.FoodItemId,
                QuestionResponseTextId = checklist.ResponseTextId,
                RtmDetailId = checklist.RtmDetailId,
                BatchNumber = checklist.BatchNumber,
                BatchQuantity = checklist.BatchQuantity,
                WorkFlowId = checklist.WorkFlowId,
                FoodItemId = checklist.FoodItemId
            };
        }

        /// <summary>
        /// Template overload: ListType is read from the template's own code value, ListAreaText
        /// falls back to a translation as Name does, and the recurrence is mapped through
        /// ChecklistTemplateMapper first.
        /// </summary>
        private ChecklistHeaderModel GenerateHeader(ChecklistTemplate checklistTemplate)
        {
            return new ChecklistHeaderModel(AppConfig.SelectedLanguageCode)
            {
                ListTypeCodeValueId = checklistTemplate.ListTypeCodeValueId,
                ListType = checklistTemplate.ListType.CodeValue,
                ListAreaName = checklistTemplate.ListAreaName,
                EffectiveDate = checklistTemplate.EffectiveDateTime,
                ExpirationDate = checklistTemplate.ExpirationDateTime,
                Name = checklistTemplate.Name ?? _translationService.GetTranslationText(checklistTemplate.NameTextId).TextValue,
                NameTextId = checklistTemplate.NameTextId,
                ListAreaTextId = checklistTemplate.ListAreaTextId,
                ListAreaText = checklistTemplate.ListAreaText ?? _translationService.GetTranslationText(checklistTemplate.ListAreaTextId).TextValue,
                IsOptional = checklistTemplate.IsOptional,
                ChecklistRecurrenceType = GetChecklistRecurranceInstanceType(ChecklistTemplateMapper.MapMasterChecklistRecurrenceType(checklistTemplate))
            };
        }

        /// <summary>
        /// Marks a header Available, sets its expiry and its time status from GetTimeStatus, and
        /// records the remaining recurrence count when given.
        /// </summary>
        private ChecklistHeaderModel AssignAvailableDetailsToHeader(Models.Checklist checklist,
            int? remainingCount = null)
        {
            var header = GenerateHeader(checklist);
            header.ListState = ChecklistSummaryState.Available;
            header.ExpirationDate = checklist.ExpirationDateTime;
            header.ChecklistTimeStatus = GetTimeStatus(checklist.ExpirationDateTime);
            header.RemainingRecurring = remainingCount;
            return header;
        }

        /// <summary>
        /// Upcoming headers take the checklist's effective time and never carry an urgency status.
        /// </summary>
        private ChecklistHeaderModel AssignUpcomingDetailsToHeader(ChecklistHeaderModel header, Models.Checklist checklist)
        {
            header.EffectiveDate = checklist.EffectiveDateTime;
            header.ListState = ChecklistSummaryState.Upcoming;
            header.ChecklistTimeStatus = TimeStatus.None;
            return header;
        }

        /// <summary>
        /// Template counterpart of the overload above, with the same effect.
        /// </summary>
        private ChecklistHeaderModel AssignUpcomingDetailsToHeader(ChecklistHeaderModel header,
            ChecklistTemplate checklistTemplate)
        {
            header.EffectiveDate = checklistTemplate.EffectiveDateTime;
            header.ListState = ChecklistSummaryState.Upcoming;
            header.ChecklistTimeStatus = TimeStatus.None;
            return header;
        }

       


        /// <summary>
        /// Maps the app recurrence type to the numeric value of the association library's enum;
        /// e.g. RepeatingDaily gives Daily, and any type not listed falls back to Hourly.
        /// </summary>
        private int GetChecklistRecurranceInstanceType(Common.ChecklistRecurrenceType crt)
        {
            switch (crt)
            {
                case Common.ChecklistRecurrenceType.RepeatingHourly:
                    return (int)Association.ChecklistRecurrenceType.Hourly;
                case Common.ChecklistRecurrenceType.ByDayOfWeek:
                    return (int)Association.ChecklistRecurrenceType.DayOfWeek;
                case Common.ChecklistRecurrenceType.MonthlyByWeekNumberAndDayOfWeek:
                    return (int)Association.ChecklistRecurrenceType.MonthlyByWeekNumberAndDay;
                case Common.ChecklistRecurrenceType.RepeatingDaily:
                    return (int)Association.ChecklistRecurrenceType.Daily;
                default:
                    return (int)Association.ChecklistRecurrenceType.Hourly;
            }
        }

        

        /// <summary>
        /// Rates urgency from the minute distance to expiry: under 15 is Overdue, under 30
        /// DueToday, otherwise None. E.g. expiry at 14:00 checked at 13:50 gives 10 minutes and
        /// Overdue, at 13:40 gives 20 and DueToday; because the distance is absolute, 14:10 also
        /// gives 10 and Overdue. Expiries on other days get 60 and None.
        /// </summary>
        private TimeStatus GetTimeStatus(DateTime ExpirationDateTime)
        {
            double remainingMinutes = RemainingMinutesForTimeStatus(ExpirationDateTime);
            if (Math.Abs(remainingMinutes) < 15)
                return TimeStatus.Overdue;
            else if (Math.Abs(remainingMinutes) < 30)
                return TimeStatus.DueToday;
            else
                return TimeStatus.None;
        }

        /// <summary>
        /// Defaults to 60, which rates as None, unless the expiry falls on today's date by
        /// short-date text or is exactly the start of tomorrow; then it is the absolute gap between
        /// the two times of day in minutes.
        /// </summary>
        private double RemainingMinutesForTimeStatus(DateTime ExpirationDateTime)
        {
            double remainingMinutes = 60;
            DateTime nextDayStart = DateTime.Today.AddDays(1).Date;
            bool isMidnignt = ExpirationDateTime == nextDayStart;
            if (ExpirationDateTime.ToShortDateString() == DateTime.Now.ToShortDateString() || isMidnignt)
            { remainingMinutes = Math.Abs(ExpirationDateTime.TimeOfDay.TotalMinutes - DateTime.Now.TimeOfDay.TotalMinutes); }
            return remainingMinutes;
        }


        /// <summary>
        /// Passes null as the area name, unlike GetChecklistTemplatesForDepartment, which passes
        /// the department's.
        /// </summary>
        private List<ChecklistTemplate> GetChecklistTemplates(ChecklistRole role, bool forAlerts = false)
        {
            var checklistTemplates = role == ChecklistRole.Associate ?
                _dataServices.FetchAssociateChecklistTemplates(null) : _dataServices.FetchManagerChecklistTemplates(null);
            return checklistTemplates;
        }

        private List<ChecklistTemplate> GetChecklistTemplatesForDepartment(ChecklistRole role, string listAreaName)
        {
            return role == ChecklistRole.Associate ?
                _dataServices.FetchAssociateChecklistTemplates(listAreaName) : _dataServices.FetchManagerChecklistTemplates(listAreaName);
        }

        /// <summary>
        /// Get the Offline Template
        /// </summary>
        /// <returns></returns>
        private List<ChecklistTemplate> GetOfflineTemplates()
        {
            return _dataServices.FetchOfflineChecklistTemplates();
        }

        /// <summary>
        /// The store identifier comes from Settings, and the repository receives the role as its
        /// description text.
        /// </summary>
        private List<Models.Checklist> GetLocalChecklists(ChecklistRole role)
        {
            return _checklistInstanceStorageService.FindAllForRole(role.GetDescription(), Settings.AssignedStoreIdentifier, true, false);
        }

        private List<Entities.Checklist> GetLocalChecklistsForDepartment(ChecklistRole role, string listAreaName = null)
        {
            // The checklists of the role whose templates are fetched: any role other than Associate
            // (the manager home's Auditor) reads the manager's.
            return _checklistInstanceStorageService.FindAllForDepartment(listAreaName, (role == ChecklistRole.Associate ? role : ChecklistRole.Manager).GetDescription());
        }

        /// <summary>
        /// Passes null where the other lookups pass a role description; only the offline summary
        /// uses it.
        /// </summary>
        private List<Entities.Checklist> GetLocalChecklistsForDepartmentWithoutRole(string listAreaName = null)
        {
            return _checklistInstanceStorageService.FindAllForDepartment(listAreaName, null);
        }

        /// <summary>
        /// Reads cached checklist histories, keeps those of the given role (and department when
        /// named) submitted within the last 24 hours and not already in localHistoryIds, and marks
        /// them as unsaved history with a display time. A missing key, a null role or an empty
        /// match returns a new empty list.
        /// </summary>
        private List<Entities.Checklist> GetHistoricalChecklistsFromOtherDevices2(ChecklistRole? checklistRole, string departmentName, HashSet<Guid> localHistoryIds)
        {
            if (!Application.Current.Properties.ContainsKey(ChecklistHistoriesWithIdsKey) || !checklistRole.HasValue)
                return new List<Entities.Checklist>();

            var fromPreferences = new List<Entities.Checklist>();
            var fromStore = new List<Entities.Checklist>();

            var checklistHistories = JsonConvert.DeserializeObject<List<Entities.Checklist>>(Application.Current.Properties[ChecklistHistoriesWithIdsKey].ToString());
            if (ExtensionMethods.IsNullOrCountZero(checklistHistories))
                return new List<Entities.Checklist>();

            List<Entities.Checklist> fromPreferencesForDepartment = new List<Entities.Checklist>();
            if (!string.IsNullOrEmpty(departmentName))
            {
                // ListRole is compared with the enum name of the role, e.g. Manager; with no
                // department name every area of that role is kept.
                fromPreferencesForDepartment = checklistHistories.Where(c => c.ListAreaName == departmentName && c.ListRole == checklistRole.ToString())?.ToList();
            }
            else
            {
                fromPreferencesForDepartment = checklistHistories.Where(c => c.ListRole == checklistRole.ToString())?.ToList();
            }
            if (ExtensionMethods.IsNullOrCountZero(fromPreferencesForDepartment))
                return new List<Entities.Checklist>();

            // Strictly later than now minus 24 hours, e.g. an entry submitted 23 hours ago stays
            // and one 25 hours ago is dropped.
            fromPreferencesForDepartment = fromPreferencesForDepartment.Where(d => d.SubmittedDeviceTime > DateTime.Now.AddHours(-HistoryChecklistExpirationHours))?.ToList();

            if (localHistoryIds != null)
            {
                // Skipping ids already in local history keeps a checklist from appearing twice
                // when it exists both locally and in the cache.
                fromPreferences = fromPreferencesForDepartment.Where(e => !localHistoryIds.Contains(Guid.Parse(e.InstanceIdentifier))).ToList();
            }
            else
            {
                fromPreferences = fromPreferencesForDepartment;
            }

            if (ExtensionMethods.IsNullOrCountZero(fromPreferences))
                return new List<Entities.Checklist>();

            // Falls back to en-US when no language is selected; the time string gives the weekday
            // abbreviation with a 12-hour clock and AM/PM marker in that culture.
            var culture = new CultureInfo(AppConfig.SelectedLanguageCode ?? "en-US");
            foreach (var item in fromPreferences)
            {
                item.IsHistoryChecklist = true;
                item.SubmittedDeviceTimeString = item.SubmittedDeviceTime.ToLocalTime().ToString("ddd hh:mm tt", culture);
                item.NotSaved = true;
                fromStore.Add(item);
            }
            return fromStore;
        }

        /// <summary>
        /// Update Selected Checklist Title if required
        /// </summary>
        /// <param name="checklist"></param>
        public void UpdateSelectedChecklistTitleIfRequired(Models.Checklist checklist)
        {
            // Only the first question flagged AddResponseInTitle and its first response are used;
            // without either, or with an empty response value, the checklist is left unchanged.
            var question = checklist?.Questions?.FirstOrDefault(quest => quest.AddResponseInTitle);
            if (question == null) { return; }

            var userResponse = question.QuestionResponses?.FirstOrDefault();
            if (!string.IsNullOrEmpty(userResponse?.ResponseValue))
            {
                string text = userResponse.ResponseValue;
                // The option and food item are found by the response's key and selected food item
                // id; either may be null and is then passed on as null.
                var option = question.ResponseOptions?.FirstOrDefault(e => e.ResponseKey == userResponse.ResponseKey);
                var foodItem = question.FoodItems?.FirstOrDefault(t => t.Id == userResponse.SelectedFoodItemId);

                // When the selected food item is the pictorial default, the translated no-product
                // text is passed as the food name.
                var defaultFoodName = foodItem != null && foodItem.Id == FoodItem.DefaultFoodItemIDForPictorial ? AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE") : null;

                // Unlike ResolveName, parsing uses NumberStyles.Float, so exponents and
                // surrounding white space are accepted too.
                if ((question.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature || question.QuestionType == ChecklistQuestionType.Temperature)
                     && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal decimalResult))
                {
                    text = CommonUtility.FormatTemperature(text, CultureInfo.InvariantCulture);
                }

                string title = _translationDataService.UpdateChecklistTitle(checklist.NameTextId, option?.ResponseTextId, text, foodItem?.FoodItemTextId, defaultFoodName, type: question.QuestionType, workFlowId: checklist.WorkFlowId, batchNumber: checklist.BatchNumber, batchQuantity: checklist.BatchQuantity, foodItemId: checklist.FoodItemId, rtmDetailId: checklist.RtmDetailId);

                // On a non-null title, the response value, text ids, food name and question type
                // used to build it are stored alongside the altered name.
                if (title != null)
                {
                    checklist.AlteredListName = title;
                    checklist.ListNameAltered = true;
                    checklist.ResponseTextId = option?.ResponseTextId;
                    checklist.ResponseValue = userResponse.ResponseValue;
                    checklist.SelectedFoodItemTextId = foodItem?.FoodItemTextId;
                    checklist.DefaultFoodName = defaultFoodName;
                    checklist.QuestionType = question.QuestionType;
                }
            }
        }
    }
}
