/*
 * Stores corrective action responses keyed by the QuestionResponsePK of the question response they
 * belong to. Its one added method converts a model with the static mapper and upserts it by that
 * key. It wraps the work in PerfLogger entries and logs failures instead of throwing them.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using System;
using CorrectiveActionResponse = RalmeMex.Entities.CorrectiveActionResponse;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class CorrectiveActionResponseRepository : BaseRespository<CorrectiveActionResponse>, ICorrectiveActionResponseRepository
    {
        #region Constructors

        public CorrectiveActionResponseRepository(ISqlite sqlite):base(sqlite)
        {
            TableName = "CorrectiveActionResponse";
            PrimaryKeyName = "QuestionResponsePK";
            // The foreign key name is empty, so no parent column is named for this table.
            ForeignKeyName = string.Empty;
        }

        #endregion
        

        public void Upsert(RalmeMex.Models.CorrectiveActionResponse correctiveActionResponse)
        {
            PerfLogger.StartLog($"CorrectiveActionResponseStorageService.Upsert(int questionResponseKey, CorrectiveActionResponse correctiveActionResponse)",$"Start CorrectiveActionResponseStorageService.Upsert(int questionResponseKey,CorrectiveActionResponse correctiveActionResponse) {correctiveActionResponse.QuestionResponsePK})");
            try
            {
                // The upsert uses the entity's QuestionResponsePK, so saving again for the same
                // question response targets the same key rather than adding another entry under a
                // new one.
                var cAR = CorrectiveActionResponseMapper.Map(correctiveActionResponse);
                Upsert(cAR.QuestionResponsePK, 
                    cAR);                
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(Upsert));
            }
            PerfLogger.EndLog($"CorrectiveActionResponseStorageService.Upsert(int questionResponseKey, CorrectiveActionResponse correctiveActionResponse)",$"End CorrectiveActionResponseStorageService.Upsert(int questionResponseKey, CorrectiveActionResponse correctiveActionResponse) {correctiveActionResponse.QuestionResponsePK})");
        }
    }
}
