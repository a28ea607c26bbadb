/*
 * Repository for WorkflowDetail rows that passes the SQLite service to the shared base and sets
 * the table and primary key names.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class WorkflowDetailsRepository : BaseRespository<WorkflowDetail>, IWorkflowDetailRepository
    {
        public WorkflowDetailsRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "WorkflowDetail";
            PrimaryKeyName = "Key";
        }
    }
}
