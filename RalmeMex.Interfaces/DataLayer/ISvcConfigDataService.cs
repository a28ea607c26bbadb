namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Create the table before inserting or fetching. Both key parameters default to "1", so calls
    /// made without a key use the same entry.
    /// </summary>
    public interface ISvcConfigDataService
    {
        /// <summary>
        /// Creates the SVC configuration table if not exists.
        /// </summary>
        void CreateSvcConfigTableIfNotExists();
        /// <summary>
        /// Inserts the or update SVC configuration if exists.
        /// </summary>
        /// <param name="configData">The configuration data.</param>
        /// <param name="key">The key (Help file version collection).</param>
        void InsertOrUpdateSvcConfig(string configData, string key = "1");
        /// <summary>
        /// Fetches the help file version by key (help file version collection).
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Help file version detail (Service Config Details)</returns>
        string FetchIfSvcConfigDataPresent(string key = "1");
    }
}
