/*
 * Repository for corrective action template entities that only sets the CorrectiveActionTemplate
 * table and the CorrectiveActionUniqueId primary key; all storage operations come from the base
 * repository.
 */
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using CorrectiveActionTemplate = RalmeMex.Entities.CorrectiveActionTemplate;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class CorrectIveActionTemplateRepository : BaseRespository<CorrectiveActionTemplate>, ICorrectiveActionsTemplateRepository
    {
        #region Constructors

        public CorrectIveActionTemplateRepository(ISqlite sqlite): base(sqlite)
        {
            TableName = "CorrectiveActionTemplate";
            PrimaryKeyName = "CorrectiveActionUniqueId";
        }

        #endregion
    }
}
