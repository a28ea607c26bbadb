/*
 * Sets up the base repository for QuestionNotAvailableListTemplate entities in the table of that
 * name, keyed by Key; no foreign-key column is set here.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class QuestionNotAvailableRepository : BaseRespository<QuestionNotAvailableListTemplate>, IQuestionNotAvailableRepository
    {

        public QuestionNotAvailableRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "QuestionNotAvailableListTemplate";
            PrimaryKeyName = "Key";
        }

  
    }
}
