/*
 * Repository for Tags rows that hands the SQLite service to the shared base and names the table,
 * its primary key and foreign key.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class TagRepository : BaseRespository<Tags>, ITagsRespository
    {
        public TagRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "Tags";
            PrimaryKeyName = "Key";
            ForeignKeyName = "TagTextId";
        }
    }
}
