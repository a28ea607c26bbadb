/*
 * Holds one process-wide SQLite connection and uses it to build, version, empty or remove the
 * app's local tables. The static constructor resolves the connection from the Prism container.
 * InitializeOrMigrate then looks at the MGMDatabaseVersion and FoodItem tables to choose between
 * two paths: create every table and stamp LatestVersion, or record a stored version and call
 * DatabaseMigration.RunMigration. UpdateVersionInfo keeps the version row and Settings.DBVersion
 * in step. CleanupDatabaseEntries deletes rows but keeps the tables, while DropDatabaseTables
 * (also reached through ResetLocalDB) drops the tables themselves, the version table included;
 * both guard each step with TableExists<T>.
 */
using System;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using Prism.Ioc;

namespace RalmeMex.DataServices.Repositories
{
    /// <summary>
    /// Managed Manual database is used to access the SQLite database 
    /// </summary>
    public static class MGMDatabase
    {
        #region Members / Instance

        /// <summary>
        /// The latest version of our database structure - this is used  
        /// to allow us to automatically update table structures as needed.
        /// </summary>
        public static readonly int LatestVersion = 20;

        /// <summary>
        /// Sql Connection 
        /// </summary>
        private static SQLite.SQLiteConnection _sqlDb;
        /// <summary>
        /// Public entry point for other code that needs the same shared connection this class uses.
        /// </summary>
        public static SQLite.SQLiteConnection DbConnection 
        { 
            get 
            {
                // Resolves the connection only when the static constructor failed to, so a
                // container that was not ready at type load can still supply it on a later access.
                if (_sqlDb == null)
                {
                    _sqlDb = _sqlDb = PrismHelper.Instance.Container.Resolve<ISqlite>().GetConnection();
                }
                // Turns on sqlite-net statement tracing on every access, for a cached connection
                // as well as a newly resolved one.
                _sqlDb.Trace = true;
                return _sqlDb;
            } 
        }

        #endregion

        #region Dispose & Constructor

        /// <summary>
        /// Leaves the database without any of the tables DropDatabaseTables lists. A later
        /// InitializeOrMigrate then finds no version table and no FoodItem table, rebuilds
        /// everything through CreateCommonTables and stores LatestVersion.
        /// </summary>
        public static void ResetLocalDB()
        {
            DropDatabaseTables();
        }

        /// <summary>
        /// Static constructor 
        /// </summary>
        static MGMDatabase()
        {
            // A failure here is only logged. The field stays null, InitializeOrMigrate then does
            // nothing, and only DbConnection tries to resolve the connection again.
            try
            {
                _sqlDb = PrismHelper.Instance.Container.Resolve<ISqlite>().GetConnection();
            }
            catch (Exception ex)
            {
                ex.Log("MGMDatabase failure.");
            }
        }
        #endregion

