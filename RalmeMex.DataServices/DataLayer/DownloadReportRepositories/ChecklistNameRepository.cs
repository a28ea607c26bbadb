/*
 * Stores checklist names for the download report by language and returns them either all at once
 * or narrowed to given areas. The area filter keeps names whose AreaTextId matches a supplied area
 * and skips any name whose ListName is already in the result, so each list name appears once.
 * Saving replaces the whole table. Every method logs failures and returns an empty list or true
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Entities.DownloadReport;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models.DownloadReport;
using ChecklistName = RalmeMex.Entities.DownloadReport.ChecklistName;

namespace RalmeMex.DataServices.DataLayer.DownloadReportRepositories
{
    public class ChecklistNameRepository: BaseRespository<ChecklistName>, IChecklistNameRepository
    {
        public ChecklistNameRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "ChecklistName";
            PrimaryKeyName = string.Empty;
            ForeignKeyName = "LanguageCode";
        }

        public List<ChecklistName> FetchChecklistNames(List<Models.DownloadReport.ChecklistAreaName> checklistAreaNames, string languageCode)
        {
            List<ChecklistName> checklistNames = new List<ChecklistName>();

            try
            {
                // Loads all names for the language once, then matches them in memory against each
                // area.
                var names = FindAll(languageCode, StorageKeyType.ForeignKey);
                foreach (var areaNme in checklistAreaNames)
                {
                    // Areas are visited in the caller's order, so when two areas share a ListName,
                    // the earlier area's row is kept. For example, areas A then B, each holding
                    // "Opening", yield one "Opening" row carrying A's AreaTextId.
                    foreach (var checklistName in names.Where(a => a.AreaTextId == areaNme.AreaTextId))
                    {
                        // ListName is compared with ==, which is case-sensitive, so "Opening" and
                        // "opening" are both kept.
                        if (checklistNames.Where(a => a.ListName == checklistName.ListName).Count() <= 0)
                            checklistNames.Add(checklistName);
                    }
                }
                return checklistNames;
            }
            catch (Exception ex)
            {
                ex.Log(typeof(ChecklistNameRepository).ToString(), nameof(FetchChecklistNames));
            }
            // Reached only after an exception; names collected before it are discarded and an
            // empty list is returned.
            return new List<ChecklistName>();
        }

        public List<ChecklistName> FetchChecklistNames(string languageCode)
        {
            try
            {
                return FindAll(languageCode, StorageKeyType.ForeignKey);
            }
            catch (Exception ex)
            {
                ex.Log(typeof(ChecklistAreaNameRepository).ToString(), "FetchChecklistNames", "Failed to fetch all area names");
            }
            return new List<ChecklistName>();
        }

        public bool SaveChecklistNames(List<ChecklistName> checklistNames)
        {
            try
            {
                // Replaces the stored names for every language, so the list passed in must be the
                // complete set.
                DropTable();
                CreateTable();
                InsertAll(checklistNames);                
            }
            catch (Exception ex)
            {
                ex.Log(typeof(ChecklistNameRepository).ToString(), nameof(SaveChecklistNames));
            }
            return true;
        }
    }
}
