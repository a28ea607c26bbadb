/*
 * Stores QuestionResponse entities keyed by Key and linked to a question through QuestionPK. It
 * also clears all responses of a question together with their corrective action responses.
 * QuestionRepository calls the clearing method before a new non-Temperature response is inserted,
 * when the response list is null, and when a question is deleted.
 */
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using Prism.Ioc;
using System;
using Bratero.CustomerAuditApplication;
using System.Collections.Generic;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class QuestionResponseRepository : BaseRespository<QuestionResponse>, IQuestionResponseRepository
    {
        public QuestionResponseRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "QuestionResponse";
            PrimaryKeyName = "Key";
            ForeignKeyName = "QuestionPK";
        }

        /// <summary>
        /// Errors are logged and not thrown; when FindAll returns null, nothing is deleted.
        /// </summary>
        public void DeleteResponsesandRelatedModels(int QuestionPK)
        {
            PerfLogger.StartLog($"{"QuestionResponseStorageService.DeleteAllForChecklistQuestion"}",
                    $"Start {$"QuestionResponseStorageService.DeleteAllForChecklistQuestion {QuestionPK}"}");
            try
            {
                List<Entities
                    .QuestionResponse> questionResponses =
                    FindAll(QuestionPK, StorageKeyType.ForeignKey);
                // This repository is resolved from Settings.Container at call time instead of
                // being injected.
                ICorrectiveActionResponseRepository correctiveActionResponseRepository =
            Settings.Container.Resolve<ICorrectiveActionResponseRepository>();

                if (questionResponses != null)
                {
                    foreach (Entities.QuestionResponse item in
                        questionResponses)
                    {
                        Delete(item);
                        // Each response row is deleted on its own, and the corrective action
                        // response repository is then asked to delete by primary key using that
                        // response's Key.
                        correctiveActionResponseRepository.Delete(item.Key, StorageKeyType.PrimaryKey);
                    }

                    // A final delete by QuestionPK, through the container-resolved repository,
                    // removes any rows for the question that are still left after the loop.
                    Settings
                        .Container
                        .Resolve<IQuestionResponseRepository>().Delete(QuestionPK, StorageKeyType.ForeignKey);
                }

            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(DeleteResponsesandRelatedModels));
            }
            PerfLogger.EndLog($"{"QuestionResponseStorageService.DeleteAllForChecklistQuestion"}",
                $"End {$"QuestionResponseStorageService.DeleteAllForChecklistQuestion {QuestionPK}"}");
        }
    }
}
