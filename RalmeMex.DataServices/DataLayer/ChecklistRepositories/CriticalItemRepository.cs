/*
 * Holds two repositories for critical item data: corrective actions in
 * CriticalItemCorrectiveAction, and their trainings in CITraining, which link back through
 * CorrectiveActionId. Deleting a corrective action first removes its trainings through the
 * training repository resolved from the container, by foreign key, and then deletes the action
 * row. Saving a training checks for an existing row with the same training and action ids to
 * choose between update and insert.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Ioc;
using System.Linq;
using CriticalItemCorrectiveAction = RalmeMex.Entities.CriticalItemCorrectiveAction;
using CITraining = RalmeMex.Entities.CITraining;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class CriticalItemRepository : BaseRespository<CriticalItemCorrectiveAction>, ICriticalItemRepository
    {
        #region Constructors

        public CriticalItemRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "CriticalItemCorrectiveAction";
            PrimaryKeyName = "CorrectiveActionId";
            ForeignKeyName = "CorrectiveActionIdentifier";
        }

        #endregion

        /// <summary>
        /// Maps the model and upserts it by CorrectiveActionId, with no logging or exception
        /// handling, so failures reach the caller.
        /// </summary>
        public void Upsert(RalmeMex.Models.CriticalItemCorrectiveAction criticalItem)
        {
            CriticalItemCorrectiveAction cICA = CriticalItemCorrectiveActionMapper.Map(criticalItem);
            Upsert(cICA.CorrectiveActionId, 
                cICA);
        }

        public void Delete(RalmeMex.Models.CriticalItemCorrectiveAction criticalItem)
        {
            //To remove child objects
            var container = Settings.Container;
            var ciTrainingsRepository = container.Resolve<ICriticalItemTrainingsRepository>();
            // Trainings are deleted by the foreign key column, using the action's
            // CorrectiveActionId, before the parent row is removed.
            ciTrainingsRepository.Delete(criticalItem.CorrectiveActionId, StorageKeyType.ForeignKey);

            CriticalItemCorrectiveAction cICA = CriticalItemCorrectiveActionMapper.Map(criticalItem);
            Delete(cICA);
        }
    }

    public class CriticalItemTrainingsRepository : BaseRespository<CITraining>, ICriticalItemTrainingsRepository
    {
        #region Constructors

        public CriticalItemTrainingsRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "CITraining";
            PrimaryKeyName = "Key";
            // CorrectiveActionId is the column that the corrective action Delete relies on to
            // remove trainings by foreign key.
            ForeignKeyName = "CorrectiveActionId";
        }

        #endregion 

        /// <summary>
        /// Existence is decided by the TrainingId and CorrectiveActionId pair, not by the Key
        /// column. For example, training 7 already stored under action 12 is updated, while the
        /// same training under action 13 is inserted as a new row. Failures are logged and not
        /// rethrown.
        /// </summary>
        public void Upsert(RalmeMex.Models.CITraining ciTraining)
        {
            PerfLogger.StartLog($"CriticalItemTrainingsStorageService.Upsert(CITraining ciTraining)", $"Start CriticalItemTrainingsStorageService.Upsert(CITraining ciTraining) {ciTraining.TrainingName})");
            try
            {
                CITraining ciTrainingEntity = CITrainingMapper.Map(ciTraining);
                //To update instead of insert as auto increment primary key.
                if (GetTable().Where(i => i.TrainingId == ciTraining.TrainingId && i.CorrectiveActionId == ciTraining.CorrectiveActionId).Any())
                {
                    Update(ciTrainingEntity);
                }
                else
                {
                    Insert(ciTrainingEntity);
                }
            }
            catch (System.Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(Upsert));
            }
            PerfLogger.EndLog($"CriticalItemTrainingsStorageService.Upsert(CITraining ciTraining)", $"End CriticalItemTrainingsStorageService.Upsert(CITraining ciTraining) {ciTraining.TrainingName})");
        }
    }
}
