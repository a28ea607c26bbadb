/*
 * Keeps the checklist area names used by the download report, stored with a language code. Reads
 * filter by the LanguageCode foreign key and return an empty list on error. A save drops and
 * recreates the table, so it replaces the area names for every language at once.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Entities.DownloadReport;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.DownloadReportRepositories
{
    public class ChecklistAreaNameRepository : BaseRespository<ChecklistAreaName>, IChecklistAreaNameRepository
    {
        public ChecklistAreaNameRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "ChecklistAreaName";
            // No primary key is set; all lookups here go through the LanguageCode foreign key.
            PrimaryKeyName = string.Empty;
            ForeignKeyName = "LanguageCode";
        }

        public List<ChecklistAreaName> FetchAreaNames(string languageCode)
        {
            try
            {
                return FindAll(languageCode, StorageKeyType.ForeignKey);
            }
            catch (Exception ex)
            {
                ex.Log(typeof(ChecklistAreaNameRepository).ToString(), nameof(FetchAreaNames));
            }
            return new List<ChecklistAreaName>();
        }

        public bool SaveAreaNames(List<ChecklistAreaName> checklistAreaNames)
        {
            try
            {
                // Dropping and recreating the table clears it before the bulk insert. The method
                // returns true even when one of these steps throws and is logged.
                DropTable();
                CreateTable();
                InsertAll(checklistAreaNames);                
            }
            catch (Exception ex)
            {
                ex.Log(typeof(ChecklistAreaNameRepository).ToString(), nameof(SaveAreaNames));
            }
            return true;
        }
    }
}
