/*
 * Loads every row of the ReportItems table and fills each item's ReportName with the translated
 * text found by its TextId. The translation service is taken from the app's container. An empty
 * table gives an empty list. Any failure in the conversion or the lookup is logged in two places,
 * and the method then returns null.
 */
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.DataServices.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.DataServices.Helpers;
using Prism.Ioc;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.DataLayer;
using Bratero.CustomerAuditApplication;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.DataServices.DataLayer.ConfigStorageServices
{
    public class ReportItemsConfigsRepository : BaseRespository<ReportItems>,IReportItemsRepository
    {
        public ReportItemsConfigsRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "ReportItems";
            PrimaryKeyName = "ReportId";
        }
        public List<ReportItems> FetchReportDetails()
        {
            List<ReportItems> reportItems = null;
            var retReportItmes = new List<ReportItems>();
            PerfLogger.StartLog("ReportItemsConfigsRepository.FetchReportDetails", "Start ReportItemsConfigsRepository.FetchReportDetails");
            try
            {
                // Resolved from the shared container on every call rather than injected through
                // the constructor.
                var translateService = Core.Settings.Container.Resolve<ITranslationService>();
                reportItems = MGMDatabase.DbConnection.Table<ReportItems>().ToList();
                if (reportItems != null && reportItems.Count > 0)
                {
                    
                    foreach (ReportItems rpt in reportItems)
                    {
                        // Convert.ToInt32 turns TextId into the int the lookup expects. If
                        // GetTranslationText returns null, reading TextValue throws, so the whole
                        // call returns null rather than a partial list.
                        rpt.ReportName = translateService.GetTranslationText(Convert.ToInt32(rpt.TextId)).TextValue;
                        retReportItmes.Add(rpt);
                    }
                }
                return retReportItmes;
            }
            catch (Exception ex)
            {
                // Reports the failure as an app event carrying the message, and also through the
                // usual exception log.
                Utility.APPDLOGSendEvent("ReportItemsConfigsRepository", "FetchReportDetails", new object[] { " Error: " + ex.Message });
                ex.Log(GetType().FullName, "FetchReportDetails");
            }
            finally
            {
                // Runs on both return paths, so the performance entry is always closed.
                PerfLogger.EndLog("ReportItemsConfigsRepository.FetchReportDetails", "End ReportItemsConfigsRepository.FetchReportDetails", false);
            }
            return null;
        }
    }
}
