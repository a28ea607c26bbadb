/*
 * SQLite row for one batch workflow step. Key is an auto-incremented local primary key, separate
 * from the Id value.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class BatchWorkflow
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public int ParentKey { get; set; }
        public int Id { get; set; }
        public int ExpiryInterval { get; set; }
        public int Sort { get; set; }
        public int NextCheckListId { get; set; }
        public string BatchActionTextId { get; set; }
    }

}