        #region Common Methods
        /// <summary>
        /// Initializes or Migrates the database.
        /// </summary>
        public static void InitializeOrMigrate()
        {
            // Without a connection the method returns without creating, stamping or migrating
            // anything.
            if (_sqlDb != null)
            {
                // Check if version table exists
                var info = _sqlDb.GetTableInfo("MGMDatabaseVersion");

                // GetTableInfo returns the table's column list; an empty list means the version
                // table does not exist yet.
                if (info.Any())
                {
                    // Verify current database version
                    var currentVersion = _sqlDb.Table<MGMDatabaseVersion>().Where(x => x.Key == MGMDatabaseVersion.VersionKey).FirstOrDefault();
                    // When the table exists but has no row under VersionKey, nothing else runs:
                    // Settings.DBVersion is not updated and no migration starts.
                    if (currentVersion != null)
                    {
                        // The stored version is copied into Settings.DBVersion first, and only
                        // then is the argument-less RunMigration called.
                        Settings.DBVersion = currentVersion.Version;
                        DatabaseMigration.RunMigration();
                    }
                }
                else
                {
                    // If we don't have a existing db version table, create it.
                    _sqlDb.CreateTable<MGMDatabaseVersion>();
                
                    // Check if it's "really" a new database or it's a current user with an old version database.
                    var inspectionInfo = _sqlDb.GetTableInfo("FoodItem");
                    // A FoodItem table with columns means the database predates version tracking,
                    // so its data is kept and not rebuilt. If FoodItem exists but has no ParentKey
                    // column, the version table is created but no row is written and no migration
                    // runs; on the next call the row lookup above finds nothing and returns.
                    if (inspectionInfo.Any())
                    {
                        // If we find a 2.x coumn in table, fire an update for a version "0" - this will trigger all of our updates.
                        if (inspectionInfo.Any(i => i.Name.Equals("ParentKey")))
                        {
                            // Both branches below end with the stored version set to 0. For
                            // example, a legacy database whose FoodItem has ParentKey gets a row
                            // with Key VersionKey and Version 0, and RunMigration then starts from
                            // 0.
                            var dbFirstVersion = _sqlDb.Table<MGMDatabaseVersion>().FirstOrDefault();
                            if (dbFirstVersion == null)
                            {
                                var newVersion = new MGMDatabaseVersion
                                {
                                    Key = MGMDatabaseVersion.VersionKey,
                                    Version = 0
                                };
                                // InsertOrReplace writes the row whether or not a row with the
                                // same key already exists, and Settings.DBVersion is updated to
                                // match by hand because UpdateVersionInfo is not used on this
                                // path.
                                _sqlDb.InsertOrReplace(newVersion);
                                Settings.DBVersion = 0;
                            }
                            else
                            {
                                // Reuses the general setter, which also overwrites whatever
                                // version the first row held.
                                UpdateVersionInfo(0);
                            }
                            // Called only on the legacy ParentKey path, after version 0 has been
                            // written to both the table and Settings.
                            DatabaseMigration.RunMigration();
                        }
                    }
                    else
                    {
                        // No FoodItem table means a brand-new database. Every table is created,
                        // and then LatestVersion (20) is stored so that later calls take the
                        // migration path with nothing old to apply.
                        CreateCommonTables();
                        // For a new table creation, set to the last version, i.e. nothing to upgrade...
                        UpdateVersionInfo(LatestVersion);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new set of tables in the sql database if they don't already 
        /// exist for all data that are uploaded from the application.
        /// </summary>
        static void CreateCommonTables()
        {
            // Each CreateTable call creates its table only when it is missing. This list, together
            // with the type names used by TableExists<T>, is what CleanupDatabaseEntries and
            // DropDatabaseTables have to match, so a new entity must be added in all three places.
            _sqlDb.CreateTable<Checklist>();
            _sqlDb.CreateTable<ChecklistQuestion>();
            _sqlDb.CreateTable<CorrectiveAction>();
            _sqlDb.CreateTable<CorrectiveActionResponse>();
            _sqlDb.CreateTable<FoodItem>();
            _sqlDb.CreateTable<QuestionResponse>();
            _sqlDb.CreateTable<QuestionResponseOption>();
            _sqlDb.CreateTable<UserComments>();            
            _sqlDb.CreateTable<CriticalItemCorrectiveAction>();
            _sqlDb.CreateTable<CITraining>();
            _sqlDb.CreateTable<Notification>();
            _sqlDb.CreateTable<NotificationActionLog>();
            _sqlDb.CreateTable<LocalizedAppConstantLanguage>();
            _sqlDb.CreateTable<DeviceConfigurations>();
            _sqlDb.CreateTable<Languages>();
            _sqlDb.CreateTable<Department>();
            _sqlDb.CreateTable<CustomTempGaugeSettings>();
            _sqlDb.CreateTable<ListReview>();
            _sqlDb.CreateTable<TextValueTranslation>();
            _sqlDb.CreateTable<FoodItemTranslation>();
            _sqlDb.CreateTable<CodeValueTranslation>();
            _sqlDb.CreateTable<TrainingTranslation>();
            _sqlDb.CreateTable<ChecklistTemplate>();
            _sqlDb.CreateTable<ExpiryAlertTemplate>();
            _sqlDb.CreateTable<QuestionTemplate>();
            _sqlDb.CreateTable<ResponseTemplate>();
            _sqlDb.CreateTable<CorrectiveActionTemplate>();
            _sqlDb.CreateTable<FoodItemTemplate>();
            _sqlDb.CreateTable<QuestionNotAvailableListTemplate>();
            _sqlDb.CreateTable<ChecklistDayPercent>();
            // The version table already exists by the time InitializeOrMigrate reaches this
            // method, so this call leaves it as it is.
            _sqlDb.CreateTable<MGMDatabaseVersion>();
            _sqlDb.CreateTable<WorkflowFoodItem>();
            _sqlDb.CreateTable<WorkflowDetail>();
            _sqlDb.CreateTable<BatchChildChecklistDetails>();
            _sqlDb.CreateTable<BatchChildFoodItem>();
            _sqlDb.CreateTable<RtmDetails>();
            _sqlDb.CreateTable<Products>();
            _sqlDb.CreateTable<TriggerChildQuestions>();
            _sqlDb.CreateTable<ChildQuestionTemplate>();
            _sqlDb.CreateTable<TimezoneDetails>();

            _sqlDb.CreateTable<Entities.BluetoothDevices>();
            _sqlDb.CreateTable<ReportItems>();
            _sqlDb.CreateTable<ScoredChecklistDetails>();
            _sqlDb.CreateTable<Tags>();
        }

        /// <summary>
        /// Stores the given database version
        /// </summary>
        /// <param name="version">The required database version</param>
        public static void UpdateVersionInfo(int version)
        {
            // Looks the row up by VersionKey instead of taking the first row, so the stored
            // version always lives under that one key.
            var currentVersion = _sqlDb.Table<MGMDatabaseVersion>().Where(x => x.Key == MGMDatabaseVersion.VersionKey).FirstOrDefault();
            if(currentVersion != null)
            {
                // Update current database version
                currentVersion.Version = version;
            }
            else
            {
                currentVersion = new MGMDatabaseVersion
                    {
                        Key = MGMDatabaseVersion.VersionKey,
                        Version = version
                    };
            }
            // Settings is updated before the database write, so if InsertOrReplace throws,
            // Settings already holds the new number while the table still holds the old one.
            Settings.DBVersion = version;
            // A new row is inserted and an existing row is replaced by key. For example, a row at
            // 12 with version 20 becomes 20 in both the table and Settings.DBVersion.
            _sqlDb.InsertOrReplace(currentVersion);
        }

        /// <summary>
        /// Clean up the database information on Unregister call.
        /// </summary>
        public static void CleanupDatabaseEntries()
        {
            // Empties tables but keeps their structure. MGMDatabaseVersion is not listed, so the
            // stored version survives and the next InitializeOrMigrate takes the migration path.
            // NotificationActionLog and LocalizedAppConstantLanguage are not listed either, so
            // their rows also remain.
            PerfLogger.StartLog("MGMDatabase.CleanupDatabaseEntries", "Start MGMDatabase.CleanupDatabaseEntries");

            // Each DeleteAll is guarded so that a table which was never created is skipped, and
            // the call does not fail on it.
            if (TableExists<Checklist>())
            {
                _sqlDb.DeleteAll<Checklist>();
            }

            if (TableExists<ChecklistQuestion>())
            {
                _sqlDb.DeleteAll<ChecklistQuestion>();
            }

            if (TableExists<CorrectiveAction>())
            {
                _sqlDb.DeleteAll<CorrectiveAction>();
            }

            if (TableExists<CorrectiveActionResponse>())
            {
                _sqlDb.DeleteAll<CorrectiveActionResponse>();
            }

            if (TableExists<FoodItem>())
            {
                _sqlDb.DeleteAll<FoodItem>();
            }

            if (TableExists<QuestionResponse>())
            {
                _sqlDb.DeleteAll<QuestionResponse>();
            }

            if (TableExists<QuestionResponseOption>())
            {
                _sqlDb.DeleteAll<QuestionResponseOption>();
            }

            if (TableExists<UserComments>())
            {
                _sqlDb.DeleteAll<UserComments>();
            }

            if (TableExists<CriticalItemCorrectiveAction>())
            {
                _sqlDb.DeleteAll<CriticalItemCorrectiveAction>();
            }

            if (TableExists<CITraining>())
            {
                _sqlDb.DeleteAll<CITraining>();
            }
            if (TableExists<DeviceConfigurations>())
            {
                _sqlDb.DeleteAll<DeviceConfigurations>();
            }
            if (TableExists<Languages>())
            {
                _sqlDb.DeleteAll<Languages>();
            }
            if (TableExists<Department>())
            {
                _sqlDb.DeleteAll<Department>();
            }
            if (TableExists<CustomTempGaugeSettings>())
            {
                _sqlDb.DeleteAll<CustomTempGaugeSettings>();
            }
            if (TableExists<ListReview>())
            {
                _sqlDb.DeleteAll<ListReview>();
            }
            if (TableExists<TextValueTranslation>())
            {
                _sqlDb.DeleteAll<TextValueTranslation>();
            }
            if (TableExists<FoodItemTranslation>())
            {
                _sqlDb.DeleteAll<FoodItemTranslation>();
            }
            if (TableExists<CodeValueTranslation>())
            {
                _sqlDb.DeleteAll<CodeValueTranslation>();
            }
            if (TableExists<TrainingTranslation>())
            {
                _sqlDb.DeleteAll<TrainingTranslation>();
            }
            
            if (TableExists<ChecklistTemplate>())
            {
                _sqlDb.DeleteAll<ChecklistTemplate>();
            }
            if (TableExists<ExpiryAlertTemplate>())
            {
                _sqlDb.DeleteAll<ExpiryAlertTemplate>();
            }
            if (TableExists<QuestionTemplate>())
            {
                _sqlDb.DeleteAll<QuestionTemplate>();
            }
            if (TableExists<ResponseTemplate>())
            {
                _sqlDb.DeleteAll<ResponseTemplate>();
            }
            if (TableExists<CorrectiveActionTemplate>())
            {
                _sqlDb.DeleteAll<CorrectiveActionTemplate>();
            }
            if (TableExists<FoodItemTemplate>())
            {
                _sqlDb.DeleteAll<FoodItemTemplate>();
            }
            if (TableExists<ChecklistDayPercent>())
            {
                _sqlDb.DeleteAll<ChecklistDayPercent>();
            }
            if (TableExists<QuestionNotAvailableListTemplate>())
            {
                _sqlDb.DeleteAll<QuestionNotAvailableListTemplate>();
            }
            
            // SvcConfig is not created by CreateCommonTables, so on a fresh database this guard is
            // what skips it.
            if (TableExists<SvcConfig>())
            {
                _sqlDb.DeleteAll<SvcConfig>();
            }
            if (TableExists<WorkflowFoodItem>())
            {
                _sqlDb.DeleteAll<WorkflowFoodItem>();
            }
            if (TableExists<BatchChildChecklistDetails>())
            {
                _sqlDb.DeleteAll<BatchChildChecklistDetails>();
            }
            if (TableExists<BatchChildFoodItem>())
            {
                _sqlDb.DeleteAll<BatchChildFoodItem>();
            }
            
            if (TableExists<WorkflowDetail>())
            {
                _sqlDb.DeleteAll<WorkflowDetail>();
            }
            if (TableExists<Notification>())
            {
                _sqlDb.DeleteAll<Notification>();
            }
            if (TableExists<RtmDetails>())
            {
                _sqlDb.DeleteAll<RtmDetails>();
            }
            if (TableExists<Products>())
            {
                _sqlDb.DeleteAll<Products>();
            }
            if (TableExists<TriggerChildQuestions>())
            {
                _sqlDb.DeleteAll<TriggerChildQuestions>();
            }
            if (TableExists<ChildQuestionTemplate>())
            {
                _sqlDb.DeleteAll<ChildQuestionTemplate>();
            }
            if (TableExists<TimezoneDetails>())
            {
                _sqlDb.DeleteAll<TimezoneDetails>();
            }

            if (TableExists<Entities.BluetoothDevices>())
            {
                _sqlDb.DeleteAll<Entities.BluetoothDevices>();
            }

            if (TableExists<ReportItems>())
            {
                _sqlDb.DeleteAll<ReportItems>();
            }

            if (TableExists<ScoredChecklistDetails>())
            {
                _sqlDb.DeleteAll<ScoredChecklistDetails>();
            }

            if (TableExists<Tags>())
            {
                _sqlDb.DeleteAll<Tags>();
            }

            // Logged only when every deletion above has finished without throwing; this method has
            // no catch of its own.
            PerfLogger.EndLog("MGMDatabase.CleanupDatabaseEntries", "End MGMDatabase.CleanupDatabaseEntries");
        }

        /// <summary>
        /// Method to reset the table, this is used to reload the configuration.
        /// </summary>
        public static void DropDatabaseTables()
        {
            try
            {
                PerfLogger.StartLog("MGMDatabase.DropDatabaseTables", "Start MGMDatabase.DropDatabaseTables");
                // SQLite foreign-key enforcement is switched off so that dropping these tables in
                // this order is not blocked by references between them.
                _sqlDb.Execute("PRAGMA foreign_keys=off;");

                // The version table is dropped first, so the next InitializeOrMigrate treats the
                // database as new or legacy based on the FoodItem table alone.
                if (TableExists<MGMDatabaseVersion>())
                {
                    _sqlDb.DropTable<MGMDatabaseVersion>();
                }

                if (TableExists<Checklist>())
                {
                    _sqlDb.DropTable<Checklist>();
                }

                if (TableExists<ChecklistQuestion>())
                {
                    _sqlDb.DropTable<ChecklistQuestion>();
                }

                if (TableExists<CorrectiveAction>())
                {
                    _sqlDb.DropTable<CorrectiveAction>();
                }

                if (TableExists<CorrectiveActionResponse>())
                {
                    _sqlDb.DropTable<CorrectiveActionResponse>();
                }

                if (TableExists<FoodItem>())
                {
                    _sqlDb.DropTable<FoodItem>();
                }

                if (TableExists<QuestionResponse>())
                {
                    _sqlDb.DropTable<QuestionResponse>();
                }

                if (TableExists<QuestionResponseOption>())
                {
                    _sqlDb.DropTable<QuestionResponseOption>();
                }

                if (TableExists<UserComments>())
                {
                    _sqlDb.DropTable<UserComments>();
                }

                if (TableExists<CriticalItemCorrectiveAction>())
                {
                    _sqlDb.DropTable<CriticalItemCorrectiveAction>();
                }

                if (TableExists<CITraining>())
                {
                    _sqlDb.DropTable<CITraining>();
                }

                if (TableExists<DeviceConfigurations>())
                {
                    _sqlDb.DropTable<DeviceConfigurations>();
                }

                if (TableExists<Languages>())
                {
                    _sqlDb.DropTable<Languages>();
                }

                if (TableExists<Department>())
                {
                    _sqlDb.DropTable<Department>();
                }

                if (TableExists<CustomTempGaugeSettings>())
                {
                    _sqlDb.DropTable<CustomTempGaugeSettings>();
                }

                if (TableExists<ListReview>())
                {
                    _sqlDb.DropTable<ListReview>();
                }

                if (TableExists<TextValueTranslation>())
                {
                    _sqlDb.DropTable<TextValueTranslation>();
                }

                if (TableExists<FoodItemTranslation>())
                {
                    _sqlDb.DropTable<FoodItemTranslation>();
                }

                if (TableExists<CodeValueTranslation>())
                {
                    _sqlDb.DropTable<CodeValueTranslation>();
                }

                if (TableExists<TrainingTranslation>())
                {
                    _sqlDb.DropTable<TrainingTranslation>();
                }

                if (TableExists<ChecklistTemplate>())
                {
                    _sqlDb.DropTable<ChecklistTemplate>();
                }

                if (TableExists<ExpiryAlertTemplate>())
                {
                    _sqlDb.DropTable<ExpiryAlertTemplate>();
                }

                if (TableExists<QuestionTemplate>())
                {
                    _sqlDb.DropTable<QuestionTemplate>();
                }

                if (TableExists<ResponseTemplate>())
                {
                    _sqlDb.DropTable<ResponseTemplate>();
                }

                if (TableExists<CorrectiveActionTemplate>())
                {
                    _sqlDb.DropTable<CorrectiveActionTemplate>();
                }

                if (TableExists<FoodItemTemplate>())
                {
                    _sqlDb.DropTable<FoodItemTemplate>();
                }

                if (TableExists<ChecklistDayPercent>())
                {
                    _sqlDb.DropTable<ChecklistDayPercent>();
                }

                if (TableExists<QuestionNotAvailableListTemplate>())
                {
                    _sqlDb.DropTable<QuestionNotAvailableListTemplate>();
                }

                if (TableExists<SvcConfig>())
                {
                    _sqlDb.DropTable<SvcConfig>();
                }
                if (TableExists<WorkflowFoodItem>())
                {
                    _sqlDb.DropTable<WorkflowFoodItem>();
                }
                if (TableExists<BatchChildChecklistDetails>())
                {
                    _sqlDb.DropTable<BatchChildChecklistDetails>();
                }
                if (TableExists<BatchChildFoodItem>())
                {
                    _sqlDb.DropTable<BatchChildFoodItem>();
                }

                if (TableExists<WorkflowDetail>())
                {
                    _sqlDb.DropTable<WorkflowDetail>();
                }

                if (TableExists<Notification>())
                {
                    _sqlDb.DropTable<Notification>();
                }

                if (TableExists<RtmDetails>())
                {
                    _sqlDb.DropTable<RtmDetails>();
                }

                if (TableExists<Products>())
                {
                    _sqlDb.DropTable<Products>();
                }

                if (TableExists<TriggerChildQuestions>())
                {
                    _sqlDb.DropTable<TriggerChildQuestions>();
                }

                if (TableExists<ChildQuestionTemplate>())
                {
                    _sqlDb.DropTable<ChildQuestionTemplate>();
                }

                if (TableExists<TimezoneDetails>())
                {
                    _sqlDb.DropTable<TimezoneDetails>();
                }

                if (TableExists<Entities.BluetoothDevices>())
                {
                    _sqlDb.DropTable<Entities.BluetoothDevices>();
                }

                if (TableExists<ReportItems>())
                {
                    _sqlDb.DropTable<ReportItems>();
                }

                if (TableExists<ScoredChecklistDetails>())
                {
                    _sqlDb.DropTable<ScoredChecklistDetails>();
                }

                if (TableExists<Tags>())
                {
                    _sqlDb.DropTable<Tags>();
                }

                _sqlDb.Execute("PRAGMA foreign_keys=on;");

                PerfLogger.EndLog("MGMDatabase.DropDatabaseTables", "End MGMDatabase.DropDatabaseTables");
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so ResetLocalDB and other callers
                // cannot tell whether the reset finished.
                ex.Log("SQLite Table Reset Failed", nameof(DropDatabaseTables));
            }
        }

        /// <summary>
        /// Utility method to check if a sql table exists.
        /// </summary>
        /// <param name="tableName">Name of the table to be checked in system sqlite_master</param>
        /// <returns>True if exists otherwise false</returns>
        public static bool TableExists(string tableName)
        {
            try
            {
                // The name is passed as a bound parameter, and SQLite compares it with the default
                // binary collation, so "foodItem" does not match a table named "FoodItem".
                var query = "SELECT name FROM sqlite_master WHERE type='table' AND name=?;";
                _sqlDb.CreateCommand(query, tableName);
                // sqlite-net returns null for a string scalar when the query yields no row, so a
                // missing table gives false.
                var value = _sqlDb.ExecuteScalar<string>(query, tableName);

                return value != null;
            }
            catch (SQLite.SQLiteException)
            {
                // A SQLite error is reported as the table not existing, and the caller simply
                // skips that table.
                return false;
            }
        }

        /// <summary>
        /// Utility method to check if a sql table exists.
        /// </summary>
        /// <typeparam name="T">Class object type</typeparam>
        /// <returns>True or False</returns>
        public static bool TableExists<T>()
        {

            try
            {
                // Uses the class's simple name, so this finds a table only when the table is named
                // exactly like its entity class.
                var query = "SELECT name FROM sqlite_master WHERE type='table' AND name=?;";
                _sqlDb.CreateCommand(query, typeof(T).Name);
                var value = _sqlDb.ExecuteScalar<string>(query, typeof(T).Name);

                return value != null;
            }
            catch (SQLite.SQLiteException)
            {
                // Only SQLiteException is caught; any other exception, such as one from an unset
                // connection, reaches the caller.
                return false;
            }
        }
        #endregion
    }
}
