/*
 * Sets up the base repository for ResponseTemplate entities in the ResponseTemplate table, with
 * Key as primary key and ResponseKey as the foreign-key column.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class ResponseRepository : BaseRespository<ResponseTemplate>, IResponseRepository
    {
        public ResponseRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "ResponseTemplate";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ResponseKey";
        }
    }
}
