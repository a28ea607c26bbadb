/*
 * Keeps string configuration values in a two-column SvcConfig table keyed by ID, using the
 * BaseRespository database. The read and the write each run CREATE TABLE IF NOT EXISTS first, so
 * callers need no setup step, and both default to key "1".
 */
using RalmeMex.Common;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer
{
    public class SvcConfigDataService : BaseRespository<SvcConfig> , ISvcConfigDataService
    {
        public SvcConfigDataService(ISqlite sQLiteConnection) : base(sQLiteConnection)
        {
            TableName = "SvcConfig";
            PrimaryKeyName = "ID";
            ForeignKeyName = string.Empty;
        }

        public void CreateSvcConfigTableIfNotExists()
        {
            this.Database.Execute($"CREATE TABLE IF NOT EXISTS [SvcConfig] ([ID] VARCHAR NOT NULL PRIMARY KEY, [Value] VARCHAR  NULL)");
        }

        public void InsertOrUpdateSvcConfig(string configData,string key="1")
        {
            this.CreateSvcConfigTableIfNotExists();            
            // INSERT OR REPLACE overwrites the Value of an existing ID, so saving twice under key
            // "1" leaves one row holding the latest data.
            this.Database.Execute("INSERT OR REPLACE INTO  SvcConfig VALUES(?,?)", key, configData);
        }

        public string FetchIfSvcConfigDataPresent(string key="1")
        {
            this.CreateSvcConfigTableIfNotExists();
           // ExecuteScalar returns the Value column of the row whose ID matches the key.
           return this.Database.ExecuteScalar<string>("SELECT value FROM SvcConfig WHERE SvcConfig.ID==?", key);
        }
    }
}
