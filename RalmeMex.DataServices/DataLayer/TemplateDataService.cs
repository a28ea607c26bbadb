/*
 * Reads checklist template data from the database connection exposed by MGMDatabase: checklists,
 * questions, child questions, responses, corrective actions, food items, tags, products and
 * not-available entries. Most fetches filter by a key, hand the resulting entities to the injected
 * translation service, and return that same list. Rows with a null TriggerQuestionID belong to
 * top-level questions, and the Child variants select rows tied to a given trigger question.
 * GetCheckListTextId gathers distinct text ids from many tables into one CheckListTextId, grouped
 * by category. Each method wraps its work in PerfLogger calls tagged with a method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Model;

namespace RalmeMex.DataServices.DataLayer
{
    /// <summary>
    /// The only state is the translation service, so every call queries the shared connection again
    /// and nothing is cached between calls.
    /// </summary>
    public class TemplateDataService : ITemplateDataService
    {
        /// <summary>
        /// Applies translated text to fetched entities. Products, not-available entries, the bulk
        /// template fetch and the text-id scan skip it and return rows as stored.
        /// </summary>
        private readonly ITranslationDataService _translationDataService;

        public TemplateDataService(ITranslationDataService translationDataService)
        {
            _translationDataService = translationDataService;
        }

        public ChecklistTemplate FetchChecklistTemplate(ChecklistHeaderModel checklistHeaderModel)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchChecklistTemplate", "Start FetchChecklistTemplate");
            // If the id does not parse, TryParse leaves identifier as Guid.Empty, and the lookup
            // still runs with that value. The string overload below returns null for such input
            // instead.
            Guid.TryParse(checklistHeaderModel.MasterChecklistId, out Guid identifier);
            // Delegates to the Guid overload, which also applies checklist translations, so this
            // method adds only the parsing step.
            ChecklistTemplate checklistTemplate = FetchChecklistTemplate(identifier);
            Common.PerfLogger.StartLog("TemplateDataService.FetchChecklistTemplate", "End FetchChecklistTemplate");
            return checklistTemplate;
        }

        public void DeleteChecklistTemplate(string instanceIdentifier)
        {
            Common.PerfLogger.StartLog("TemplateDataService.DeleteChecklistTemplate", "Start DeleteChecklistTemplate");
            // The string is passed straight to the connection's Delete as the key of the
            // ChecklistTemplate row to remove. Nothing is parsed or checked beforehand.
            MGMDatabase.DbConnection.Delete<ChecklistTemplate>(instanceIdentifier);
            Common.PerfLogger.StartLog("TemplateDataService.DeleteChecklistTemplate", "End DeleteChecklistTemplate");
        }

        public List<QuestionTemplate> FetchQuestionTemplates(int checklistListKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchQuestionTemplates", "Start FetchQuestionTemplates");
            // Child questions are stored separately and fetched by FetchChildQuestionTemplates
            // with the same key. Translations are applied to this list, and the same list is
            // returned, so translated text must end up inside these objects.
            List<QuestionTemplate> questionList = MGMDatabase.DbConnection.Table<QuestionTemplate>().Where(q => q.ListKey == checklistListKey).ToList();
            _translationDataService.ApplyQuestionTemplateTranslations(questionList);
            Common.PerfLogger.EndLog("TemplateDataService.FetchQuestionTemplates", "End FetchQuestionTemplates");
            return questionList;
        }
        public List<ChildQuestionTemplate> FetchChildQuestionTemplates(int checklistListKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchQuestionTemplates", "Start FetchQuestionTemplates");
            // Uses the same ListKey filter as the top-level question fetch, so the two methods
            // together give every question of one checklist.
            List<ChildQuestionTemplate> questionList = MGMDatabase.DbConnection.Table<ChildQuestionTemplate>().Where(q => q.ListKey == checklistListKey).ToList();
            _translationDataService.ApplyChildQuestionTemplateTranslations(questionList);
            Common.PerfLogger.EndLog("TemplateDataService.FetchQuestionTemplates", "End FetchQuestionTemplates");
            return questionList;
        }

        public QuestionNotAvailableListTemplate FetchQuestionNotAvailableList(int listQuestionKey, int areaTextId)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchChecklistQuestionLocationTemplate", "Start FetchChecklistQuestionLocationTemplate");
            // The null TriggerQuestionID condition limits the match to entries for top-level
            // questions. For key 12 and area 5, with one row whose trigger is null and one whose
            // trigger is 40, the first row is returned. When nothing matches, FirstOrDefault
            // yields null.
            var questionnotavaliable = MGMDatabase.DbConnection.Table<QuestionNotAvailableListTemplate>().Where(r => r.ListQuestionKey == listQuestionKey && r.AreaTextId == areaTextId && r.TriggerQuestionID == null).FirstOrDefault();
            Common.PerfLogger.EndLog("TemplateDataService.FetchChecklistQuestionLocationTemplate", "End FetchChecklistQuestionLocationTemplate");
            return questionnotavaliable;
        }
        public QuestionNotAvailableListTemplate FetchChildQuestionNotAvailableList(int listQuestionKey, int areaTextId, int? TriggerQuestionID)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchChecklistQuestionLocationTemplate", "Start FetchChecklistQuestionLocationTemplate");
            // Also matches the given trigger question id, so one question and area can hold one
            // not-available entry per trigger. The first match is returned, or null when none
            // exists.
            var questionnotavaliable = MGMDatabase.DbConnection.Table<QuestionNotAvailableListTemplate>().Where(r => r.ListQuestionKey == listQuestionKey && r.AreaTextId == areaTextId && r.TriggerQuestionID == TriggerQuestionID).FirstOrDefault();
            Common.PerfLogger.EndLog("TemplateDataService.FetchChecklistQuestionLocationTemplate", "End FetchChecklistQuestionLocationTemplate");
            return questionnotavaliable;
        }
        

        public List<ResponseTemplate> FetchResponseTemplates(int listQuestionKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchResponseTemplates", "Start FetchResponseTemplates");
            // Only responses not owned by a trigger question are returned. Responses for child
            // questions come from FetchChildResponseTemplates.
            List<ResponseTemplate> responses = MGMDatabase.DbConnection.Table<ResponseTemplate>().Where(r => r.ListQuestionKey == listQuestionKey && r.TriggerQuestionID==null).ToList();
            _translationDataService.ApplyResponseTemplateTranslations(responses);
            Common.PerfLogger.EndLog("TemplateDataService.FetchResponseTemplates", "End FetchResponseTemplates");
            return responses;
        }
        public List<Tags> FetchTagTemplates(int TagsTypeID, int MappingID, int? triggerID)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchTagTemplates", "Start FetchTagTemplates");
            // This empty list is replaced in both branches below. Its value reaches the
            // translation call only through one of them.
            List<Tags> tags = new List<Tags>();
            // Without a trigger, the query asks explicitly for rows whose TriggerQuestionID is
            // null. With triggerID 40, the else branch returns only tags whose trigger is 40, even
            // when other tags share the same type and mapping ids.
            if (!triggerID.HasValue)
            {
                tags = MGMDatabase.DbConnection.Table<Tags>().Where(r => r.TagTypeId == TagsTypeID && r.MappingId == MappingID && r.TriggerQuestionID == null).ToList();
            }
            else
            {
                tags = MGMDatabase.DbConnection.Table<Tags>().Where(r => r.TagTypeId == TagsTypeID && r.MappingId == MappingID && r.TriggerQuestionID == triggerID).ToList();
            }

            // Tags from either branch pass through translation before they are returned.
            _translationDataService.ApplyTagTemplateTranslations(tags);
            Common.PerfLogger.EndLog("TemplateDataService.FetchTagTemplates", "End FetchTagTemplates");
            return tags;
        }

        public List<ResponseTemplate> FetchChildResponseTemplates(int? TriggerQuestionID)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchResponseTemplates", "Start FetchResponseTemplates");
            // Filters on the trigger id alone, not on a question key. Every response attached to
            // that trigger question is returned, whatever its ListQuestionKey.
            List<ResponseTemplate> responses = MGMDatabase.DbConnection.Table<ResponseTemplate>().Where(r => r.TriggerQuestionID == TriggerQuestionID).ToList();
            _translationDataService.ApplyResponseTemplateTranslations(responses);
            Common.PerfLogger.EndLog("TemplateDataService.FetchResponseTemplates", "End FetchResponseTemplates");
            return responses;
        }

        public List<CorrectiveActionTemplate> FetchCorrectiveActionTemplates(int responseKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchCorrectiveActionTemplates", "Start FetchCorrectiveActionTemplates");
            // Limited to corrective actions of top-level questions by the null trigger condition.
            // The child variant below filters on a trigger id in addition to the response key.
            List<CorrectiveActionTemplate> correctiveActions = MGMDatabase.DbConnection.Table<CorrectiveActionTemplate>().Where(r => r.ResponseKey == responseKey && r.TriggerQuestionID == null).ToList();
            _translationDataService.ApplyCorrectiveActionTemplateTranslations(correctiveActions);
            Common.PerfLogger.EndLog("TemplateDataService.FetchCorrectiveActionTemplates", "End FetchCorrectiveActionTemplates");
            return correctiveActions;
        }
        public List<CorrectiveActionTemplate> FetchChildCorrectiveActionTemplates(int responseKey, int? TriggerQuestionID)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchChildCorrectiveActionTemplates", "Start FetchChildCorrectiveActionTemplates");
            // Both conditions must hold, so a response key shared across triggers returns only the
            // actions for this trigger.
            List<CorrectiveActionTemplate> correctiveActions = MGMDatabase.DbConnection.Table<CorrectiveActionTemplate>().Where(r => r.TriggerQuestionID == TriggerQuestionID && r.ResponseKey==responseKey).ToList();
            _translationDataService.ApplyCorrectiveActionTemplateTranslations(correctiveActions);
            Common.PerfLogger.EndLog("TemplateDataService.FetchChildCorrectiveActionTemplates", "End FetchChildCorrectiveActionTemplates");
            return correctiveActions;
        }

        public int SaveChecklistTemplate(ChecklistTemplate checklistTemplate)
        {
            Common.PerfLogger.StartLog("TemplateDataService.SaveChecklistTemplate", "Start SaveChecklistTemplate");
            // A null template returns 0 without touching the database or writing the end log
            // entry.
            if (checklistTemplate != null)
            {
                // InsertOrReplace overwrites any row with the same primary key, so saving one
                // template twice leaves one row. Utility.AttemptAndRetry receives the call
                // together with the number 9, and whatever value it produces is returned to the
                // caller.
                int result = Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.InsertOrReplace(checklistTemplate), 9);
                Common.PerfLogger.EndLog("TemplateDataService.SaveChecklistTemplate", "End SaveChecklistTemplate");
                return result;
            }
            return 0;
        }

        public List<FoodItemTemplate> FetchFoodItemTemplates(int listQuestionKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchFoodItemTemplates", "Start FetchFoodItemTemplates");
            // Only food items of top-level questions, meaning those with a null trigger, are
            // returned. The result is translated before it is returned.
            List<FoodItemTemplate> foodItems = MGMDatabase.DbConnection.Table<FoodItemTemplate>().Where(r => r.ListQuestionKey == listQuestionKey && r.TriggerQuestionID==null).ToList();
            _translationDataService.ApplyFoodItemTemplateTranslations(foodItems);
            Common.PerfLogger.EndLog("TemplateDataService.FetchFoodItemTemplates", "End FetchFoodItemTemplates");
            return foodItems;
        }
        public List<FoodItemTemplate> FetchChildFoodItemTemplates(int? TriggerQuestionKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchFoodItemTemplates", "Start FetchFoodItemTemplates");
            // Selects every food item linked to the given trigger question, regardless of the
            // question key. The result is translated before it is returned.
            List<FoodItemTemplate> foodItems = MGMDatabase.DbConnection.Table<FoodItemTemplate>().Where(r => r.TriggerQuestionID == TriggerQuestionKey).ToList();
            _translationDataService.ApplyFoodItemTemplateTranslations(foodItems);
            Common.PerfLogger.EndLog("TemplateDataService.FetchFoodItemTemplates", "End FetchFoodItemTemplates");
            return foodItems;
        }
        public List<Products> FetchProductTemplates(int listQuestionKey)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchProductTemplates", "Start FetchProductTemplates");
            // Products are filtered only by question key and returned without translation.
            // Products carry no trigger filter, so child-question products are included here too.
            List<Products> products = MGMDatabase.DbConnection.Table<Products>().Where(r => r.ListQuestionKey == listQuestionKey).ToList();
            Common.PerfLogger.EndLog("TemplateDataService.FetchProductTemplates", "End FetchProductTemplates");
            return products;
        }

        /// <summary>
        /// fetch Templates, we dont need to retreive qustn/resp with translated Transalations
        /// </summary>
        /// <param name="shouldFetchOfflinetemplate"></param>
        /// <returns></returns>
        public List<ChecklistTemplate> FetchAllChecklistTemplatesWithoutTranslations(bool shouldFetchOfflinetemplate = true)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchAllChecklistTemplatesWithoutTranslations", "Start FetchAllChecklistTemplatesWithoutTranslations");
            // With true, only templates whose ScheduleRecurrenceType equals "Offline" pass. With
            // false, every other template passes, including ones whose recurrence type is null,
            // since null != "Offline" holds.
            Func<ChecklistTemplate, bool> predicate = (c) => shouldFetchOfflinetemplate ? (c.ScheduleRecurrenceType == "Offline") : (c.ScheduleRecurrenceType != "Offline");
            // AsEnumerable makes the filter run in memory, because a compiled Func cannot become
            // part of the database query. The whole ChecklistTemplate table is therefore read
            // before filtering.
            List<ChecklistTemplate> templates = MGMDatabase.DbConnection.Table<ChecklistTemplate>().AsEnumerable().Where(x => predicate(x))
                                                .ToList();
            Common.PerfLogger.EndLog("TemplateDataService.FetchAllChecklistTemplatesWithoutTranslations", "End FetchAllChecklistTemplatesWithoutTranslations");
            return templates;
        }

        public ChecklistTemplate FetchChecklistTemplate(Guid identifier)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchChecklistTemplate", "Start FetchChecklistTemplate");
            // FirstOrDefault yields null when no template has this identifier. The translation
            // service then receives that null, and the caller receives it as well.
            ChecklistTemplate template = MGMDatabase.DbConnection.Table<ChecklistTemplate>().FirstOrDefault(c => c.InstanceIdentifier == identifier);
            _translationDataService.ApplyChecklistTemplateTranslations(template);
            Common.PerfLogger.EndLog("TemplateDataService.FetchChecklistTemplate", "End FetchChecklistTemplate");
            return template;

        }

        public ChecklistTemplate FetchChecklistTemplate(string identifier)
        {
            Common.PerfLogger.StartLog("TemplateDataService.FetchChecklistTemplate", "Start FetchChecklistTemplate");
            // Unparsable input, or input that parses to Guid.Empty, returns null without running
            // any query.
            Guid.TryParse(identifier, out Guid guidID);
            if (guidID != Guid.Empty)
            {
                ChecklistTemplate template = MGMDatabase.DbConnection.Table<ChecklistTemplate>().FirstOrDefault(c => c.InstanceIdentifier == guidID);
                _translationDataService.ApplyChecklistTemplateTranslations(template);
                Common.PerfLogger.EndLog("TemplateDataService.FetchChecklistTemplate", "End FetchChecklistTemplate");
                return template;
            }
            return null;
        }

        public List<WorkflowFoodItem> FetchWorkflowFoodItemTemplates (Guid instanIdentifier)
        {
            // Unlike the list fetches, translation is applied one item at a time through the batch
            // workflow method.
            List<WorkflowFoodItem> workflowItems = MGMDatabase.DbConnection.Table<WorkflowFoodItem>().Where(r => r.InstanceIdentifier == instanIdentifier).ToList();
            foreach (var itemRec in workflowItems)
            {
                _translationDataService.ApplyBatchWorkflowFoodItemTemplateTranslations(itemRec);
            }
                return workflowItems;
        }

        /// <summary>
        /// Each category is filled only when its source table exists, and several categories gather
        /// ids from more than one table. Any exception discards everything collected so far and
        /// returns a new, empty CheckListTextId.
        /// </summary>
        public CheckListTextId GetCheckListTextId()
        {
            CheckListTextId checklistText = new CheckListTextId();
            try
            {
                if (MGMDatabase.TableExists<FoodItemTemplate>())
                {
                    // The rows are loaded with ToList, and the ids are deduplicated before being
                    // wrapped. For example, food ids 3, 3 and 8 give two TextIdProperty entries.
                    checklistText.FoodItems = MGMDatabase.DbConnection.Table<FoodItemTemplate>().ToList().Select(x => x.FoodItemId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                }
                if (MGMDatabase.TableExists<ChecklistTemplate>())
                {
                    checklistText.ChecklistDetails = MGMDatabase.DbConnection.Table<ChecklistTemplate>().ToList().Select(x => x.NameTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    // Keeps only description ids that are present and positive. Values null, 0, 17
                    // and 17 yield a single entry for 17.
                    List<TextIdProperty> checkListTemp = MGMDatabase.DbConnection.Table<ChecklistTemplate>()
                        .ToList().Where(x => x.DescriptionTextId.HasValue && x.DescriptionTextId.Value > 0)
                        .Select(x => x.DescriptionTextId.Value).Distinct()
                        .Select(x => new TextIdProperty { TextId = x }).ToList();
                    // The two lists are deduplicated separately, so an id used as both a name and
                    // a description appears twice in ChecklistDetails.
                    checklistText.ChecklistDetails.AddRange(checkListTemp);
                }

                //GetRTMTextids
                if (MGMDatabase.TableExists<RtmDetails>())
                {
                    var RTMdetailQuery = MGMDatabase.DbConnection.Table<RtmDetails>();
                    // Count() runs its own query before ToList loads the rows. An empty table adds
                    // nothing.
                    if (RTMdetailQuery != null && RTMdetailQuery.Count() > 0)
                    {
                        // Distinct here runs on the new TextIdProperty objects rather than on the
                        // raw ids. Duplicates are removed only as far as TextIdProperty's equality
                        // treats two objects as equal.
                        IEnumerable<TextIdProperty> rtmTextids = RTMdetailQuery.ToList().Select(x => new TextIdProperty { TextId = x.MessageTextId }).Distinct();
                        checklistText.ChecklistDetails.AddRange(rtmTextids);
                    }
                }

                //GetProductTableTextids
                if (MGMDatabase.TableExists<Products>())
                {
                    var productQuery = MGMDatabase.DbConnection.Table<Products>();
                    if (productQuery != null && productQuery.Count() > 0)
                    {
                        // Same pattern as the RTM block: every row's ProductTextId is wrapped,
                        // then Distinct runs on the wrapped objects.
                        IEnumerable<TextIdProperty> productTextids = productQuery.ToList().Select(x => new TextIdProperty { TextId = x.ProductTextId }).Distinct();
                        checklistText.ChecklistDetails.AddRange(productTextids);
                    }
                }
                
                if (MGMDatabase.TableExists<CorrectiveActionTemplate>())
                {
                    // All corrective action text ids are gathered, from both parent and child
                    // rows.
                    checklistText.CorrectiveActions = MGMDatabase.DbConnection.Table<CorrectiveActionTemplate>().ToList().Select(x => x.CorrectiveActionTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();

                }
                if (MGMDatabase.TableExists<QuestionTemplate>())
                {
                    // The Questions category collects the text ids of questions, question help,
                    // child questions and child question help. They are added in that order, and
                    // each source is deduplicated only within itself.
                    checklistText.Questions = MGMDatabase.DbConnection.Table<QuestionTemplate>().ToList().Select(x => x.QuestionTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    List<TextIdProperty> questionHelpText = MGMDatabase.DbConnection.Table<QuestionTemplate>()
                        .ToList().Where(x => x.QuestionHelpTextId.HasValue && x.QuestionHelpTextId.Value > 0)
                        .Select(x => x.QuestionHelpTextId.Value).Distinct()
                        .Select(x => new TextIdProperty { TextId = x }).ToList();

                    // Child question text ids are read inside the QuestionTemplate check and added
                    // to the same Questions category.
                    List<TextIdProperty> childQuestionHelpText = MGMDatabase.DbConnection.Table<ChildQuestionTemplate>()
                        .ToList().Select(x => x.QuestionTextId).Distinct()
                        .Select(x => new TextIdProperty { TextId = x }).ToList();

                    List<TextIdProperty> childQuestionHelpTextId = MGMDatabase.DbConnection.Table<ChildQuestionTemplate>()
                        .ToList().Where(x => x.QuestionHelpTextId.HasValue && x.QuestionHelpTextId.Value > 0)
                        .Select(x => x.QuestionHelpTextId.Value).Distinct()
                        .Select(x => new TextIdProperty { TextId = x }).ToList();
                    checklistText.Questions.AddRange(questionHelpText);
                    checklistText.Questions.AddRange(childQuestionHelpText);
                    checklistText.Questions.AddRange(childQuestionHelpTextId);
                }
                if (MGMDatabase.TableExists<QuestionNotAvailableListTemplate>())
                {
                    // The ids of not-available areas make their own category.
                    checklistText.QuestionNotAvailableList = MGMDatabase.DbConnection.Table<QuestionNotAvailableListTemplate>().ToList().Select(x => x.AreaTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                }
                if (MGMDatabase.TableExists<ResponseTemplate>())
                {
                    // Responses from both parent and trigger-owned rows are included, since no
                    // trigger filter applies here.
                    checklistText.Responses = MGMDatabase.DbConnection.Table<ResponseTemplate>().ToList().Select(x => x.ResponseTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                }
                if (MGMDatabase.TableExists<Department>())
                {
                    // Departments contribute their area text ids.
                    checklistText.Departments = MGMDatabase.DbConnection.Table<Department>().ToList().Select(x => x.ListAreaTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                }
                if (MGMDatabase.TableExists<Checklist>())
                {
                    // Both the name ids and the description ids of Checklist rows are appended to
                    // ChecklistDetails. Description ids are taken as stored, with no
                    // positive-value filter.
                    List<TextIdProperty> ChecklistTemp = MGMDatabase.DbConnection.Table<Checklist>().ToList().Select(x => x.NameTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    checklistText.ChecklistDetails.AddRange(ChecklistTemp);
                    List<TextIdProperty> ChecklistTemp1 = MGMDatabase.DbConnection.Table<Checklist>().ToList().Select(x => x.ListDescriptionTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    checklistText.ChecklistDetails.AddRange(ChecklistTemp1);
                }
                if (MGMDatabase.TableExists<BatchChildChecklistDetails>())
                {
                    List<TextIdProperty> BatchChildChecklistTemp = MGMDatabase.DbConnection.Table<BatchChildChecklistDetails>().ToList().Select(x => x.NameTextId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    checklistText.ChecklistDetails.AddRange(BatchChildChecklistTemp);
                }
                if (MGMDatabase.TableExists<BatchChildFoodItem>())
                {
                    List<TextIdProperty> BatchChildChecklistTempFoodItem = MGMDatabase.DbConnection.Table<BatchChildFoodItem>().ToList().Select(x => x.FoodItemId).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    // Batch child food item ids are appended to the FoodItems category after the
                    // template food items.
                    checklistText.FoodItems.AddRange(BatchChildChecklistTempFoodItem);
                }
                if (MGMDatabase.TableExists<ReportItems>())
                {
                    // TextId is converted with Convert.ToInt32. A value it cannot convert throws,
                    // and the catch below turns that into an empty result for the whole call.
                    List<TextIdProperty> ReportItemTemp = MGMDatabase.DbConnection.Table<ReportItems>().ToList().Select(x => Convert.ToInt32(x.TextId)).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    checklistText.ChecklistDetails.AddRange(ReportItemTemp);
                }
                if (MGMDatabase.TableExists<Tags>())
                {
                    // Tag text ids are converted the same way, so a value that fails to convert
                    // also ends in the catch block.
                    List<TextIdProperty> TagTemp = MGMDatabase.DbConnection.Table<Tags>().ToList().Select(x => Convert.ToInt32(x.TagTextId)).Distinct().Select(x => new TextIdProperty { TextId = x }).ToList();
                    checklistText.ChecklistDetails.AddRange(TagTemp);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its message before the empty result is returned.
                ex.Log(ex.Message);
                return new CheckListTextId();
            }

            // Categories whose source tables were missing keep whatever value CheckListTextId
            // starts with.
            return checklistText;
        }
    }
}
