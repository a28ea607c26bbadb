/*
 * Backs the checklist home screen. It holds the active, upcoming and history lists of checklist
 * headers, with their counts and translated tab captions, and turns a selected header into a full
 * checklist before navigating to it. A selection goes through GetSelectedChecklist, which builds a
 * new instance from templates, loads a stored one, or downloads and then loads one.
 * DetermineNavigationForChecklist then picks the target page. Building from a template maps the
 * checklist and fills questions, food items, response options and corrective actions from the
 * template service, dropping food items and corrective actions whose text is the
 * missing-translation placeholder. MitigateMissingChecklistNames fetches names over REST for
 * headers that lack one.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Model;
using Bratero.CustomerAuditApplication.RestServices;
using Bratero.CustomerAuditApplication.SharedModels.API;
using RalmeMex.Common;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Prism.Ioc;
using Checklist = RalmeMex.Models.Checklist;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using CorrectiveAction = RalmeMex.Models.CorrectiveAction;
using FoodItem = RalmeMex.Models.FoodItem;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using ChecklistRecurrenceType = RalmeMex.Common.ChecklistRecurrenceType;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Every checklist built here is persisted through _checklistInstanceStorageService, and the
    /// same store is read back when a stored or downloaded checklist is opened.
    /// </summary>
    public class ChecklistsHomeProperties : BaseViewModel, IChecklistsHomeProperties
    {
        /// <summary>
        /// Backing field for SelectedTabIndexProperty. The getter overwrites it on every read, so a
        /// value written by the setter lasts only until the next get.
        /// </summary>
        private int selectedTabIndex;

        private readonly ITemplateService _templateService;
        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        private readonly IChecklistMapper _checklistMapper;
        private readonly ITranslationDataService _translationDataService;

        /// <summary>
        /// Backing fields for the three header lists. Each list is exposed through a property whose
        /// setter also raises change notifications for the count and caption that depend on it.
        /// </summary>
        private ObservableCollection<ChecklistHeaderModel> _activeChecklists;
        private ObservableCollection<ChecklistHeaderModel> _upcomingChecklists;
        private ObservableCollection<ChecklistHeaderModel> _historyChecklists;

        public ChecklistsHomeProperties(INavigationServiceExtension navigationService,
            ITemplateService templateService,
            IChecklistMapper checklistMapper,
            INavigationPerformanceMetricsService navigationPerformanceMetricsService) 
            
        {
            _templateService = templateService;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            _checklistMapper = checklistMapper;
            // Only the navigation service is checked for null. A null navigation service fails
            // construction with an ArgumentException that carries the parameter name as its
            // message.
            NavigationService = navigationService ?? throw new ArgumentException($"{nameof(navigationService)}");
        }

        /// <summary>
        /// The tab index comes from the history count alone. If any history checklist exists the
        /// getter returns 3, otherwise 0. For example, two history items select index 3 and none
        /// select index 0, whatever was set before.
        /// </summary>
        public int SelectedTabIndexProperty
        {
            get
            {
                selectedTabIndex = HistoryChecklistsCount > 0 ? 3 : 0;
                return selectedTabIndex;
            }
            set
            {
                selectedTabIndex = value;
            }
        }

        /// <summary>
        /// Derived from UpcomingChecklists, so the UpcomingChecklists setter raises a change for
        /// this name to keep the binding current.
        /// </summary>
        public bool IsWarningMessageVisible
        {
            get
            {
                return UpcomingChecklistsCount > 0;
            }
        }

        /// <summary>
        /// Replacing the collection raises notifications for the count and caption as well. The
        /// names passed are plain strings, so renaming ActiveChecklistsCount or ActiveHeader
        /// without updating them stops those bindings from refreshing.
        /// </summary>
        public ObservableCollection<ChecklistHeaderModel> ActiveChecklists
        {
            get { return _activeChecklists; }
            set
            {
                _activeChecklists = value;
                RaisePropertyChanged();
                RaisePropertyChanged("ActiveChecklistsCount");
                RaisePropertyChanged("ActiveHeader");
            }
        }

        public int ActiveChecklistsCount
        {
            get
            {
                // A null collection counts as 0, so the captions and tab logic work before any
                // list has been assigned.
                return ActiveChecklists?.Count ?? 0;
            }
        }

        /// <summary>
        /// Besides its count and caption, this setter also refreshes IsWarningMessageVisible, which
        /// depends on this list.
        /// </summary>
        public ObservableCollection<ChecklistHeaderModel> UpcomingChecklists
        {
            get { return _upcomingChecklists; }
            set
            {
                _upcomingChecklists = value;
                RaisePropertyChanged();
                RaisePropertyChanged("UpcomingChecklistsCount");
                RaisePropertyChanged("UpcomingHeader");
                RaisePropertyChanged("IsWarningMessageVisible");
            }
        }

        public int UpcomingChecklistsCount
        {
            get
            {
                return UpcomingChecklists?.Count ?? 0;
            }
        }

        /// <summary>
        /// A new history list also changes what SelectedTabIndexProperty returns, but only the
        /// count and caption are notified here.
        /// </summary>
        public ObservableCollection<ChecklistHeaderModel> HistoryChecklists
        {
            get { return _historyChecklists; }
            set
            {
                _historyChecklists = value;
                RaisePropertyChanged();
                RaisePropertyChanged("HistoryChecklistsCount");
                RaisePropertyChanged("HistoryHeader");
            }
        }

        public int HistoryChecklistsCount
        {
            get
            {
                return HistoryChecklists?.Count ?? 0;
            }
        }

        /// <summary>
        /// The interpolation first yields the translated word followed by "(0)", since {0} inside
        /// $"" is evaluated as the literal 0. Replace turns that into "({0})", and string.Format
        /// then inserts the count. For example, with ACTIVE translated as "Active" and 4 items, the
        /// caption reads "Active (4)".
        /// </summary>
        public string ActiveHeader
        {
            get
            {
                string format = string.Format($"{AppConfig.Translate.GetValue("ACTIVE")} ({0})".Replace("(0)", "({0})"), ActiveChecklistsCount);

                return format;
            }
        }
        public string UpcomingHeader
        {
            get
            {
                string format = string.Format($"{AppConfig.Translate.GetValue("DEPARTMENT_TAB_UPCOMING")} ({0})".Replace("(0)", "({0})"), UpcomingChecklistsCount);

                return format;
            }
        }
        public string HistoryHeader
        {
            get
            {
                string format = string.Format($"{AppConfig.Translate.GetValue("HISTORY")} ({0})".Replace("(0)", "({0})"), HistoryChecklistsCount);

                return format;
            }
        }
        /// <summary>
        /// The three column captions are plain translation lookups, read each time the binding asks
        /// for them.
        /// </summary>
        public string ActiveStatusHeader
        {
            get
            {
                return AppConfig.Translate.GetValue("DEPARTMENT_COLUMN_EXPTIME");
            }
        }
        public string UpcomingStatusHeader
        {
            get
            {
                return AppConfig.Translate.GetValue("DEPARTMENT_COLUMN_STARTTIME");
            }
        }
        public string HistoryStatusHeader
        {
            get
            {
                return AppConfig.Translate.GetValue("DEPARTMENT_COLUMN_STATUS");
            }
        }

        /// <summary>
        /// Returns null without loading anything for a null header, an unavailable one, or any
        /// header whose ListTypeCodeValueId is 111. The finally block clears the busy flag and ends
        /// the performance log on every exit, including these early returns and exceptions.
        /// </summary>
        public async Task<Checklist> GetSelectedChecklist(ChecklistHeaderModel selectedChecklist)
        {
            PerfLogger.StartLog("ChecklistsHomeViewModel.LoadSelectedChecklist", "Start LoadSelectedChecklist");
            Checklist selectedChecklistInstance = null;
            try
            {
                IsActivityInProgress = true;
                if (selectedChecklist == null || selectedChecklist.ListState == ChecklistSummaryState.Unavailable)
                {
                    return null;
                }
                // For the remaining headers the branches are tried in order. Without a local
                // instance, a non-history header gets a new persisted instance, and an incomplete
                // history header gets an in-memory one. An offline header with a local id is
                // loaded from the checklist service. Everything else goes through
                // FetchActiveChecklist, which may download first.
                if (selectedChecklist.ListTypeCodeValueId != 111)
                {
                    if (string.IsNullOrEmpty(selectedChecklist.LocalInstanceId) && !selectedChecklist.IsHistoryChecklist)
                    {
                        selectedChecklistInstance = CreateActiveChecklistFromTemplate(selectedChecklist);
                    }
                    else if (string.IsNullOrEmpty(selectedChecklist.LocalInstanceId) && selectedChecklist.ListState == ChecklistSummaryState.Incomplete && selectedChecklist.IsHistoryChecklist)
                    {
                        selectedChecklistInstance = CreateTemporaryChecklistFromTemplate(selectedChecklist);
                    }
                    else if (!string.IsNullOrEmpty(selectedChecklist.LocalInstanceId) && selectedChecklist.ListAreaName.Equals("DEPARTMENT_NAME_OFFLINE"))
                    {
                        selectedChecklistInstance = _checklistService.GetChecklistById(selectedChecklist.LocalInstanceId);
                    }
                    else
                    {
                        selectedChecklistInstance = await FetchActiveChecklist(selectedChecklist);
                    }
                    if (selectedChecklistInstance != null)
                    {
                        // The history flag is copied from the header so the loaded checklist
                        // carries it whichever branch produced it.
                        selectedChecklistInstance.IsHistoryChecklist = selectedChecklist.IsHistoryChecklist;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with this type and method name before being rethrown to
                // the caller.
                ex.Log(GetType().FullName, nameof(GetSelectedChecklist));

                throw ex;
            }
            finally
            {
                IsActivityInProgress = false;
                PerfLogger.EndLog("ChecklistsHomeViewModel.LoadSelectedChecklist", "End LoadSelectedChecklist", false);
            }

            return selectedChecklistInstance;
            
        }

        /// <summary>
        /// Loads the checklist first and then navigates with it under the "checklistInstance" key.
        /// The instance may be null, for example for an unavailable header, and it is passed on as
        /// is.
        /// </summary>
        public async Task DetermineNavigationForChecklist(ChecklistHeaderModel selectedChecklist)
        {
            Checklist selectedChecklistInstance = await GetSelectedChecklist(selectedChecklist);

            // Headers with ListTypeCodeValueId 107 open ManagerSignoffPage. All others open
            // ChecklistPage and record a page-init metric first.
            if (selectedChecklist.ListTypeCodeValueId == 107)
            {
                var navParams = new NavigationParameters();
                navParams.Add("checklistInstance", selectedChecklistInstance);
                await NavigationService.NavigateAsync("ManagerSignoffPage", navParams);
            }
            else
            {
                var navParams = new NavigationParameters();
                navParams.Add("checklistInstance", selectedChecklistInstance);
                // The metric's source page is the last segment of the current navigation path. For
                // example, "/NavigationPage/ChecklistsHomePage" gives "ChecklistsHomePage".
                string[] currentPageUrlName = NavigationService.GetNavigationUriPath().Split('/');
                _navigationPerformanceMetricsService.PageInitStarted(currentPageUrlName[currentPageUrlName.Count() - 1], "ChecklistPage");
                await NavigationService.NavigateAsync("ChecklistPage", navParams);
            }
        }

        /// <summary>
        /// A history checklist is downloaded from blob storage before the local read, so the lookup
        /// by LocalInstanceId can find it. Other checklists are read straight from local storage.
        /// </summary>
        private async Task<Checklist> FetchActiveChecklist(ChecklistHeaderModel selectedChecklist)
        {
            if (selectedChecklist.IsHistoryChecklist)
            {
                await _checklistService.DownloadActiveChecklistFromBlobStorage(selectedChecklist);
            }
            return _checklistInstanceStorageService.FindAndTranslate(selectedChecklist.LocalInstanceId, true);
        }

        /// <summary>
        /// CreateNewChecklist writes the new instance id into the header's LocalInstanceId as a
        /// side effect. After the upsert, the instance is read back by that id, so callers receive
        /// the stored and translated copy rather than the object built here.
        /// </summary>
        private Checklist CreateActiveChecklistFromTemplate(ChecklistHeaderModel selectedChecklist)
        {
            PerfLogger.StartLog("ChecklistsHomeProperties.CreateActiveChecklistFromTemplate", "Start ChecklistsHomeProperties.CreateActiveChecklistFromTemplate");
            try
            {
                ChecklistTemplate template = _templateService.GetChecklistTemplate(selectedChecklist);

                Checklist newChecklist = CreateNewChecklist(selectedChecklist, template);
                newChecklist.Questions = new ObservableCollection<ChecklistQuestion>(PopulateChecklistQuestions(template));
                _checklistInstanceStorageService.Upsert(newChecklist);
                return _checklistInstanceStorageService.FindAndTranslate(newChecklist.InstanceIdentifier.ToString(), true);
            }
            finally
            {
                PerfLogger.EndLog("ChecklistsHomeProperties.CreateActiveChecklistFromTemplate", "End ChecklistsHomeProperties.CreateActiveChecklistFromTemplate");
            }
        }

        private Checklist CreateTemporaryChecklistFromTemplate(ChecklistHeaderModel selectedChecklist)
        {
            Checklist temporaryChecklist = CreateActiveChecklistFromTemplate(selectedChecklist);
            // The create path always persists the instance, so it is deleted again at once. The
            // returned checklist then exists only in memory, for viewing an incomplete history
            // entry. The header's instance id is cleared again, as it names a deleted instance.
            _checklistInstanceStorageService.Delete(temporaryChecklist);
            selectedChecklist.LocalInstanceId = null;
            // The re-read copy comes from storage, so the history flag is set on it directly.
            temporaryChecklist.IsHistoryChecklist = true;
            return temporaryChecklist;
        }
        /// <summary>
        /// Top-level questions come first in the result, then child questions. If the checklist has
        /// no top-level question templates, the error is logged and an empty list is returned, with
        /// child questions not processed either.
        /// </summary>
        public List<ChecklistQuestion> PopulateChecklistQuestions(ChecklistTemplate checklistTemplate, bool IsQuesResponceNull = false)
        {
            try
            {
                var questionTemplate = _templateService.GetQuestionTemplates(checklistTemplate.ListKey);
                var childQuestionTemplate = _templateService.GetChildQuestionTemplates(checklistTemplate.ListKey);
                var result = new List<ChecklistQuestion>();

                if (questionTemplate.IsNullOrCountZero())
                {
                    new Exception($"Missing questions for Checklist Instance : {checklistTemplate.InstanceIdentifier.ToString()}, with ListKey : {checklistTemplate.ListKey.ToString()}").Log(GetType().FullName, nameof(PopulateChecklistQuestions));
                    return result;
                }
                // Inventory checklists are built differently. Every product found for the first
                // question template's key becomes its own required question, cloned from that
                // template. The remaining templates, child questions and the response-null flag
                // are not used on this path.
                if (checklistTemplate.ListType.CodeValue == "Inventory")
                {
                    // The repository is resolved from the container on each call rather than
                    // injected. An empty or null product list leaves the result empty.
                    var getProductsRepos = Prism.Ioc.IContainerProviderExtensions.Resolve<IProductsRepository>(Core.Settings.Container).FindAll(questionTemplate[0].ListQuestionKey, StorageKeyType.ProductPK);
                    if (getProductsRepos != null && getProductsRepos.Count() > 0)
                    {
                        foreach (var product in getProductsRepos)
                        {
                            var mapInventoryCountQuestion = RalmeMex.DataServices.Mappers.QuestionTemplateMapper.MapToModel(questionTemplate[0]);
                            mapInventoryCountQuestion.Key = 0;
                            // Both QuestionKey and ProductKey take the product key, so each cloned
                            // question is identified by its product and not by the shared
                            // template.
                            mapInventoryCountQuestion.QuestionKey = product.ProductKey;
                            mapInventoryCountQuestion.ProductKey = product.ProductKey;
                            mapInventoryCountQuestion.Text = product.ProductText;
                            mapInventoryCountQuestion.SKUTextName = product.SKUTextName;
                            mapInventoryCountQuestion.QuestionSort = product.ProductSort.GetValueOrDefault();
                            mapInventoryCountQuestion.QuestionTextId = product.ProductTextId;
                            mapInventoryCountQuestion.RecommendedOnHandText = product.RecommendedOnHandText;
                            mapInventoryCountQuestion.UnitofMeasureText = product.UnitofMeasureText;
                            mapInventoryCountQuestion.IsRequired = true;
                            mapInventoryCountQuestion.RecommendedOrder = product.RecommendedOrder;
                            result.Add(mapInventoryCountQuestion);
                        }
                    }
                }
                else
                {
                    foreach (var question in questionTemplate)
                    {
                        var mappedQuestion = QuestionTemplateMapper.MapToModel(question);

                        // Tags are looked up by question key and trigger question id, and are
                        // assigned only when the lookup returns a non-empty list. Otherwise the
                        // mapped question keeps whatever Tags the mapper gave it.
                        if ((DbHelper.PopulateTags((int)TagAssociationType.QUESTION, question.ListQuestionKey, question.TriggerQuestionID) != null && DbHelper.PopulateTags((int)TagAssociationType.QUESTION, question.ListQuestionKey, question.TriggerQuestionID).Count > 0))
                        {
                            mappedQuestion.Tags = DbHelper.PopulateTags((int)TagAssociationType.QUESTION, question.ListQuestionKey, question.TriggerQuestionID);
                        }

                        // Key is cleared to 0 on every mapped question, response, food item and
                        // corrective action, so the template row's key is not carried onto the
                        // instance.
                        mappedQuestion.Key = 0;
                        // Batch food items are used only when the template has a workflow id above
                        // 0, a non-blank batch number, and the question type is
                        // AutoAdvanceTemperature, Temperature or ChoiceYesNo. All other questions
                        // get the food items keyed by their own question.
                        if ((checklistTemplate.WorkFlowId.GetValueOrDefault() > 0 && !string.IsNullOrWhiteSpace(checklistTemplate.BatchNumber)) && (mappedQuestion.QuestionType == "AutoAdvanceTemperature" || mappedQuestion.QuestionType == "Temperature" || mappedQuestion.QuestionType == "ChoiceYesNo"))
                        {
                            mappedQuestion.FoodItems = PopulateBatchChildFoodItem(checklistTemplate, question.ListQuestionKey);
                        }
                        else
                        {
                            mappedQuestion.FoodItems = PopulateFoodItems(question.ListQuestionKey);
                        }
                        // A Temperature question without food items is logged but still added to
                        // the result.
                        if (mappedQuestion.FoodItems.Count == 0 && mappedQuestion.QuestionType == "Temperature")
                        {

                            new Exception($"Missing food items for Checklist Instance : {checklistTemplate.InstanceIdentifier.ToString()}, with ListKey : {checklistTemplate.ListKey.ToString()}").Log(GetType().FullName, nameof(PopulateChecklistQuestions));
                        }

                        mappedQuestion.ResponseOptions = PopulateResponses(question.ListQuestionKey, IsQuesResponceNull);

                        result.Add(mappedQuestion);
                    }
                    // Child question templates are keyed by their trigger question id, so their
                    // food items and response options are looked up by that id rather than by
                    // their own question key.
                    foreach (var childquestion in childQuestionTemplate)
                    {
                        var mappedChildQuestion = QuestionTemplateMapper.MapToModel(childquestion);

                        if ((DbHelper.PopulateTags((int)TagAssociationType.QUESTION, childquestion.ListQuestionKey, childquestion.TriggerQuestionID) != null && DbHelper.PopulateTags((int)TagAssociationType.QUESTION, childquestion.ListQuestionKey, childquestion.TriggerQuestionID).Count > 0))
                        {
                            mappedChildQuestion.Tags = DbHelper.PopulateTags((int)TagAssociationType.QUESTION, childquestion.ListQuestionKey, childquestion.TriggerQuestionID);
                        }

                        mappedChildQuestion.Key = 0;
                        mappedChildQuestion.FoodItems = PopulateChildQuestionFoodItems(childquestion.TriggerQuestionID);
                        if (mappedChildQuestion.FoodItems.Count == 0 && mappedChildQuestion.QuestionType == "Temperature")
                        {

                            new Exception($"Missing food items for Checklist Instance : {checklistTemplate.InstanceIdentifier.ToString()}, with ListKey : {checklistTemplate.ListKey.ToString()}").Log(GetType().FullName, nameof(PopulateChecklistQuestions));
                        }

                        mappedChildQuestion.ResponseOptions = PopulateChildResponses(childquestion.TriggerQuestionID, IsQuesResponceNull);

                        result.Add(mappedChildQuestion);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Works like PopulateResponses, but looks up response templates by trigger question id.
        /// When the flag is true, a response whose Text is null falls back to its ResponseText.
        /// </summary>
        public List<QuestionResponseOption> PopulateChildResponses(int? TriggerQuestionID, bool IsQuestionreponceNull = false)
        {
            var response = _templateService.GetChildResponseTemplates(TriggerQuestionID);
            var result = new List<QuestionResponseOption>();

            if (response.IsNullOrCountZero())
            {
                return result;
            }

            foreach (var res in response)
            {
                var mappedResponseQuestion = ResponseTemplateMapper.MapQuestionResponseOptionModel(res);

                mappedResponseQuestion.Key = 0;
                mappedResponseQuestion.CorrectiveActions = this.PopulateCorrectiveActions(res.ResponseKey, res.TriggerQuestionID);
                if (IsQuestionreponceNull && mappedResponseQuestion.Text == null)
                {
                    mappedResponseQuestion.Text = mappedResponseQuestion.ResponseText;
                }

                result.Add(mappedResponseQuestion);
            }

            return result;
        }

        /// <summary>
        /// Each food item is added and then removed again if its text equals the translated
        /// missing-translation placeholder. Only translated items remain, and an empty or null
        /// template list gives an empty result.
        /// </summary>
        public List<FoodItem> PopulateChildQuestionFoodItems(int? questionListKey)
        {
            var foodItemTemplates = _templateService.GetChildFoodItemTemplates(questionListKey);
            var foodItems = new List<FoodItem>();

            if (foodItemTemplates.IsNullOrCountZero())
            {
                return foodItems;
            }

            foreach (var foodItemTemplate in foodItemTemplates)
            {
                var foodItem = FoodItemTemplateMapper.MapFoodItem(foodItemTemplate);

                foodItem.Key = 0;
                foodItems.Add(foodItem);

                if (foodItem.Text == AppConfig.Translate.GetValue("MISSING_TRANSLATION"))
                {
                    foodItems.Remove(foodItem);
                }
            }

            return foodItems;
        }

        private ChecklistTemplate GetChecklistTemplate(ChecklistHeaderModel checklistHeaderModel)
        {
            Guid parsedGuidChecklist;
            Guid.TryParse(checklistHeaderModel.MasterChecklistId, out parsedGuidChecklist);
            return _templateService.GetChecklistTemplate(checklistHeaderModel);
        }

        /// <summary>
        /// ExpirationDate and EffectiveDate are read with .Value, so both must be set on the header
        /// or this throws. The cast on the recurrence type relies on the header's number matching a
        /// ChecklistRecurrenceType value.
        /// </summary>
        private static Checklist CreateNewChecklist(ChecklistHeaderModel selectedChecklist, ChecklistTemplate checklistTemplate)
        {
            var newChecklist = ChecklistTemplateMapper.MapChecklistTemplate(checklistTemplate);

            // A fresh GUID per call means that opening the same header twice without a stored
            // instance builds two separate instances.
            newChecklist.InstanceIdentifier = Guid.NewGuid();
            newChecklist.AssociatedMasterChecklistIdentifier = selectedChecklist.MasterChecklistId;
            newChecklist.ExpirationDateTime = selectedChecklist.ExpirationDate.Value;
            newChecklist.EffectiveDateTime = selectedChecklist.EffectiveDate.Value;
            newChecklist.ChecklistRecurranceType = (ChecklistRecurrenceType)selectedChecklist.ChecklistRecurrenceType;
            newChecklist.SubmissionStatus = SubmissionStatus.NotSubmitted.ToString();
            newChecklist.ListTypeCodeValueId = selectedChecklist.ListTypeCodeValueId;
            if (DbHelper.PopulateTags((int)TagAssociationType.CHECKLIST, newChecklist.ListKey) != null && DbHelper.PopulateTags((int)TagAssociationType.CHECKLIST, newChecklist.ListKey).Count > 0)
            {
                newChecklist.Tags = DbHelper.PopulateTags((int)TagAssociationType.CHECKLIST, newChecklist.ListKey);
            }
            // This write to the caller's header is what lets CreateActiveChecklistFromTemplate
            // find the upserted instance, and it is why the temporary path clears the id
            // afterwards.
            selectedChecklist.LocalInstanceId = newChecklist.InstanceIdentifier.ToString();

            return newChecklist;
        }

       
        /// <summary>
        /// Response templates for a top-level question are mapped in order. Each response gets its
        /// corrective actions for its own response key and trigger question id. The flag makes a
        /// null Text fall back to ResponseText.
        /// </summary>
        public List<QuestionResponseOption> PopulateResponses(int questionListKey, bool IsQuestionreponceNull = false)
        {
            var response = _templateService.GetResponseTemplates(questionListKey);
            var result = new List<QuestionResponseOption>();

            if (response.IsNullOrCountZero())
            {
                return result;
            }

            foreach (var res in response)
            {
                var mappedResponseQuestion = ResponseTemplateMapper.MapQuestionResponseOptionModel(res);

                mappedResponseQuestion.Key = 0;
                mappedResponseQuestion.CorrectiveActions = this.PopulateCorrectiveActions(res.ResponseKey, res.TriggerQuestionID);
                if (IsQuestionreponceNull && mappedResponseQuestion.Text == null)
                {
                    mappedResponseQuestion.Text = mappedResponseQuestion.ResponseText;
                }
                result.Add(mappedResponseQuestion);
            }
            return result;
        }

        /// <summary>
        /// Corrective actions are looked up by response key and trigger question id. Each one gets
        /// its non-empty tags and is then dropped if its text is the missing-translation
        /// placeholder.
        /// </summary>
        private List<CorrectiveAction> PopulateCorrectiveActions(int responseKey, int? triggerQuestionID)
        {
            var correctiveActionTemplates = _templateService.GetCorrectiveActionTemplates(responseKey, triggerQuestionID);
            var correctiveActions = new List<CorrectiveAction>();

            if (correctiveActionTemplates.IsNullOrCountZero())
            {
                return correctiveActions;
            }

            foreach (var correctiveActionTemplate in correctiveActionTemplates)
            {
                var correctiveAction = CorrectiveActionTemplateMapper.MapCorrectiveAction(correctiveActionTemplate);
                if ((DbHelper.PopulateTags((int)TagAssociationType.CORRECTIVEACTION, correctiveActionTemplate.CorrectiveActionUniqueBaseID, correctiveActionTemplate.TriggerQuestionID) != null && DbHelper.PopulateTags((int)TagAssociationType.CORRECTIVEACTION, correctiveActionTemplate.CorrectiveActionUniqueBaseID, correctiveAction.TriggerQuestionID).Count > 0))
                {
                    correctiveAction.Tags = DbHelper.PopulateTags((int)TagAssociationType.CORRECTIVEACTION, correctiveActionTemplate.CorrectiveActionUniqueBaseID, correctiveActionTemplate.TriggerQuestionID);
                }
                correctiveAction.Key = 0;
                correctiveActions.Add(correctiveAction);

                if (correctiveAction.CorrectiveActionText == AppConfig.Translate.GetValue("MISSING_TRANSLATION"))
                {
                    correctiveActions.Remove(correctiveAction);
                }
            }             

            return correctiveActions;
        }

        /// <summary>
        /// Same filtering as PopulateChildQuestionFoodItems, but keyed by the top-level question's
        /// list key.
        /// </summary>
        public List<FoodItem> PopulateFoodItems(int questionListKey)
        {
            var foodItemTemplates = _templateService.GetFoodItemTemplates(questionListKey);
            var foodItems = new List<FoodItem>();

            if (foodItemTemplates.IsNullOrCountZero())
            {
                return foodItems;
            }

            foreach (var foodItemTemplate in foodItemTemplates)
            {
                var foodItem = FoodItemTemplateMapper.MapFoodItem(foodItemTemplate);

                foodItem.Key = 0; 
                foodItems.Add(foodItem);

                if (foodItem.Text == AppConfig.Translate.GetValue("MISSING_TRANSLATION"))
                {
                    foodItems.Remove(foodItem);
                }
            }

            return foodItems;
        }

        /// <summary>
        /// The food items come from the workflow templates of the whole checklist instance, not
        /// from the question. Every qualifying question in the checklist therefore gets the same
        /// set, with only QuestionPK set to its own key. No placeholder filtering is done here.
        /// </summary>
        public List<FoodItem> PopulateBatchChildFoodItem(ChecklistTemplate template, int questionListKey)
        {
            var foodItemTemplates = _templateService.GetWorkflowFoodItemTemplates(template.InstanceIdentifier);
            var foodItems = new List<FoodItem>();

            if (foodItemTemplates.IsNullOrCountZero())
            {
                return foodItems;
            }

            foreach (var foodItemTemplate in foodItemTemplates)
            {
                // A missing FoodItemKey becomes Id 0. The batch child instance id and the
                // template's workflow id are copied so each item stays linked to its batch.
                foodItems.Add(new FoodItem() { Id = foodItemTemplate.FoodItemKey.GetValueOrDefault(), ComplianceTemperatureHigh = foodItemTemplate.ComplianceTemperatureHigh, ComplianceTemperatureLow = foodItemTemplate.ComplianceTemperatureLow, PreferredTemperatureHigh = foodItemTemplate.PreferredTemperatureHigh, PreferredTemperatureLow=foodItemTemplate.PreferredTemperatureLow, Text = foodItemTemplate.FoodItemName, FoodItemTextId = foodItemTemplate.FoodItemId, FoodItemType = foodItemTemplate.FoodItemType, QuestionPK = questionListKey, Key = 0, BatchChildInstanceIdentifier = foodItemTemplate.InstanceIdentifier, WorkFlowId = template.WorkFlowId });                
            }

            return foodItems;
        }

        /// <summary>
        /// Collects the headers from all three lists whose name is empty or equals the
        /// missing-translation placeholder. If there are none, it returns true at once without any
        /// network call.
        /// </summary>
        public async Task<bool> MitigateMissingChecklistNames(ChecklistSummaryModel checklistSummaryModel)
        {

            var checklistList = checklistSummaryModel.AvailableChecklists
                .Where(p => string.IsNullOrEmpty(p.Name) || p.Name == AppConfig.Translate.GetValue("MISSING_TRANSLATION")).ToList();

            checklistList.AddRange(checklistSummaryModel.UpcomingChecklists
                .Where(p => string.IsNullOrEmpty(p.Name) || p.Name == AppConfig.Translate.GetValue("MISSING_TRANSLATION")).ToList());

            checklistList.AddRange(checklistSummaryModel.HistoryChecklist
                .Where(p => string.IsNullOrEmpty(p.Name) || p.Name == AppConfig.Translate.GetValue("MISSING_TRANSLATION")).ToList());

            if (checklistList.Count == 0)
            {
                return true;
            }

            try
            {
                IsActivityInProgress = true;
                // Headers are fetched one at a time. The success callback in
                // GetLocalizedTextForMasterChecklist fills in the name of each header that
                // succeeds.
                foreach (var checklist in checklistList)
                {
                    ChecklistLocalizedText localizedText = await GetLocalizedTextForMasterChecklist(checklist);
                    // A NameTextId of -1 matches the default result object of the request. The
                    // header is then removed from all three lists and false is returned at once,
                    // so later headers are not fetched. Removing it from a list that does not hold
                    // it has no effect.
                    if (localizedText.NameTextId == -1)
                    {
                        checklistSummaryModel.AvailableChecklists.Remove(checklist);
                        checklistSummaryModel.UpcomingChecklists.Remove(checklist);
                        checklistSummaryModel.HistoryChecklist.Remove(checklist);

                        return false;
                    }
                }
            }
            finally
            {
                // The busy flag is cleared even when the loop returns early or throws.
                IsActivityInProgress = false;
            }
            return true;
        }

        private async Task<ChecklistLocalizedText> GetLocalizedTextForMasterChecklist(ChecklistHeaderModel checklist)
        {
            // The query sends the master checklist id, the selected language code and the assigned
            // store id to the localized-text endpoint.
            StringBuilder url = new StringBuilder(AppConfig.ServiceConfig.GetLocalizedText + $"?masterAssociatedChecklistIdentifier={checklist.MasterChecklistId}&locale={AppConfig.SelectedLanguageCode}&LocationId={Core.Settings.AssignedStoreIdentifier}");

            // If the request yields no result, the default object with -1 in every text id is
            // returned. Callers compare NameTextId against -1 to tell this case apart.
            var result = await Rest.Get<ChecklistLocalizedText>(url.ToString())
                .WithTrackingIndicator($"{nameof(GetLocalizedTextForMasterChecklist)} - R1022")
                .WithDefaultResultObject(new ChecklistLocalizedText
                {
                    AreaTextId = -1,
                    NameTextId = -1,
                    ListTypeId = -1,
                    DescriptionTextId = -1
                })
                .WithSuccessAction((res) =>
                {
                    // On success the header's name and text id are updated in place, which is how
                    // MitigateMissingChecklistNames repairs the lists it passes in.
                    checklist.NameTextId = res.ResultObject.NameTextId.Value;
                    checklist.Name = res.ResultObject.NameValueText;

                    // If a local instance exists, the stored copy is mapped, given the new name
                    // text id and upserted, so reopening the checklist shows the fetched name.
                    if (!string.IsNullOrEmpty(checklist.LocalInstanceId))
                    {
                        var newChecklist = _checklistMapper.Map(_checklistInstanceStorageService.Find(checklist.LocalInstanceId), true, true);
                        if (newChecklist != null)
                        {
                            newChecklist.NameTextId = res.ResultObject.NameTextId.Value;
                            _checklistInstanceStorageService.Upsert(newChecklist);
                        }
                    }

                    if (!string.IsNullOrEmpty(checklist.MasterChecklistId))
                    {
                        var newMasterChecklist = _checklistMapper.Map(_checklistInstanceStorageService.Find(checklist.LocalInstanceId), true, true);
                        if (newMasterChecklist != null)
                        {
                            newMasterChecklist.NameTextId = res.ResultObject.NameTextId.Value;
                            _checklistInstanceStorageService.Upsert(newMasterChecklist);
                        }
                    }
                })
                .WithFailureAction((res) =>
                {
                    // The failure handling touches navigation and shows an alert, so it is run on
                    // the main thread. It first navigates back and then shows the reconnect alert.
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        await NavigationService.GoBackAsync();

                        // The message ends with the tracking indicator and the numeric status
                        // code. For example, a 503 response appends
                        // "GetLocalizedTextForMasterChecklist - R1022-503".
                        string content = AppConfig.Translate.GetValue("RECONNECT_ALERT_MESSAGE") + Environment.NewLine + Environment.NewLine +
                      res.TrackingIndicator + "-" + ((int)res.StatusCode).ToString();

                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                   AppConfig.Translate.GetValue("RECONNECT_ALERT_TITLE"),
                                     content,
                                   AppConfig.Translate.GetValue("RECONNECT_ALERT_OK"));

                    });
                })
                .ExecuteAsync();

            url.Clear();

            return result.ResultObject;
        }
    }
}
