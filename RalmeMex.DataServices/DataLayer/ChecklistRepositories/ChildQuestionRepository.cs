/*
 * Sets up the base repository for ChildQuestionTemplate entities in the ChildQuestionTemplate
 * table, with TriggerQuestionID as the primary-key column and ListQuestionKey as the foreign-key
 * column.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class ChildQuestionRepository : BaseRespository<ChildQuestionTemplate>, IChildQuestionTemplateRepository
    {
        public ChildQuestionRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "ChildQuestionTemplate";
            PrimaryKeyName = "TriggerQuestionID";
            ForeignKeyName = "ListQuestionKey";
        }
    }
}
