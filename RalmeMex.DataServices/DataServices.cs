/*
 * Reads checklist templates from the shared SQLite connection and filters them in memory by role,
 * by the device's assigned store and optionally by list area or recurrence type. Every fetch
 * method loads all ChecklistTemplate rows and then filters them. Each fetch method then resolves
 * the translation service from the container and applies translations to the list before returning
 * it. The badge-count lookup skips translation and compares without regard to case. Only the
 * offline and badge-count methods lock on the connection object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Repositories;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using SQLite;
using DryIoc;
using Bratero.CustomerAuditApplication.Enum.Extensions;

namespace RalmeMex.DataServices
{
    public class DataServices : IDataServices
    {
        /// <summary>
        /// Used only to resolve the translation service at the end of each fetch method.
        /// </summary>
        private IContainer container;
        public DataServices(IContainer container)
        {
            this.container = container;
        }

        public List<ChecklistTemplate> FetchAssociateChecklistTemplates(string listAreaName = null)
        {
            PerfLogger.StartLog("DataServices.FetchAssociateChecklistTemplates", "Start DataServices.FetchAssociateChecklistTemplates - " + listAreaName);
            // Rows are matched against the enum's description text using case-sensitive ordinal
            // equality.
            var listRole = ChecklistRole.ASSOCIATE.GetDescription();
            var checklistTemplates = new List<ChecklistTemplate>();
            try
            {
                // The foreach below enumerates this query, so every template row is read and the
                // filtering happens in memory.
                var tQuery = MGMDatabase.DbConnection.Table<ChecklistTemplate>();
                // A null or empty area name means templates from every area for this role and
                // store.
                if (string.IsNullOrEmpty(listAreaName))
                {
                    foreach (var checklist in tQuery)
                    {
                        if (checklist.ListRole == listRole && checklist.LocationIdentifier == Settings.AssignedStoreIdentifier)
                        {
                            checklistTemplates.Add(checklist);
                        }
                    }
                }

                else
                {
                    foreach (var checklist in tQuery)
                    {
                        if (checklist.ListRole == listRole && checklist.LocationIdentifier == Settings.AssignedStoreIdentifier && checklist.ListAreaName == listAreaName)
                        {
                            checklistTemplates.Add(checklist);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            // If reading throws, the exception is swallowed and the list keeps whatever rows were
            // added before the failure. Translation and end logging still run on that partial
            // list.
            var translationDataService = container.Resolve<ITranslationDataService>();
            translationDataService.ApplyChecklistTemplateTranslations(checklistTemplates);
            PerfLogger.EndLog("DataServices.FetchAssociateChecklistTemplates", $"End DataServices.FetchAssociateChecklistTemplates - {listAreaName} - TemplateCount: {checklistTemplates.Count()}");
            return checklistTemplates;
        }

        public List<ChecklistTemplate> FetchManagerChecklistTemplates(string listAreaName = null)
        {
            PerfLogger.StartLog("DataServices.FetchManagerChecklistTemplates", "Start DataServices.FetchManagerChecklistTemplates - " + listAreaName);
            var listRole = ChecklistRole.MANAGER.GetDescription();
            var checklistTemplates = new List<ChecklistTemplate>();
            // There is no try block here, so a database exception reaches the caller and the end
            // log is not written.
            var tQuery = MGMDatabase.DbConnection.Table<ChecklistTemplate>();
            // As in the associate method, an empty or null area name returns all areas for the
            // manager role.
            if (string.IsNullOrEmpty(listAreaName))
            {
                foreach (var checklist in tQuery)
                {
                    if (checklist.ListRole == listRole && checklist.LocationIdentifier == Settings.AssignedStoreIdentifier)
                    {
                        checklistTemplates.Add(checklist);
                    }
                }
            }
            else
            {
                foreach (var checklist in tQuery)
                {
                    if (checklist.ListRole == listRole && checklist.LocationIdentifier == Settings.AssignedStoreIdentifier && checklist.ListAreaName == listAreaName)
                    {
                        checklistTemplates.Add(checklist);
                    }
                }
            }

            var translationDataService = container.Resolve<ITranslationDataService>();
            translationDataService.ApplyChecklistTemplateTranslations(checklistTemplates);
            PerfLogger.EndLog("DataServices.FetchManagerChecklistTemplates", $"End DataServices.FetchManagerChecklistTemplates - {listAreaName} - TemplateCount: {checklistTemplates.Count()}");
            return checklistTemplates;
        }

        public List<ChecklistTemplate> FetchOfflineChecklistTemplates()
        {
            PerfLogger.StartLog("DataServices.FetchOfflineChecklistTemplates", "Start DataServices.FetchOfflineChecklistTemplates - Department_Name_Offline");
            // Locking on the connection object serializes this read with any other code that locks
            // the same object, including the badge-count method.
            lock (MGMDatabase.DbConnection)
            {
                // AsEnumerable moves filtering into memory. "Offline" is compared
                // case-sensitively, so a row stored as "offline" is excluded.
                var templates = MGMDatabase.DbConnection.Table<ChecklistTemplate>().AsEnumerable().Where(c => string.Equals(c.ScheduleRecurrenceType, "Offline") && string.Equals(c.LocationIdentifier, Settings.AssignedStoreIdentifier)).ToList();

                var translationDataService = container.Resolve<ITranslationDataService>();
                translationDataService.ApplyChecklistTemplateTranslations(templates);

                // The end log and return happen inside the lock, so translation also runs while
                // the connection is held.
                PerfLogger.EndLog("DataServices.FetchOfflineChecklistTemplates", $"End DataServices.FetchOfflineChecklistTemplates - Department_Name_Offline - TemplateCount: {templates.Count()}");
                return templates;
            }
        }

        public List<ChecklistTemplate> GetAssociateChecklistTemplatesForBadgeCount(ChecklistRole role, string listAreaName)
        {
            PerfLogger.StartLog("DataServices.GetAssociateChecklistTemplatesForBadgeCount", "Start DataServices.GetAssociateChecklistTemplatesForBadgeCount - " + listAreaName);
            lock (MGMDatabase.DbConnection)
            {
                // role.ToString() gives the enum member name, such as "MANAGER", not its
                // description. Because comparisons ignore case, a row with ListRole "manager"
                // still matches. A null listAreaName matches only rows whose area is also null,
                // not all areas.
                var templates = MGMDatabase.DbConnection.Table<ChecklistTemplate>().AsEnumerable().Where(c =>
                           string.Equals(c.ListRole, role.ToString(), StringComparison.CurrentCultureIgnoreCase) &&
                          string.Equals(c.LocationIdentifier, Settings.AssignedStoreIdentifier, StringComparison.CurrentCultureIgnoreCase) &&
                          string.Equals(c.ListAreaName, listAreaName, StringComparison.CurrentCultureIgnoreCase)).ToList();

                // Unlike the fetch methods, no translations are applied to these templates.
                PerfLogger.EndLog("DataServices.GetAssociateChecklistTemplatesForBadgeCount", "End DataServices.GetAssociateChecklistTemplatesForBadgeCount - " + $"{listAreaName} - TemplateCount: {templates.Count()}");
                return templates;
            }
        }
    }
}
