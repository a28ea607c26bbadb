using SQLite;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Holds the local database version; both Key and Version start at zero. The one row kept is
    /// the one keyed by VersionKey.
    /// </summary>
    public class MGMDatabaseVersion
    {
        public const int VersionKey = 1;

        [PrimaryKey]
        public int Key { get; set; } = 0;
        public int Version { get; set; } = 0;
    }
}
