/*
 * Repository for UserComments rows that reads and deletes comments by filtering the whole table
 * returned by the base class's GetTable. Comments can be selected through their QuestionPK or
 * ChecklistPK fields. Each delete method wraps its work in matching PerfLogger start and end
 * entries, logs any exception and swallows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class UserCommentsRepository : BaseRespository<UserComments>, IUserCommentsRepository
    {
        public UserCommentsRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "UserComments";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ChecklistPK";
        }

        /// <summary>
        /// Returns an empty list, not null, when no comment has this QuestionPK.
        /// </summary>
        public List<UserComments> FindAllForQuestionKey(int questionKey)
        {
            return GetTable().Where(i => i.QuestionPK == questionKey).ToList();
        }

        /// <summary>
        /// Deletes one row at a time through the base Delete, so a failure partway through leaves
        /// the earlier deletions in place.
        /// </summary>
        public void DeleteAllForQuestionKey(int questionKey)
        {
            PerfLogger.StartLog("UserCommentsStorageService.DeleteAllForQuestionKey", $"Start UserCommentsStorageService.DeleteAllForQuestionKey {questionKey}");
            try
            {
                var toDelete = GetTable().Where(i => i.QuestionPK == questionKey);
                if (toDelete != null)
                {
                    foreach (var item in toDelete)
                    {
                        Delete(item);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "DeleteAllForQuestionKey");
            }
            // Because this follows the catch block, the end entry is also written after a failure.
            PerfLogger.EndLog("UserCommentsStorageService.DeleteAllForQuestionKey", $"End UserCommentsStorageService.DeleteAllForQuestionKey {questionKey}");
        }

        public void DeleteForChecklistKey(string checklistKey)
        {
            PerfLogger.StartLog("UserCommentsStorageService.DeleteForChecklistKey", "Start UserCommentsStorageService.DeleteForChecklistKey " + checklistKey);
            try
            {
                // Only comments whose QuestionPK is 0 match. For example, with key "A", a comment
                // with ChecklistPK "A" and QuestionPK 5 is kept.
                var toDelete = GetTable().Where(i => i.ChecklistPK == checklistKey && i.QuestionPK == 0);
                if (toDelete != null)
                {
                    foreach (var item in toDelete)
                    {
                        Delete(item);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "DeleteForChecklistKey");
            }
            PerfLogger.EndLog("UserCommentsStorageService.DeleteForChecklistKey", "End UserCommentsStorageService.DeleteForChecklistKey " + checklistKey);
        }
    }
}
