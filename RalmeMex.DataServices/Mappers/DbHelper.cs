/*
 * Downloaded checklist template data is written into the local SQLite database, and checklists
 * deleted on the server are removed along with the rows that depend on them. SaveChecklistDetails
 * drops the template indexes, then writes each collection in turn. Some collections go through
 * InsertOrReplaceDetails, which either upserts rows or wipes and reloads the table. Others go
 * through helpers that resolve a repository from the Prism container, look up the existing row by
 * its natural key columns and then update or insert. ResetTemplateIndexes rebuilds the indexes at
 * the end. DeleteChecklistDetails turns the server's deletion lists into batched, parameterized
 * DELETE statements through DeleteDetails and AppendQueryWithData, and leaves out rows still
 * referenced by workflow checklists submitted in the last day. Every step shares
 * MGMDatabase.DbConnection, and each helper logs exceptions raised inside its try block instead of
 * rethrowing, so the next collection is still written.
 */
using AlviRel.Agent;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ApiModel;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Polly;
using Prism;
using Prism.Ioc;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xamarin.Essentials;
using RtmDetails = RalmeMex.Entities.RtmDetails;
using TriggerChildQuestions = RalmeMex.Entities.TriggerChildQuestions;
using WorkflowFoodItem = RalmeMex.Entities.WorkflowFoodItem;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// Has no instance state. Every member works on the shared MGMDatabase.DbConnection, and
    /// callers use the static methods directly.
    /// </summary>
    public static class DbHelper
    {
        private static ICallTracker _alviRelSqlCallTracker;
        /// <summary>
        /// Taken only around each single-row InsertOrReplace in the upsert branch of
        /// InsertOrReplaceDetails. The bulk DeleteAll/InsertAll branch and the repository-based
        /// helpers run without it.
        /// </summary>
        private static readonly object objLock = new object();
        /// <summary>
        /// Save/Update the checklist downloaded from the cloud
        /// </summary>
        /// <param name="checklistDetailsBase"></param>
        internal static void SaveChecklistDetails(ChecklistDetailsBase checklistDetailsBase)
        {
            // Most helpers catch their own exceptions. If one does reach this catch, every later
            // step is skipped, including ResetTemplateIndexes.
            try
            {
                PerfLogger.StartLog("DbHelper.SaveChecklistDetails", "Start SaveChecklistDetails");

                // The lookup indexes are dropped before the bulk writes, so SQLite does not have
                // to maintain them row by row during the load. IF EXISTS turns a drop into a no-op
                // when the index is already absent. ResetTemplateIndexes later issues CREATE INDEX
                // IF NOT EXISTS for the indexes it names.
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS ExpiryAlertTemplate_ListKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS QuestionTemplate_ListKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS ResponseTemplate_QuestionListKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS CorrectiveActionTemplate_ResponseKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS FoodItemTemplate_QuestionListKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS Products_QuestionListKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS TriggerChildQuestions_TriggerQuestionKey;"), 9);
                _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS Tags_MappingId;"), 9);

                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - indexes dropped", true);

                // Goes through InsertOrReplaceDetails. If the last list-metadata check is less
                // than 12 hours old, that helper upserts row by row. Otherwise it empties the
                // ChecklistDetails table and bulk inserts. A null or empty list leaves the table
                // untouched.
                InsertOrReplaceDetails(checklistDetailsBase.ChecklistDetails);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.ChecklistDetails.Count()} ChecklistDetails saved", true);

                InsertOrReplaceDetails(checklistDetailsBase.ExpiryAlerts);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.ExpiryAlerts.Count()} ExpiryAlerts saved", true);

                InsertOrReplaceDetails(checklistDetailsBase.Questions);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.Questions.Count()} Questions saved", true);

                InsertOrReplaceDetails(checklistDetailsBase.Products);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.Products.Count()} products saved", true);

                // The key-matching pass runs first. It finds rows by ListQuestionKey and
                // ResponseKey and copies their Key onto the same objects. When
                // InsertOrReplaceDetails then writes the list, each object already carries the key
                // of its stored row.
                InsertOrReplaceParentResponse(checklistDetailsBase.Responses);
                InsertOrReplaceDetails(checklistDetailsBase.Responses);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.Responses.Count()} Responses saved", true);

                // Corrective action templates are written only through the key-matching helper,
                // never through the wipe-and-reload path. Rows on the device that are absent from
                // the download therefore stay in place here.
                InsertOrReplaceCorrectievActionTemplate(checklistDetailsBase.CorrectiveActions);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.CorrectiveActions.Count()} CorrectiveActions saved", true);

                // Uses the same two-pass pattern as responses. Stored Keys are first copied onto
                // matching food items by ListQuestionKey and ListFoodItemId, then the list is
                // handed to InsertOrReplaceDetails.
                InsertOrReplaceParentFoodItem(checklistDetailsBase.FoodItems);
                InsertOrReplaceDetails(checklistDetailsBase.FoodItems);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.FoodItems.Count()} FoodItems saved", true);

                // The Count calls from here on use ?. because these lists may be null. The trigger
                // and not-available helpers return early on null.
                InsertOrReplaceQuestionNotAvailable(checklistDetailsBase.QuestionNotAvailableList);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.QuestionNotAvailableList?.Count()} QuestionNotAvailableList saved", true);

                InsertOrReplaceTriggerObject(checklistDetailsBase.TriggerQuestions);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.TriggerQuestions?.Count()} TriggerQuestion saved", true);

                InsertOrReplaceTagsObject(checklistDetailsBase.Tags);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - {checklistDetailsBase.Tags?.Count()} Tags saved", true);

                // Each workflow helper returns at once on a null or empty list. RTMTransaction
                // merges incoming RTM rows with the stored ones instead of replacing them.
                InsertOrReplaceWorkFlowDetailsTemplate(checklistDetailsBase.WorkflowChecklists);
                InsertOrReplaceBatchChildChecklistTemplate(checklistDetailsBase.WorkflowChildDetails);
                InsertOrReplaceBatchChildFoodItemTemplate(checklistDetailsBase.BatchChildFoodItems);
                InsertOrReplaceWorkflowFoodItemTemplate(checklistDetailsBase.BatchFoodItems);
                RTMTransaction(checklistDetailsBase.RtmDetails);

                // Runs only after all collections have been written, so the indexes are built once
                // over the final data rather than kept up to date during the inserts.
                ResetTemplateIndexes();

                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails - Indexes Reset", true);
                PerfLogger.EndLog("DbHelper.SaveChecklistDetails", $"End SaveChecklistDetails", false);

            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed. SaveChecklistDetails returns normally
                // either way, so its caller cannot tell a partial save from a complete one.
                exception.Log(nameof(DbHelper), nameof(SaveChecklistDetails), $"DeviceTime: {DateTime.Now} ExceptionMessage: {exception.Message}");
            }
        }

        /// <summary>
        /// On checklist edit firstly deleted the existing checklist then fetch from Load all.
        /// </summary>
        /// <param name="InstanceIdentifiers"></param>
        public static void DeleteDuplicateChecklis(string InstanceIdentifiers)
        {
            // Wraps the single identifier in a one-element list. DeleteDetails then issues DELETE
            // FROM [ChecklistTemplate] WHERE [InstanceIdentifier] IN (?). No Checklist or question
            // rows are touched here.
            PerfLogger.StartLog("DbHelper.DeleteDuplicateChecklis", "Start DeleteDuplicateChecklis");
            DeleteDetails(new() { InstanceIdentifiers }, "ChecklistTemplate", "InstanceIdentifier");
        }

        /// <summary>
        /// Delete the checklist and the associates saved
        /// </summary>
        /// <param name="deletedList"></param>
        public static void DeleteChecklistDetails(DeletedListResponse deletedList)
        {
            try
            {
                PerfLogger.StartLog(nameof(DbHelper) + "." + nameof(DeleteChecklistDetails), "Start " + nameof(DeleteChecklistDetails));
                // Master templates go first, keyed by the deleted instance identifiers.
                DeleteDetails(deletedList.InstanceIdentifier, "ChecklistTemplate", "InstanceIdentifier");
                // Loaded once and reused for every exclusion list below. It holds the batch-child
                // and associated-child workflow checklists submitted within the last day,
                // translated into models with their questions.
                var checklists = GetSubmittedBatchChecklists();
                // Keeps only the submitted checklists whose master is among the deleted
                // identifiers. These are the child checklists that must survive the deletion.
                var batchSubmittedChecklists = checklists?.Where(x => deletedList.InstanceIdentifier.Contains(x.AssociatedMasterChecklistIdentifier)).ToList();
                // The & evaluates both sides. A null list gives null > 0, which is false, so the
                // exclusion branch is taken only when at least one protected checklist exists.
                if (batchSubmittedChecklists != null & batchSubmittedChecklists?.Count() > 0)
                {
                    // Example: deleted masters [A] and a protected child C1 give DELETE FROM
                    // [Checklist] WHERE [AssociatedMasterChecklistIdentifier] IN (?) and
                    // InstanceIdentifier not in (?), with parameters [A, C1]. The closing bracket
                    // comes from AppendQueryWithData.
                    DeleteDetails(deletedList.InstanceIdentifier, "Checklist", "AssociatedMasterChecklistIdentifier", new() { batchSubmittedChecklists.Select(x => x.InstanceIdentifier.ToString()).ToList() }, new() { " and InstanceIdentifier not in (" });
                }
                else
                {
                    // With nothing to protect, every Checklist row whose master was deleted is
                    // removed.
                    DeleteDetails(deletedList.InstanceIdentifier, "Checklist", "AssociatedMasterChecklistIdentifier");
                }

                var deletedResponseList = deletedList.DeletedResponseList;
                // With no question, response, food item or trigger IDs there is nothing more to
                // delete. Templates and checklists have already been handled above, and the
                // finally block still closes the performance log.
                if (deletedResponseList == null ||
                    (deletedResponseList.FoodItemIds.IsNullOrCountZero() &&
                    deletedResponseList.ListResponseIds.IsNullOrCountZero() &&
                    deletedResponseList.QuestionsIds.IsNullOrCountZero() &&
                    deletedResponseList.TriggerQuestionIds.IsNullOrCountZero()))
                {
                    return;
                }
                // Questions of the protected submitted checklists. Their keys, and the keys of
                // their food items, products, responses and corrective actions, become the not in
                // exclusions that follow.
                var checklistsQ = checklists?.Where(x => x.Questions != null)?.SelectMany(x => x.Questions);
                var checklistsQuestionsId = checklistsQ?.Select(x => x.Key.ToString())?.ToList();
                //Questions
                DeleteDetails(deletedResponseList.QuestionsIds, "QuestionTemplate", "ListQuestionKey");
                if (checklistsQuestionsId.IsNullOrCountZero())
                {
                    // With no protected keys, the SQL becomes ... WHERE [Id] IN (?,..) and
                    // ChecklistInstanceId in (select Checklist.InstanceIdentifier from Checklist
                    // where Checklist.AssociatedMasterChecklistIdentifier in (?,..)). The true
                    // flag adds the second ) that closes the sub-select. Because this runs after
                    // the Checklist deletions above, the sub-select sees only the Checklist rows
                    // those left in place.
                    DeleteDetails(deletedResponseList.QuestionsIds, "ChecklistQuestion", "Id", new() { deletedList.InstanceIdentifier }, new() { " and ChecklistInstanceId in (select Checklist.InstanceIdentifier from Checklist where Checklist.AssociatedMasterChecklistIdentifier in (" }, new() { true });
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "ChecklistQuestion", "TriggerQuestionID", new() { deletedList.InstanceIdentifier }, new() { " and ChecklistInstanceId in (select Checklist.InstanceIdentifier from Checklist where Checklist.AssociatedMasterChecklistIdentifier in (" }, new() { true });
                }
                else
                {
                    // Two clauses are appended in order. The first gets the extra bracket (flag
                    // true) and the second does not (flag false). Parameters follow the
                    // placeholders: question IDs, then deleted master identifiers, then protected
                    // question keys, for example ... in (?)) and Key not in (?,?).
                    DeleteDetails(deletedResponseList.QuestionsIds, "ChecklistQuestion", "Id", new() { deletedList.InstanceIdentifier, checklistsQuestionsId }, new() { " and ChecklistInstanceId in(select Checklist.InstanceIdentifier from Checklist where Checklist.AssociatedMasterChecklistIdentifier in (", " and Key not in (" }, new() { true, false });
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "ChecklistQuestion", "TriggerQuestionID", new() { deletedList.InstanceIdentifier, checklistsQuestionsId }, new() { " and ChecklistInstanceId in(select Checklist.InstanceIdentifier from Checklist where Checklist.AssociatedMasterChecklistIdentifier in (", " and Key not in (" }, new() { true, false });
                }

                //Question Foods
                DeleteDetails(deletedResponseList.QuestionsIds, "FoodItemTemplate", "ListQuestionKey");
                DeleteDetails(deletedResponseList.TriggerQuestionIds, "FoodItemTemplate", "TriggerQuestionID");
                // Flattens the keys of every food item under the protected questions into one list
                // of strings. It is null when checklistsQ is null.
                var foodItemTempleateKeys = checklistsQ?.Where(x => x.FoodItems != null)?.SelectMany(x => x.FoodItems.Select(f => f.Key.ToString()).ToList()).ToList();
                if (foodItemTempleateKeys.IsNullOrCountZero())
                {
                    DeleteDetails(deletedResponseList.QuestionsIds, "FoodItem", "QuestionPK");
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "FoodItem", "TriggerQuestionID");
                }
                else
                {
                    // Food item rows belonging to deleted questions are removed unless their Key
                    // appears among the protected food item keys.
                    DeleteDetails(deletedResponseList.QuestionsIds, "FoodItem", "QuestionPK", new() { foodItemTempleateKeys }, new() { " and Key not in (" }, new() { false });
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "FoodItem", "TriggerQuestionID", new() { foodItemTempleateKeys }, new() { " and Key not in (" }, new() { false });
                }

                //Products
                DeleteDetails(deletedResponseList.TriggerQuestionIds, "ChildQuestionTemplate", "TriggerQuestionID");
                // The ProductKey values of the protected questions, turned into strings.
                var ProductTemplateKeys = checklistsQ?.Where(x => x.Products != null)?.SelectMany(x => x.Products.Select(f => f.ProductKey.ToString()).ToList()).ToList();
                if (ProductTemplateKeys.IsNullOrCountZero())
                {
                    DeleteDetails(deletedResponseList.QuestionsIds, "Products", "ListQuestionKey");
                }
                else
                {
                    // The protected ProductKey values are used as the Key not in exclusion on the
                    // Products table.
                    DeleteDetails(deletedResponseList.QuestionsIds, "Products", "ListQuestionKey", new() { ProductTemplateKeys }, new() { " and Key not in (" }, new() { false });
                }

                //Response
                DeleteDetails(deletedResponseList.ListResponseIds, "ResponseTemplate", "ResponseKey");
                DeleteDetails(deletedResponseList.TriggerQuestionIds, "ResponseTemplate", "TriggerQuestionID");
                // The response options of the protected questions, kept as a sequence so that
                // their corrective actions can be collected below.
                var checklistresponse = checklistsQ?.Where(x => x.ResponseOptions != null)?.SelectMany(q => q.ResponseOptions);
                var workfloRresponseOptions = checklistresponse?.Select(qro => qro.Key.ToString())?.ToList();
                if (workfloRresponseOptions.IsNullOrCountZero())
                {
                    DeleteDetails(deletedResponseList.ListResponseIds, "QuestionResponseOption", "ResponseKey");
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "QuestionResponseOption", "TriggerQuestionID");
                }
                else
                {
                    // No bracket list is passed, so only AppendQueryWithData's own closing ) is
                    // emitted: ... IN (?,..) and Key not in (?,..).
                    DeleteDetails(deletedResponseList.ListResponseIds, "QuestionResponseOption", "ResponseKey", new() { workfloRresponseOptions }, new() { " and Key not in (" });
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "QuestionResponseOption", "TriggerQuestionID", new() { workfloRresponseOptions }, new() { " and Key not in (" });
                }

                DeleteDetails(deletedResponseList.ListResponseIds, "CorrectiveActionTemplate", "ResponseKey");
                DeleteDetails(deletedResponseList.TriggerQuestionIds, "CorrectiveActionTemplate", "TriggerQuestionID");
                // Collects the CorrectiveActionKey of every corrective action under the protected
                // response options.
                var caPKeyList = checklistresponse?.Where(x => x.CorrectiveActions != null)?.SelectMany(ro => ro.CorrectiveActions.Select(ca => ca.CorrectiveActionKey.ToString()).ToList()).ToList();
                if (caPKeyList.IsNullOrCountZero())
                {
                    DeleteDetails(deletedResponseList.ListResponseIds, "CorrectiveAction", "ResponseOptionPK");
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "CorrectiveAction", "TriggerQuestionID");
                }
                else
                {
                    DeleteDetails(deletedResponseList.ListResponseIds, "CorrectiveAction", "ResponseOptionPK", new() { caPKeyList }, new() { " and Key not in (" });
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "CorrectiveAction", "TriggerQuestionID", new() { caPKeyList }, new() { " and Key not in (" });
                }

                // Collects the QuestionResponsePK of each corrective action response recorded on
                // the protected questions. It is never null, so the branch below depends only on
                // its count.
                var questionResponsePKList = new List<string>();
                if (checklistsQ != null && checklistsQ.Count() > 0)
                {
                    foreach (var question in checklistsQ)
                    {
                        // When QuestionResponses is null, the lifted comparison j < null is false
                        // and the loop body never runs for that question.
                        for (int j = 0; j < question.QuestionResponses?.Count(); j++)
                        {
                            if (question.QuestionResponses[j]?.CorrectiveActionResponse != null)
                            {
                                questionResponsePKList.Add(question.QuestionResponses[j].CorrectiveActionResponse.QuestionResponsePK.ToString());
                            }
                        }
                    }
                }

                if (questionResponsePKList.IsNullOrCountZero())
                {
                    DeleteDetails(deletedResponseList.ListResponseIds, "CorrectiveActionResponse", "QuestionResponsePK");
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "CorrectiveActionResponse", "TriggerQuestionID");
                }
                else
                {
                    // Here the exclusion column is QuestionResponsePK rather than Key, matching
                    // the values collected above.
                    DeleteDetails(deletedResponseList.ListResponseIds, "CorrectiveActionResponse", "QuestionResponsePK", new() { questionResponsePKList }, new() { " and QuestionResponsePK not in (" });
                    DeleteDetails(deletedResponseList.TriggerQuestionIds, "CorrectiveActionResponse", "TriggerQuestionID", new() { questionResponsePKList }, new() { " and QuestionResponsePK not in (" });
                }
            }
            catch (Exception exception)
            {
                // Any exception, including the parameter-count check inside DeleteDetails, stops
                // the remaining deletions for this call. The exception is logged, not rethrown.
                exception.Log(nameof(DbHelper), nameof(DeleteChecklistDetails), $"DeviceTime: {DateTime.Now}");
            }
            finally
            {
                // Runs on every exit path, including the early return when there is no item-level
                // deletion list.
                PerfLogger.EndLog("DbHelper.DeleteChecklistDetails", $"End DeleteChecklistDetails");
            }
        }

        /// <summary>
        /// Returns a non-null list, possibly empty, of translated model checklists. It combines
        /// batch-child workflow checklists with associated-child workflow checklists whose
        /// submission started or completed within the last day.
        /// </summary>
        private static List<Models.Checklist> GetSubmittedBatchChecklists()
        {
            // The SQL filters on workflow id, batch number, the batch-child flag and the three
            // submitted statuses. The 24-hour window is then applied in memory against the
            // device's local DateTime.Now. Only the instance identifiers are kept for re-loading.
            var submittedWFchecklists = MGMDatabase.DbConnection.Query<Entities.Checklist>("select * from Checklist where  WorkFlowId notnull and WorkFlowId>0 and batchNumber notnull and IsBatchChildWorkFlowChecklist=1 and (SubmissionStatus='ManualSubmissionInitiated' or SubmissionStatus='Submitted' or SubmissionStatus='AutoSubmitted')")?.Where(x => x.SubmittedDeviceTime >= DateTime.Now.AddDays(-1))?.Select(c => c.InstanceIdentifier);
            // Uses the same status and time filters as the query above, but on the
            // associated-child flag and without requiring a batch number.
            var associatedSubmittedWFchecklists = MGMDatabase.DbConnection.Query<Entities.Checklist>("select * from Checklist where  WorkFlowId notnull and WorkFlowId>0  and IsAssociateChildWorkFlowChecklist=1 and (SubmissionStatus='ManualSubmissionInitiated' or SubmissionStatus='Submitted' or SubmissionStatus='AutoSubmitted')")?.Where(x => x.SubmittedDeviceTime >= DateTime.Now.AddDays(-1))?.Select(c => c.InstanceIdentifier);

            List<Models.Checklist> batchSubmittedChecklists = new List<Models.Checklist>();
            List<Models.Checklist> AssociateSubmittedChecklists = new List<Models.Checklist>();
            if (submittedWFchecklists != null && submittedWFchecklists.Count() > 0)
            {
                var checklistRepository = Prism.PrismApplicationBase.Current.Container.Resolve<IChecklistRepository>();
                submittedWFchecklists.ForEach((c) =>
                {
                    // FindAndTranslate loads each checklist by identifier with its children and
                    // turns it into the model that DeleteChecklistDetails reads Questions from.
                    batchSubmittedChecklists.Add(checklistRepository?.FindAndTranslate(c, true));
                });
            }
            if (associatedSubmittedWFchecklists != null && associatedSubmittedWFchecklists.Count() > 0)
            {
                var checklistRepository = Prism.PrismApplicationBase.Current.Container.Resolve<IChecklistRepository>();
                associatedSubmittedWFchecklists.ForEach((c) =>
                {
                    AssociateSubmittedChecklists.Add(checklistRepository?.FindAndTranslate(c, true));
                });
            }
            if (AssociateSubmittedChecklists != null && AssociateSubmittedChecklists.Count > 0)
            {
                // Both groups are returned in one list, batch children first, so callers treat
                // them alike when building exclusions.
                batchSubmittedChecklists.AddRange(AssociateSubmittedChecklists);
            }

            return batchSubmittedChecklists;
        }
        /// <summary>
        /// Update indexes after insert
        /// </summary>
        private static void ResetTemplateIndexes()
        {
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS ExpiryAlertTemplate_ListKey ON ExpiryAlertTemplate (ListKey);"), 9);
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS QuestionTemplate_ListKey ON QuestionTemplate (ListKey);"), 9);
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS ResponseTemplate_QuestionListKey ON ResponseTemplate (ListQuestionKey);"), 9);
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS CorrectiveActionTemplate_ResponseKey ON CorrectiveActionTemplate (ResponseKey);"), 9);
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS FoodItemTemplate_QuestionListKey ON FoodItemTemplate (ListQuestionKey);"), 9);
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS Products_QuestionListKey ON Products (ListQuestionKey);"), 9);
            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute("CREATE INDEX IF NOT EXISTS TriggerChildQuestions_TriggerQuestionKey ON TriggerChildQuestions (TriggerQuestionKey);"), 9);
        }

        /// <summary>
        /// A null or empty list returns before any delete, so the stored rows are kept when the
        /// download carries none of this type. Otherwise the age of the last list-metadata check
        /// selects the mode: per-row InsertOrReplace when it is recent, or a full table replace
        /// when it is stale or unset.
        /// </summary>
        internal static void InsertOrReplaceDetails<T>(List<T> data) where T : new()
        {
            if (data.IsNullOrCountZero()) { return; }
            // Only used for the log message. It ends up holding the last item attempted in the
            // upsert branch, and stays a blank new T() on the bulk branch.
            var tmp = new T();
            try
            {
                if (Core.Settings.LastListUpdateCheckListServiceMetaDataCheck.HasValue &&
                    !Core.Settings.LastListUpdateCheckListServiceMetaDataCheck.IsNullOrDefault())
                {
                    DateTime date = Core.Settings.LastListUpdateCheckListServiceMetaDataCheck.Value;
                    // ToLocalTime treats an Unspecified or Utc value as UTC and leaves a Local one
                    // alone. The setting is compared in device local time.
                    date = date.ToLocalTime();
                    // Example: a check stored 5 hours ago plus 12 hours lies 7 hours ahead of now.
                    // Compare returns at least 0, so rows are upserted one by one. A check 13
                    // hours old falls before now, and the table is rebuilt instead.
                    if (DateTime.Compare(date.AddHours(12), DateTime.Now) >= 0)
                    {
                        foreach (var item in data)
                        {
                            lock (objLock)
                            {
                                if (item != null)
                                {
                                    tmp = item;
                                    // InsertOrReplace writes a row over the one with the same
                                    // primary key, or inserts it. Rows already stored but missing
                                    // from the list are left alone in this branch.
                                    _ = MGMDatabase.DbConnection.InsertOrReplace(item);
                                }
                            }
                        }

                        // Returning here skips the wipe-and-reload below.
                        return;
                    }
                }

                // The table is emptied first and then refilled. InsertAll's second argument runs
                // the inserts inside one transaction, separate from this delete.
                MGMDatabase.DbConnection.DeleteAll<T>();
                MGMDatabase.DbConnection.InsertAll(data, true);
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceDetails), $"DeviceTime: {DateTime.Now} Data: {tmp}");
            }
        }

        /// <summary>
        /// Always upserts item by item, without consulting the metadata timestamp or taking
        /// objLock. An exception stops at the current item, and the items already written stay
        /// written.
        /// </summary>
        internal static void InsertOrReplaceBatchDetails<T>(List<T> data) where T : new()
        {
            if (data.IsNullOrCountZero()) { return; }
            var tmp = new T();

            try
            {
                foreach (var item in data)
                {
                    if (item != null)
                    {
                        tmp = item;
                        _ = MGMDatabase.DbConnection.InsertOrReplace(item);
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceBatchDetails), $"DeviceTime: {DateTime.Now} Data: {tmp}");
            }
        }
        /// <summary>
        /// Matches an existing tag on TagTextId, MappingId and TagTypeId, plus TriggerQuestionID
        /// for trigger tags. The stored Key is copied onto the incoming object so that Update
        /// targets that row. A null Tags list reaches the foreach and ends in the catch, which logs
        /// it.
        /// </summary>
        internal static void InsertOrReplaceTagsObject(List<Entities.Tags> Tags)
        {
            Entities.Tags tags = new();

            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<ITagsRespository>();

                if (repository == null)
                {
                    return;
                }
                foreach (var item in Tags)
                {
                    if (item != null)
                    {
                        if (item.TriggerQuestionID == null)
                        {
                            tags = item;
                            // Find takes parallel arrays: values, then the column names they are
                            // compared against, in the same order.
                            var tag = repository.Find(new string[] { item.TagTextId.ToString(), item.MappingId.ToString(), item.TagTypeId.ToString() },
                                                       new string[] { "TagTextId", "MappingId", "TagTypeId" });
                            if (tag != null)
                            {
                                // The incoming object is given the stored row's Key before Update,
                                // so Update rewrites that row instead of missing it.
                                item.Key = tag.Key;
                                repository.Update(item);
                            }
                            else
                            {
                                repository.Insert(item);
                            }
                        }
                        else
                        {
                            tags = item;
                            // Trigger-scoped tags add TriggerQuestionID to the match. The same
                            // text, mapping and type under another trigger then becomes a separate
                            // row.
                            var tag = repository.Find(new[] { item.TagTextId.ToString(), item.MappingId.ToString(), item.TagTypeId.ToString(), item.TriggerQuestionID.ToString() }, new[] { "TagTextId", "MappingId", "TagTypeId", "TriggerQuestionID" });
                            if (tag != null)
                            {
                                item.Key = tag.Key;
                                repository.Update(item);
                            }
                            else
                            {
                                repository.Insert(item);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceTagsObject), $"DeviceTime: {DateTime.Now} tags: {tags}");
            }
        }

        /// <summary>
        /// Upserts trigger child questions. A row matches on TriggerQuestionKey and ResponseKey,
        /// and its Key is copied onto the incoming item before Update. The repository is resolved
        /// before the null check, so resolution runs even for a null list.
        /// </summary>
        internal static void InsertOrReplaceTriggerObject(List<TriggerChildQuestions> triggerChildQuestions)
        {
            TriggerChildQuestions triggerQuestion = new();
            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<ITriggerQuestionRepository>();

                if (triggerChildQuestions == null)
                {
                    return;
                }

                foreach (var item in triggerChildQuestions)
                {
                    if (item != null)
                    {
                        triggerQuestion = item;
                        var triggerQuestionItem = repository.Find(new string[] { item.TriggerQuestionKey.ToString(), item.ResponseKey.ToString() },
                                                   new string[] { "TriggerQuestionKey", "ResponseKey" });
                        if (triggerQuestionItem != null)
                        {
                            item.Key = triggerQuestionItem.Key;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceTriggerObject), $"DeviceTime: {DateTime.Now} TriggerChildQuestions: {triggerQuestion}");
            }
        }

        /// <summary>
        /// Upserts question not-available entries matched on ListQuestionKey and AreaTextId, with
        /// TriggerQuestionID added when the entry has one. A match copies its Key over before
        /// Update, and no match inserts a new row.
        /// </summary>
        internal static void InsertOrReplaceQuestionNotAvailable(List<QuestionNotAvailableListTemplate> questionNotAvailableList)
        {
            QuestionNotAvailableListTemplate? tmp = new();
            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<IQuestionNotAvailableRepository>();

                if (questionNotAvailableList == null)
                {
                    return;
                }

                foreach (QuestionNotAvailableListTemplate questionNotAvailableListTemplateItem in questionNotAvailableList)
                {
                    if (questionNotAvailableListTemplateItem != null)
                    {
                        tmp = questionNotAvailableListTemplateItem;
                        if (questionNotAvailableListTemplateItem.TriggerQuestionID != null)
                        {
                            var questionNotAvailableListItem = repository.Find(new string[] { questionNotAvailableListTemplateItem.ListQuestionKey.ToString(), questionNotAvailableListTemplateItem.AreaTextId.ToString(), questionNotAvailableListTemplateItem.TriggerQuestionID.ToString() },
                                       new string[] { nameof(QuestionNotAvailableListTemplate.ListQuestionKey), nameof(QuestionNotAvailableListTemplate.AreaTextId), nameof(QuestionNotAvailableListTemplate.TriggerQuestionID) });
                            if (questionNotAvailableListItem != null)
                            {
                                questionNotAvailableListTemplateItem.Key = questionNotAvailableListItem.Key;
                                repository.Update(questionNotAvailableListTemplateItem);
                            }
                            else
                            {
                                repository.Insert(questionNotAvailableListTemplateItem);
                            }
                        }
                        else
                        {
                            var questionNotAvailableListItem = repository.Find(new string[] { questionNotAvailableListTemplateItem.ListQuestionKey.ToString(), questionNotAvailableListTemplateItem.AreaTextId.ToString() },
                                       new string[] { nameof(QuestionNotAvailableListTemplate.ListQuestionKey), nameof(QuestionNotAvailableListTemplate.AreaTextId) });
                            if (questionNotAvailableListItem != null)
                            {
                                questionNotAvailableListTemplateItem.Key = questionNotAvailableListItem.Key;
                                repository.Update(questionNotAvailableListTemplateItem);
                            }
                            else
                            {
                                repository.Insert(questionNotAvailableListTemplateItem);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceQuestionNotAvailable), $"DeviceTime: {DateTime.Now} QuestionNotAvailableListTemplateItem: {tmp}");
            }
        }

        /// <summary>
        /// Upserts child question templates matched on TriggerQuestionID and ListQuestionKey. The
        /// item is passed to Update exactly as received from the download.
        /// </summary>
        internal static void InsertOrReplaceChildQuestions(List<ChildQuestionTemplate> template)
        {
            ChildQuestionTemplate? tmp = new();
            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<IChildQuestionTemplateRepository>();

                if (template == null)
                {
                    return;
                }

                foreach (var item in template)
                {
                    if (item != null)
                    {
                        tmp = item;
                        var temp = repository.Find(new string[] { item.TriggerQuestionID.ToString(), item.ListQuestionKey.ToString() }, new string[] { nameof(ChildQuestionTemplate.TriggerQuestionID), nameof(ChildQuestionTemplate.ListQuestionKey) });
                        if (temp != null)
                        {
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceChildQuestions), $"DeviceTime: {DateTime.Now} ChildQuestionTemplate: {tmp}");
            }
        }

        /// <summary>
        /// Trigger-aware response upsert, used by SaveChildDetails. A row matches on
        /// ListQuestionKey and ResponseKey, plus TriggerQuestionID when it is set. The stored Key
        /// is reused so that Update rewrites the existing row.
        /// </summary>
        internal static void InsertOrReplaceResponse(List<ResponseTemplate> responseTemplate)
        {
            ResponseTemplate? tmp = new();
            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<IResponseRepository>();

                if (responseTemplate == null)
                {
                    return;
                }

                foreach (var item in responseTemplate)
                {
                    if (item != null)
                    {
                        tmp = item;
                        if (item.TriggerQuestionID != null)
                        {
                            var respTemp = repository.Find(new string[] { item.ListQuestionKey.ToString(), item.ResponseKey.ToString(), item.TriggerQuestionID.ToString() },
                                       new string[] { nameof(ResponseTemplate.ListQuestionKey), nameof(ResponseTemplate.ResponseKey), nameof(ResponseTemplate.TriggerQuestionID) });
                            if (respTemp != null)
                            {
                                item.Key = respTemp.Key;
                                repository.Update(item);
                            }
                            else
                            {
                                repository.Insert(item);
                            }
                        }
                        else
                        {
                            var respTemp = repository.Find(new string[] { item.ListQuestionKey.ToString(), item.ResponseKey.ToString() },
                                       new string[] { nameof(ResponseTemplate.ListQuestionKey), nameof(ResponseTemplate.ResponseKey) });
                            if (respTemp != null)
                            {
                                item.Key = respTemp.Key;
                                repository.Update(item);
                            }
                            else
                            {
                                repository.Insert(item);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceResponse), $"DeviceTime: {DateTime.Now} ResponseTemplate: {tmp}");
            }
        }

        /// <summary>
        /// Matches only on ListQuestionKey and ResponseKey, ignoring TriggerQuestionID. The
        /// repository is resolved before the try, so an exception from resolution propagates to the
        /// caller rather than being logged here.
        /// </summary>
        internal static void InsertOrReplaceParentResponse(List<ResponseTemplate> responseTemplate)
        {
            var repository = Prism.PrismApplicationBase.Current.Container.Resolve<IResponseRepository>();
            if (responseTemplate == null)
            {
                return;
            }
            ResponseTemplate? tmp = new();
            try
            {
                foreach (var item in responseTemplate)
                {
                    if (item != null)
                    {
                        tmp = item;
                        var temp = repository.Find(new string[] { item.ListQuestionKey.ToString(), item.ResponseKey.ToString() },
                            new string[] { nameof(ResponseTemplate.ListQuestionKey), nameof(ResponseTemplate.ResponseKey) });
                        if (temp != null)
                        {
                            item.Key = temp.Key;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceParentResponse), $"DeviceTime: {DateTime.Now} ParentResponseTemplate: {tmp}");
            }
        }

        /// <summary>
        /// Matches food item templates on ListQuestionKey and ListFoodItemId only, ignoring
        /// TriggerQuestionID. SaveChecklistDetails runs this before InsertOrReplaceDetails so that
        /// the objects carry the stored keys.
        /// </summary>
        internal static void InsertOrReplaceParentFoodItem(List<FoodItemTemplate> foodItemTemplate)
        {
            FoodItemTemplate? tmp = new();
            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<IFoodItemTemplateRepository>();

                if (foodItemTemplate == null)
                {
                    return;
                }

                foreach (var item in foodItemTemplate)
                {
                    if (item != null)
                    {
                        tmp = item;
                        var foodItem = repository.Find(new string[] { item.ListQuestionKey.ToString(), item.ListFoodItemId.ToString() },
                                                   new string[] { nameof(FoodItemTemplate.ListQuestionKey), nameof(FoodItemTemplate.ListFoodItemId) });
                        if (foodItem != null)
                        {
                            item.Key = foodItem.Key;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceParentFoodItem), $"DeviceTime: {DateTime.Now} ParentFoodItemTemplate: {tmp}");
            }
        }

        /// <summary>
        /// Trigger-aware food item upsert, used by SaveChildDetails. TriggerQuestionID joins the
        /// match when present, so the same food item under different triggers is kept as separate
        /// rows.
        /// </summary>
        internal static void InsertOrReplaceFoodItem(List<FoodItemTemplate> foodItemTemplate)
        {
            FoodItemTemplate? tmp = new();
            try
            {
                var repository = Prism.PrismApplicationBase.Current.Container.Resolve<IFoodItemTemplateRepository>();

                if (foodItemTemplate == null)
                {
                    return;
                }

                foreach (FoodItemTemplate foodItemTemplateData in foodItemTemplate)
                {
                    if (foodItemTemplateData != null)
                    {
                        tmp = foodItemTemplateData;

                        if (foodItemTemplateData.TriggerQuestionID != null)
                        {
                            var foodItem = repository.Find(new string[] { foodItemTemplateData.ListQuestionKey.ToString(), foodItemTemplateData.ListFoodItemId.ToString(), foodItemTemplateData.TriggerQuestionID.ToString() },
                                       new string[] { nameof(FoodItemTemplate.ListQuestionKey), nameof(FoodItemTemplate.ListFoodItemId), nameof(FoodItemTemplate.TriggerQuestionID) });
                            if (foodItem != null)
                            {
                                foodItemTemplateData.Key = foodItem.Key;
                                repository.Update(foodItemTemplateData);
                            }
                            else
                            {
                                repository.Insert(foodItemTemplateData);
                            }
                        }
                        else
                        {
                            var foodItem = repository.Find(new string[] { foodItemTemplateData.ListQuestionKey.ToString(), foodItemTemplateData.ListFoodItemId.ToString() },
                                       new string[] { nameof(FoodItemTemplate.ListQuestionKey), nameof(FoodItemTemplate.ListFoodItemId) });
                            if (foodItem != null)
                            {
                                foodItemTemplateData.Key = foodItem.Key;
                                repository.Update(foodItemTemplateData);
                            }
                            else
                            {
                                repository.Insert(foodItemTemplateData);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceFoodItem), $"DeviceTime: {DateTime.Now} FoodItemTemplate: {tmp}");
            }
        }

        /// <summary>
        /// Matched on ResponseKey and CorrectiveActionTextId, plus TriggerQuestionID when set. A
        /// found row is updated only when both key fields agree, and the stored
        /// CorrectiveActionUniqueId is reused so the update replaces that row.
        /// </summary>
        internal static void InsertOrReplaceCorrectievActionTemplate(List<CorrectiveActionTemplate> correctiveActionTemplates)
        {
            CorrectiveActionTemplate? tmp = new();
            try
            {
                // Resolved through PrismHelper.Instance rather than PrismApplicationBase.Current.
                // A null result or a null list ends the call without writing anything.
                var repository = PrismHelper.Instance.Container.Resolve<ICorrectiveActionsTemplateRepository>();
                if (repository == null || correctiveActionTemplates == null)
                {
                    return;
                }
                foreach (var item in correctiveActionTemplates)
                {
                    if (item != null)
                    {
                        tmp = item;
                        if (item.TriggerQuestionID != null)
                        {
                            var temp = repository.Find(new string[] { item.ResponseKey.ToString(), item.CorrectiveActionTextId.ToString(), item.TriggerQuestionID.ToString() },
                                       new string[] { nameof(CorrectiveActionTemplate.ResponseKey), nameof(CorrectiveActionTemplate.CorrectiveActionTextId), nameof(CorrectiveActionTemplate.TriggerQuestionID) });
                            if (temp != null)
                            {
                                if (item.CorrectiveActionTextId == temp.CorrectiveActionTextId && item.ResponseKey == temp.ResponseKey)
                                {
                                    item.CorrectiveActionUniqueId = temp.CorrectiveActionUniqueId;
                                    repository.Update(item);
                                }
                            }
                            else
                            {
                                repository.Insert(item);
                            }
                        }
                        else
                        {
                            var temp = repository.Find(new string[] { item.ResponseKey.ToString(), item.CorrectiveActionTextId.ToString() },
                                       new string[] { nameof(CorrectiveActionTemplate.ResponseKey), nameof(CorrectiveActionTemplate.CorrectiveActionTextId) });
                            if (temp != null)
                            {
                                if (item.CorrectiveActionTextId == temp.CorrectiveActionTextId && item.ResponseKey == temp.ResponseKey)
                                {
                                    item.CorrectiveActionUniqueId = temp.CorrectiveActionUniqueId;
                                    repository.Update(item);
                                }
                            }
                            else
                            {
                                repository.Insert(item);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(InsertOrReplaceCorrectievActionTemplate), $"DeviceTime: {DateTime.Now} CorrectiveActionTemplate: {tmp}");
            }
        }

        /// <summary>
        /// Deletes rows of the named table whose named column is in data, in chunks of 500 values.
        /// Each optional toMapdata[i] list is emitted through subQueries[i] as an extra clause, and
        /// appendBracket[i] adds a closing parenthesis for a sub-select. A null or empty data list
        /// does nothing.
        /// </summary>
        internal static void DeleteDetails(List<string> data, string className, string propertyName, List<List<string>>? toMapdata = null, List<string>? subQueries = null, List<bool>? appendBracket = null)
        {
            StringBuilder query = new StringBuilder();

            try
            {
                if (data.IsNullOrCountZero()) { return; }
                // Example: 1200 IDs run as batches of 500, 500 and 200. On the fourth pass
                // Skip(1500) yields nothing and the loop breaks.
                int stepCount = 500;
                int skipCount = 0;
                while (true)
                {
                    List<string> dataToDelete = data.Skip(skipCount).Take(stepCount).ToList();
                    if (dataToDelete.IsNullOrCountZero())
                        break;
                    var placeholders = string.Join(",", Enumerable.Repeat("?", dataToDelete.Count));
                    // Table and column names are spliced into the text inside square brackets.
                    // Only the values are bound, as ? parameters.
                    query.Append($"DELETE FROM [{className}] WHERE [{propertyName}] IN ({placeholders})");
                    // Both lists must be null or both have the same count. A null next to a
                    // non-null list also throws. The throw happens before the first Execute, so
                    // nothing is deleted, and the catch below logs it.
                    if (toMapdata?.Count != subQueries?.Count)
                        throw new Exception("Invalid Parameters: toMapdata.Count and subQuery.Count are expected to be same");

                    for (int index = 0; index < toMapdata?.Count; index++)
                    {
                        // When appendBracket is null, the lifted comparison is false and no extra
                        // bracket is added. AppendQueryWithData returns an empty builder for an
                        // empty list or a blank sub-query, and that clause is then left out.
                        var appendData = AppendQueryWithData(toMapdata[index], subQueries[index], appendBracket?.Count >= index && appendBracket[index]);
                        if (!string.IsNullOrEmpty(appendData.ToString()))
                        {
                            query.Append(appendData);
                        }
                        // Extra values go after the batch IDs, in list order, matching the order
                        // of the placeholders. Every batch carries the full extra lists, since
                        // only data is chunked.
                        dataToDelete.AddRange(toMapdata[index]);
                    }
                    // Parameters are bound positionally to the ? placeholders.
                    _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Execute(query.ToString(), dataToDelete.ToArray()), 9);
                    skipCount += stepCount;
                    // The builder is shared across batches. Clearing it makes each chunk start a
                    // fresh DELETE instead of concatenating onto the previous one.
                    query.Clear();
                }
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(DeleteDetails), $"DeviceTime: {DateTime.Now} ExceptionMessage: {exception.Message}");
            }
        }

        /// <summary>
        /// Builds subQuery followed by one ? per value and a closing ), plus a second ) when
        /// appendBracket is true. Example: " and Key not in (" with three values gives " and Key
        /// not in (?,?,?)". An empty or null list or a blank subQuery gives an empty builder.
        /// </summary>
        private static StringBuilder AppendQueryWithData(List<string> toMapdata, string subQuery, bool appendBracket = false)
        {
            var subQueryPH = new StringBuilder();
            if (toMapdata != null && toMapdata.Count() > 0 && !string.IsNullOrWhiteSpace(subQuery))
            {
                var subPH = string.Join(",", Enumerable.Repeat("?", toMapdata.Count));
                subQueryPH.Append(subQuery);
                subQueryPH.Append(subPH);
                subQueryPH.Append(")");
                if (appendBracket)
                {
                    subQueryPH.Append(")");
                }
            }

            return subQueryPH;
        }

        /// <summary>
        /// Expected to save same time
        /// </summary>
        /// <param name="workFlowList"></param>
        private static void WorkFlowTransaction<W>(List<W> workFlowList)
        {
            if (workFlowList == null || workFlowList.IsNullOrCountZero()) { return; }
            try
            {
                MGMDatabase.DbConnection.DeleteAll<W>();
                MGMDatabase.DbConnection.InsertAll(workFlowList, true);
            }
            catch (Exception exception)
            {
                exception.Log(nameof(DbHelper), nameof(WorkFlowTransaction), $"DeviceTime: {DateTime.Now} ExceptionMessage: {exception.Message}");
            }
        }

        /// <summary>
        /// Expected to save same time
        /// </summary>
        /// <param name="rtmDetails"></param>
        public static void RTMTransaction(List<RtmDetails> rtmDetails)
        {
            if (rtmDetails == null || rtmDetails.IsNullOrCountZero()) { return; }
            var tmp = new RtmDetails();
            try
            {
                var repository = PrismHelper.Instance.Container.Resolve<IRtmDetailsRepository>();
                List<RtmDetails> localRtm = repository.FindAll();

                foreach (var item in rtmDetails)
                {
                    if (item != null)
                    {
                        tmp = item;
                        var localRtmItem = localRtm.FirstOrDefault(x => x.Id == item.Id);
                        if (localRtmItem == null)
                        {
                            MGMDatabase.DbConnection.Insert(item);
                        }
                        else
                        {
                            // Example: stored AlarmDateUtc set and incoming null, so the stored
                            // alarm time is carried into the update rather than cleared. Likewise
                            // a stored MessageTextId of 12 survives an incoming 0.
                            if (localRtmItem.AlarmDateUtc.HasValue && !item.AlarmDateUtc.HasValue)
                            {
                                item.AlarmDateUtc = localRtmItem.AlarmDateUtc;
                            }
                            if (localRtmItem.MessageTextId != 0 && item.MessageTextId == 0)
                            {
                                item.MessageTextId = localRtmItem.MessageTextId;
                            }

                            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Update(item), 9);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(typeof(DbHelper).FullName, nameof(RTMTransaction), $"DeviceTime: {DateTime.Now} RTMDetails: {tmp}");
            }
        }

        /// <summary>
        /// Expected to save same time
        /// </summary>
        /// <param name="ProductDetails"></param>
        public static void ProductsTransaction(List<Entities.Products> ProductDetails)
        {
            if (ProductDetails == null || ProductDetails.IsNullOrCountZero()) { return; }
            var tmp = new Entities.Products();

            try
            {
                var repository = PrismHelper.Instance.Container.Resolve<IProductsRepository>();
                var localRtm = repository.FindAll().Select(x=>x.ProductKey);
                foreach (var item in ProductDetails)
                {
                    if (item != null)
                    {
                        tmp = item;
                        if (!localRtm.Contains(item.ProductKey))
                        {
                            _ = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.Insert(item), 9);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(typeof(DbHelper).FullName, nameof(ProductsTransaction), $"DeviceTime: {DateTime.Now} Products: {tmp}");
            }
        }

        /// <summary>
        /// Writes a child-detail download. It uses the trigger-aware helpers for questions,
        /// responses and food items instead of InsertOrReplaceDetails, and it does not drop or
        /// rebuild indexes. There is no try here, so anything a helper does not catch reaches the
        /// caller.
        /// </summary>
        internal static void SaveChildDetails(ChildDetailBase checklistDetailsBase)
        {
            #region Main
            InsertOrReplaceChildQuestions(checklistDetailsBase.Questions);
            InsertOrReplaceResponse(checklistDetailsBase.Responses);
            InsertOrReplaceCorrectievActionTemplate(checklistDetailsBase.CorrectiveActions);
            InsertOrReplaceFoodItem(checklistDetailsBase.FoodItems);
            InsertOrReplaceQuestionNotAvailable(checklistDetailsBase.QuestionNotAvailableList);
            InsertOrReplaceWorkFlowDetailsTemplate(checklistDetailsBase.WorkflowChecklists);
            InsertOrReplaceBatchChildChecklistTemplate(checklistDetailsBase.WorkflowChildDetails);
            InsertOrReplaceBatchChildFoodItemTemplate(checklistDetailsBase.BatchChildFoodItems);
            InsertOrReplaceWorkflowFoodItemTemplate(checklistDetailsBase.BatchFoodItems);
            #endregion Main

            #region Batch
            // Batch-parent questions and corrective actions are upserted by primary key through
            // InsertOrReplaceBatchDetails. Parent responses instead use the
            // ListQuestionKey/ResponseKey lookup, so that they reuse the stored Key.
            InsertOrReplaceBatchDetails(checklistDetailsBase.BatchChildParentQuestions);
            InsertOrReplaceParentResponse(checklistDetailsBase.BatchChildParentResponse);
            InsertOrReplaceBatchDetails(checklistDetailsBase.BatchChildParentCorrectiveAction);
            #endregion Batch

            #region Additional
            InsertOrReplaceTriggerObject(checklistDetailsBase.TriggerQuestions);
            InsertOrReplaceTagsObject(checklistDetailsBase.Tags);
            #endregion Additional
        }

        /// <summary>
        /// Upserts workflow details matched on WorkFlowId and ChecklistId. The stored Key is copied
        /// onto the item before Update.
        /// </summary>
        private static void InsertOrReplaceWorkFlowDetailsTemplate(List<WorkflowDetail> workFlowList)
        {
            if (workFlowList == null || workFlowList.IsNullOrCountZero()) { return; }
            WorkflowDetail workflowDetail = new();

            try
            {
                var repository = PrismHelper.Instance.Container.Resolve<IWorkflowDetailRepository>();
                if (repository == null || repository == null)
                {
                    return;
                }
                foreach (var item in workFlowList)
                {
                    if (item != null)
                    {
                        workflowDetail = item;
                        var workflowlist = repository.Find(new string[] { item.WorkFlowId.ToString(), item.ChecklistId.ToString() },
                                                                          new string[] { nameof(WorkflowDetail.WorkFlowId), nameof(WorkflowDetail.ChecklistId) });
                        if (workflowlist != null)
                        {
                            item.Key = workflowlist.Key;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(typeof(DbHelper).FullName, nameof(InsertOrReplaceWorkFlowDetailsTemplate), $"DeviceTime: {DateTime.Now} WorkflowDetail: {workflowDetail}");
            }
        }

        /// <summary>
        /// Upserts batch child checklist details matched on ListKey and ListAreaName. The stored
        /// Key is copied onto the item before Update.
        /// </summary>
        private static void InsertOrReplaceBatchChildChecklistTemplate(List<BatchChildChecklistDetails> workFlowList)
        {
            if (workFlowList == null || workFlowList.IsNullOrCountZero()) { return; }
            BatchChildChecklistDetails batchChildChecklistDetailsData = new();
            try
            {
                var repository = PrismHelper.Instance.Container.Resolve<IBatchChildChecklistDetailRepository>();
                if (repository == null || repository == null)
                {
                    return;
                }
                foreach (var item in workFlowList)
                {
                    if (item != null)
                    {
                        batchChildChecklistDetailsData = item;

                        var batchChildChecklistDetails = repository.Find(new string[] { item.ListKey.ToString(), item.ListAreaName.ToString() },
                                                                         new string[] { nameof(BatchChildChecklistDetails.ListKey), nameof(BatchChildChecklistDetails.ListAreaName) });
                        if (batchChildChecklistDetails != null)
                        {
                            item.Key = batchChildChecklistDetails.Key;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }

            catch (Exception exception)
            {
                exception.Log(typeof(DbHelper).FullName, nameof(InsertOrReplaceBatchChildChecklistTemplate), $"DeviceTime: {DateTime.Now} BatchChildChecklistDetails: {batchChildChecklistDetailsData}");
            }
        }

        /// <summary>
        /// A batch child food item matches only when FoodItemKey, FoodItemType, WorkFlowId and
        /// FoodItemId all agree. Any difference in one of them inserts a new row.
        /// </summary>
        private static void InsertOrReplaceBatchChildFoodItemTemplate(List<BatchChildFoodItem> workFlowList)
        {
            if (workFlowList == null || workFlowList.IsNullOrCountZero()) { return; }

            BatchChildFoodItem batchChildFoodItemData = new();

            try
            {
                var repository = PrismHelper.Instance.Container.Resolve<IBatchChildFoodItemsRepository>();
                if (repository == null || repository == null)
                {
                    return;
                }
                foreach (var item in workFlowList)
                {
                    if (item != null)
                    {
                        batchChildFoodItemData = item;
                        var workflowlist = repository.Find(new string[] { item.FoodItemKey.ToString(), item.FoodItemType.ToString(),item.WorkFlowId.ToString(),item.FoodItemId.ToString() },
                                                                          new string[] { nameof(BatchChildFoodItem.FoodItemKey), nameof(BatchChildFoodItem.FoodItemType), nameof(BatchChildFoodItem.WorkFlowId), nameof(BatchChildFoodItem.FoodItemId) });
                        if (workflowlist != null)
                        {
                            item.Key = workflowlist.Key;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(typeof(DbHelper).FullName, nameof(InsertOrReplaceBatchChildFoodItemTemplate), $"DeviceTime: {DateTime.Now} BatchChildFoodItem: {batchChildFoodItemData}");
            }
        }

        /// <summary>
        /// Matches on InstanceIdentifier, FoodItemKey, FoodItemId and WorkFlowId. On a match the
        /// stored InstanceIdentifier, not a Key, is copied onto the item before Update.
        /// </summary>
        private static void InsertOrReplaceWorkflowFoodItemTemplate(List<WorkflowFoodItem> workFlowList)
        {
            if (workFlowList == null || workFlowList.IsNullOrCountZero()) { return; }

            WorkflowFoodItem workflowFoodItemData = new();

            try
            {
                var repository = PrismHelper.Instance.Container.Resolve<IBatchFoodIteamRepository>();
                if (repository == null || repository == null)
                {
                    return;
                }
                foreach (var item in workFlowList)
                {
                    if (item != null)
                    {
                        workflowFoodItemData = item;
                        var wObj = repository.Find(new string[] { item.InstanceIdentifier.ToString(), item.FoodItemKey.ToString(), item.FoodItemId.ToString(), item.WorkFlowId.ToString() },
                                                                          new string[] { nameof(WorkflowFoodItem.InstanceIdentifier), nameof(WorkflowFoodItem.FoodItemKey), nameof(WorkflowFoodItem.FoodItemId), nameof(WorkflowFoodItem.WorkFlowId) });
                        if (wObj != null)
                        {
                            item.InstanceIdentifier = wObj.InstanceIdentifier;
                            repository.Update(item);
                        }
                        else
                        {
                            repository.Insert(item);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log(typeof(DbHelper).FullName, nameof(InsertOrReplaceWorkflowFoodItemTemplate), $"DeviceTime: {DateTime.Now} WorkflowFoodItem: {workflowFoodItemData}");
            }
        }

        /// <summary>
        /// Fetches tag templates for the given tag type and mapping id, narrowed by trigger id when
        /// one is passed. Each template is mapped to a UI model through TagsTemplateMapper. A null
        /// or empty result yields an empty list rather than null.
        /// </summary>
        public static List<Models.Tags> PopulateTags(int TagTypes, int mappingID, int? triggerID = null)
        {
            List<Models.Tags> tags = new();
            var tagsList = Prism.PrismApplicationBase.Current.Container.Resolve<ITemplateService>().GetTagsTemplates(TagTypes, mappingID, triggerID);
            if (tagsList.IsNullOrCountZero())
            {
                return tags;
            }
            foreach (var tag in tagsList)
            {
                var tagsobj = TagsTemplateMapper.MaptagsModel(tag);
                tags.Add(tagsobj);
            }
            return tags;
        }
    }
}
