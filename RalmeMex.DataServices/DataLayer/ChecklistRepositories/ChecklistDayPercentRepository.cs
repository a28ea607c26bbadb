/*
 * Keeps a single ChecklistDayPercent record in local SQLite storage and returns it as a model.
 * Both reads take the first stored row and map it through ChecklistDayPercentMapper. If an
 * exception is caught, it is logged and the read returns null. The save path deletes every row
 * before inserting, so after a save the table holds at most the one record just written. Both
 * reads wrap their work in PerfLogger start and end calls.
 */
using System;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public  class ChecklistDayPercentRepository : BaseRespository<Entities.ChecklistDayPercent>,IChecklistDayPercentRepository
    {
        public ChecklistDayPercentRepository(ISqlite sqlite) : base(sqlite)
        {
            // Sets the table and primary key names on the base repository; this table has no
            // foreign key.
            TableName = "ChecklistDayPercent";
            PrimaryKeyName = "Key";
            ForeignKeyName = string.Empty;
        }

        public Models.ChecklistDayPercent FindChecklistDayPercentModel()
        {
            PerfLogger.StartLog("ChecklistDayPercentStorageService.FindChecklistDayPercentModel", "Start ChecklistDayPercentStorageService.FindChecklistDayPercentModel");
            Models.ChecklistDayPercent checklistDayPercent = null;
            try
            {
                // If FirstTableItem or the mapping throws, the exception is logged and null is
                // returned. The end log below still runs because it sits after the catch.
                checklistDayPercent = ChecklistDayPercentMapper.Map(FirstTableItem(), true, true);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FindChecklistDayPercentModel");
            }
            PerfLogger.EndLog("ChecklistDayPercentStorageService.FindChecklistDayPercentModel", "End ChecklistDayPercentStorageService.FindChecklistDayPercentModel", false);
            return checklistDayPercent;
        }
        public Models.ChecklistDayPercent FetchChecklistDayPercent()
        {
           
            try
            {
                PerfLogger.StartLog("FetchChecklistDayPercent", "Start FetchChecklistDayPercent");
                // Reads straight from the shared connection rather than through the base helpers.
                // FirstOrDefault gives null on an empty table, and that null is passed on to the
                // mapper.
                var entity = MGMDatabase.DbConnection.Table<Entities.ChecklistDayPercent>().FirstOrDefault();
                PerfLogger.EndLog("FetchChecklistDayPercent", "End FetchChecklistDayPercent", false);
                return ChecklistDayPercentMapper.Map(entity, true,true);
            }
            catch (Exception ex)
            {
                ex.Log(typeof(DbManager).FullName, "FetchChecklistDayPercent");
            }
            return null;
        }
        public int SaveChecklistDayPercentDetails(Models.ChecklistDayPercent checklistDayPercent, bool updateIfExist=true, bool saveRelatedModels = true)
        {
            // Clears every row before inserting. A null argument leaves the table empty; a
            // non-null one leaves exactly that single record.
            MGMDatabase.DbConnection.DeleteAll<Entities.ChecklistDayPercent>();
            if (checklistDayPercent != null)
            {
                // The timestamp is written onto the caller's own model before mapping, so the
                // caller also sees the new UTC value.
                checklistDayPercent.LastModified = DateTime.UtcNow;
                var entity = ChecklistDayPercentMapper.Map(checklistDayPercent);
                MGMDatabase.DbConnection.Insert(entity);
            }
            return 0;
        }
    }
}
