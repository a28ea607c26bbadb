using SQLite;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Holds the local database version; both Key and Version start at zero.
    /// </summary>
    public class MGMDatabaseVersion
    {
        [PrimaryKey]
        public int Key { get; set; } = 0;
        public int Version { get; set; } = 0;
    }
}
