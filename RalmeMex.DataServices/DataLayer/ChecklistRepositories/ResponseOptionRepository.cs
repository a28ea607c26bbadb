/*
 * Sets up the base repository for QuestionResponseOption entities in their table, keyed by Key,
 * with QuestionPK as the foreign key, which QuestionRepository fills with the question's Key.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class ResponseOptionRepository : BaseRespository<QuestionResponseOption>, IResponseOptionRepository
    {

        public ResponseOptionRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "QuestionResponseOption";
            PrimaryKeyName = "Key";
            ForeignKeyName = "QuestionPK";
        }
    }
}
