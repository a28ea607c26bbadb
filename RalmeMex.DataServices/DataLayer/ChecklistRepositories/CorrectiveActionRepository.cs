/*
 * Repository for corrective action entities in the CorrectiveAction table, keyed by Key and linked
 * to a parent through ResponseOptionPK; it adds nothing beyond the base repository's operations.
 */
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using CorrectiveAction = RalmeMex.Entities.CorrectiveAction;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class CorrectiveActionRepository : BaseRespository<CorrectiveAction>, ICorrectiveActionRepository
    {
        #region Constructors

        public CorrectiveActionRepository(ISqlite sqlite):base(sqlite)
        {
            TableName = "CorrectiveAction";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ResponseOptionPK";
        }

        #endregion
    }
}
