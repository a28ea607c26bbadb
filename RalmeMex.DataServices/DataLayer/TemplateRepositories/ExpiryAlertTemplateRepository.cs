/*
 * Returns the expiry alert templates for one list, found through the ListKey foreign key, with the
 * lookup timed by PerfLogger start and end entries.
 */
using System.Collections.Generic;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.TemplateRepositories
{
    public class ExpiryAlertTemplateRepository: BaseRespository<ExpiryAlertTemplate>, IExpiryAlertTemplateRepository
    {
        public ExpiryAlertTemplateRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "ExpiryAlertTemplate";
            PrimaryKeyName = "ListAlertId";
            ForeignKeyName = "ListKey";
        }

        public List<ExpiryAlertTemplate> FetchExpiryAlertTemplates(int listKey)
        {
            PerfLogger.StartLog("TemplateDataService.FetchExpiryAlertTemplates", "Start FetchExpiryAlertTemplates");
            // There is no try/catch here, so an exception from FindAll reaches the caller and the
            // end log is skipped.
            List<ExpiryAlertTemplate> expiryAlertTemplateModels = FindAll(listKey, StorageKeyType.ForeignKey);
            PerfLogger.EndLog("TemplateDataService.FetchExpiryAlertTemplates", "End FetchExpiryAlertTemplates", false);
            return expiryAlertTemplateModels;
        }
    }
}
