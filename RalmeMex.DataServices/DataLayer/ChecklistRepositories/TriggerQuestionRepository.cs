/*
 * Repository for TriggerChildQuestions rows that passes the SQLite service to the shared base and
 * sets the table, primary key and foreign key names.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class TriggerQuestionRepository : BaseRespository<TriggerChildQuestions>, ITriggerQuestionRepository
    {
        public TriggerQuestionRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "TriggerChildQuestions";
            // The primary key is "TriggerQuestionKey", and rows link to their parent through
            // "InstanceIdentifier".
            PrimaryKeyName = "TriggerQuestionKey";
            ForeignKeyName = "InstanceIdentifier";
        }
    }
}
