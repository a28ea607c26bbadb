/*
 * Brings the local database schema up to the latest version by running, in order, each migration
 * step between the stored version and the newest one. The whole run happens inside one database
 * transaction, and the new version number is recorded only after every step has run. Any exception
 * is logged and the transaction rolled back rather than rethrown, so callers carry on either way.
 * Performance logging brackets the run on both the success and failure paths.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Repositories.MIgrations;
using System;

namespace RalmeMex.DataServices.Repositories
{
    public class DatabaseMigration
    {
        public static void RunMigration()
        {
            PerfLogger.StartLog("DatabaseMigration.RunMigration", "Start DatabaseMigration.RunMigration");

            try
            {
                MGMDatabase.DbConnection.BeginTransaction();
                // Migrations run only when the stored version is behind; an up-to-date database
                // still commits an empty transaction.
                if (Settings.DBVersion < MGMDatabase.LatestVersion)
                {
                    // Index i holds the step from version i to i+1. For example, if DBVersion is
                    // 17 and LatestVersion is 20, entries 17, 18 and 19 run (MigrateV24,
                    // MigrateV25, MigrateV26).
                    for (int i = Settings.DBVersion; i < MGMDatabase.LatestVersion; i++)
                        versions[i]();

                    // The version is saved both in the settings and in the database.
                    Settings.DBVersion = MGMDatabase.LatestVersion;
                    MGMDatabase.UpdateVersionInfo(MGMDatabase.LatestVersion);
                }

                MGMDatabase.DbConnection.Commit();
            }
            catch (Exception ex)
            {
                ex.Log("Migration Failed");
                MGMDatabase.DbConnection.Rollback();
            }
            PerfLogger.EndLog("DatabaseMigration.RunMigration", "End DatabaseMigration.RunMigration", false);
        }

        /// <summary>
        /// Ordered migration steps indexed by the version they upgrade from; entry 15 is a no-op,
        /// so that version advances without schema changes.
        /// </summary>
        private static Action[] versions = {
            () => InitialMigration.Migrate12To15(),
            () => InitialMigration.Migrate(),
            () => InitialMigration.MigrateV16(),
            () => InitialMigration.MigrateV17(),
            () => InitialMigration.MigrateV171(),
            () => InitialMigration.MigrateV18(),
            () => InitialMigration.MigrateV181(),
            () => InitialMigration.MigrateV182(),
            () => InitialMigration.MigrateV183(),
            () => InitialMigration.MigrateV19(),
            () => InitialMigration.MigrateV191(),
            () => InitialMigration.MigrateV20(),
            () => InitialMigration.MigrateV21(),
            () => InitialMigration.MigrateV22(),
            () => InitialMigration.MigrateV23(),
            () => { },
            () => InitialMigration.MigrateV231(),
            () => InitialMigration.MigrateV24(),
            () => InitialMigration.MigrateV25(),
            () => InitialMigration.MigrateV26()
        };
    }
}
