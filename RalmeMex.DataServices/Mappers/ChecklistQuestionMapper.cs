/*
 * Converts checklist questions between Models.ChecklistQuestion and the entity ChecklistQuestion.
 * In the model-to-entity direction, question translations are applied to the incoming model and
 * then its scalar fields are copied. In the entity-to-model direction, fields are copied first and
 * translations applied after. When fetchRelatedTable is true, the question's food items, inventory
 * products, user comment, response options and recorded responses are also loaded from
 * repositories and mapped in. An optional batch-child checklist narrows the food items and adds a
 * placeholder item. The list overload maps each entity with related data loaded and drops null
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using Prism.Ioc;

namespace RalmeMex.DataServices.Mappers
{
    public class ChecklistQuestionMapper : IChecklistQuestionMapper
    {
        readonly ITranslationDataService _translationDataService;
        readonly IResponseOptionsMapper _responseOptionsMapper;
        /// <summary>
        /// These two repositories are not passed in but resolved from Settings.Container in the
        /// constructor.
        /// </summary>
        readonly IChildFoodItemRepository _childFoodItemRepository;
        readonly IFoodItemRepository _foodItemRepository;

        public ChecklistQuestionMapper(ITranslationDataService translationDataService, IResponseOptionsMapper responseOptionsMapper)
        {
            _translationDataService = translationDataService;
            _responseOptionsMapper = responseOptionsMapper;
            // Resolution happens once at construction, so both repositories must already be
            // registered in Settings.Container before this mapper is created.
            _childFoodItemRepository = Settings.Container.Resolve<IChildFoodItemRepository>();
            _foodItemRepository = Settings.Container.Resolve<IFoodItemRepository>();
        }

        public ChecklistQuestion Map(Models.ChecklistQuestion model)
        {
            if (model == null)
                return default;

            // Translations are applied to the caller's model before copying, so whatever the
            // translation service sets on it is what ends up in the entity.
            _translationDataService.ApplyQuestionTranslations(model);

            // Only scalar fields are copied; food items, products, comments, response options and
            // responses on the model are not carried into the entity. The model's
            // IsClearQuestionEnabled feeds the entity's EnableClearQuestionFlag.
            var questionEntity = new ChecklistQuestion
            {
                Id = model.Id,
                IsRequired = model.IsRequired,
                QuestionKey = model.QuestionKey,
                QuestionType = model.QuestionType,
                HelpText = model.HelpText,
                HelpTextId = model.HelpTextId,
                PhotoLocalPath = model.PhotoLocalPath,
                Text = model.Text,
                QuestionTextId = model.QuestionTextId,
                ChecklistInstanceId = model.ChecklistInstanceId,
                PhotoRequirement = model.PhotoRequirement,
                ActiveFlag = model.ActiveFlag,
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                LocationActiveFlag = model.LocationActiveFlag,
                LocationStartDate = model.LocationStartDate,
                LocationEndDate = model.LocationEndDate,
                RangeLow = model.RangeLow,
                RangeHigh = model.RangeHigh,
                NoMinimum = model.NoMinimum,
                NoMaximum = model.NoMaximum,
                AllowNAFoodItemFlag = model.AllowNAFoodItemFlag,
                TrainingId = model.TrainingId,
                LocalizedQuestionTrainingName = model.LocalizedQuestionTrainingName,
                LocalizedQuestionTrainingDescription = model.LocalizedQuestionTrainingDescription,
                LocalizedQuestionTrainingUrl = model.LocalizedQuestionTrainingUrl,
                QuestionSort = model.QuestionSort,
                SaveTemperatureQuestionTime = model.SaveTemperatureQuestionTime,
                ObservedQuestions = model.ObservedQuestions,
                MinimumPreferred = model.MinimumPreferred,
                AddResponseInTitle = model.AddResponseInTitle,
                RandomizeFoodItemsFlag = model.RandomizeFoodItemsFlag,
                Key = model.Key,
                QuestionTrainingType = model.QuestionTrainingType,
                IsCompliant = model.IsCompliant,
                EnableClearQuestionFlag = model.IsClearQuestionEnabled,
                EnableLabelPrintFlag = model.EnableLabelPrintFlag,
                ExcludeBluetoothMetrics = model.ExcludeBluetoothMetrics,
                IsQuestionNotAvailableServer = model.IsQuestionNotAvailableServer,
                ProductKey = model.ProductKey,
                RecommendedOnHandText = model.RecommendedOnHandText,
                SKUTextName = model.SKUTextName,
                UnitofMeasureText = model.UnitofMeasureText,
                ProductText = model.ProductText,
                RecommendedOrder = model.RecommendedOrder,
                IsChild = model.IsChild,
                IsTriggerQuestion = model.IsTriggerQuestion,
                TriggerQuestionID = model.TriggerQuestionID,
                DateAndTimeFormat = model.DateAndTimeFormat,
                ResponseScored = model.ResponseScored
            };

            return questionEntity;
        }

        /// <summary>
        /// batchChild only affects food-item filtering and the placeholder item. A deviceid of
        /// "Server" forces IsAnswered to false. With fetchRelatedTable false, the related lists
        /// stay null and IsAnswered is left unset.
        /// </summary>
        public Models.ChecklistQuestion Map(ChecklistQuestion entity, bool fetchRelatedTable = true, Checklist batchChild = null, string deviceid = null)
        {
            if (entity == null)
                return null;

            // Related collections start as null and are filled only in the fetchRelatedTable
            // branch below.
            var questionModel = new Models.ChecklistQuestion
            {
                Id = entity.Id,
                IsRequired = entity.IsRequired,
                QuestionKey = entity.QuestionKey,
                PhotoLocalPath = entity.PhotoLocalPath,
                QuestionType = entity.QuestionType,
                HelpTextId = entity.HelpTextId,
                ChecklistInstanceId = entity.ChecklistInstanceId,
                FoodItems = null,
                UserComments = null,
                ResponseOptions = null,
                QuestionResponses = null,
                Text = entity.Text,
                HelpText = entity.HelpText,
                QuestionTextId = entity.QuestionTextId,
                PhotoRequirement = entity.PhotoRequirement,
                ActiveFlag = entity.ActiveFlag,
                EndDate = entity.EndDate,
                StartDate = entity.StartDate,
                LocationActiveFlag = entity.LocationActiveFlag,
                LocationStartDate = entity.LocationStartDate,
                LocationEndDate = entity.LocationEndDate,
                RangeLow = entity.RangeLow,
                RangeHigh = entity.RangeHigh,
                NoMaximum = entity.NoMaximum,
                NoMinimum = entity.NoMinimum,
                AllowNAFoodItemFlag = entity.AllowNAFoodItemFlag,
                TrainingId = entity.TrainingId,
                LocalizedQuestionTrainingName = entity.LocalizedQuestionTrainingName,
                LocalizedQuestionTrainingDescription = entity.LocalizedQuestionTrainingDescription,
                LocalizedQuestionTrainingUrl = entity.LocalizedQuestionTrainingUrl,
                QuestionSort = entity.QuestionSort,
                SaveTemperatureQuestionTime = entity.SaveTemperatureQuestionTime,
                ObservedQuestions = entity.ObservedQuestions,
                MinimumPreferred = entity.MinimumPreferred,
                AddResponseInTitle = entity.AddResponseInTitle,
                RandomizeFoodItemsFlag = entity.RandomizeFoodItemsFlag,
                Key = entity.Key,
                QuestionTrainingType = entity.QuestionTrainingType,
                IsCompliant = entity.IsCompliant,
                ExcludeBluetoothMetrics = entity.ExcludeBluetoothMetrics,
                IsQuestionNotAvailableServer = entity.IsQuestionNotAvailableServer,
                IsClearQuestionEnabled = entity.EnableClearQuestionFlag,
                EnableLabelPrintFlag = entity.EnableLabelPrintFlag,
                Products = null,
                ProductText = entity.ProductText,
                ProductKey = entity.ProductKey,
                UnitofMeasureText = entity.UnitofMeasureText,
                RecommendedOnHandText = entity.RecommendedOnHandText,
                SKUTextName = entity.SKUTextName,
                RecommendedOrder = entity.RecommendedOrder,
                IsChild = entity.IsChild,
                IsTriggerQuestion = entity.IsTriggerQuestion,
                TriggerQuestionID = entity.TriggerQuestionID,
                DateAndTimeFormat= entity.DateAndTimeFormat,
                ResponseScored = entity.ResponseScored
            };

            _translationDataService.ApplyQuestionTranslations(questionModel);

            if (fetchRelatedTable)
            {
                List<FoodItem> foodItems = new List<FoodItem>();
                List<Products> products;
                List<UserComments> userComments;
                List<QuestionResponseOption> responsesOption;
                List<QuestionResponse> questionResponses;
                // Child questions look up food items by their TriggerQuestionID (as a string) in
                // the child repository. Other questions look them up by their own Id and drop any
                // item that carries a TriggerQuestionID.
                if (entity.IsChild)
                {
                    foodItems = _childFoodItemRepository.FindAll(entity.TriggerQuestionID.ToString());
                }
                else
                {
                    foodItems = _foodItemRepository.FindAll(entity.Id);
                    foodItems = foodItems.Where(x => !x.TriggerQuestionID.HasValue).ToList();
                }

                if (entity.QuestionType == "AutoAdvanceTemperature" || entity.QuestionType == "Temperature" || entity.QuestionType == "ChoiceYesNo")
                {
                    // For the three listed types, a batch-child workflow checklist whose
                    // AssociatedMasterChecklistIdentifier parses as a Guid keeps only the food
                    // items whose BatchChildInstanceIdentifier equals that Guid. This filter is
                    // applied to non-child questions only; an unparsable identifier leaves the
                    // list unfiltered.
                    if (batchChild != null && batchChild.IsBatchChildWorkFlowChecklist && Guid.TryParse(batchChild.AssociatedMasterChecklistIdentifier, out var batchGuid))
                    {
                        if (!entity.IsChild)
                        {
                            foodItems = foodItems.Where(f => Equals(f.BatchChildInstanceIdentifier, batchGuid))?.ToList();
                        }
                    }
                }

                // Once related data is fetched, FoodItems is always a non-null list, even when
                // nothing is found.
                questionModel.FoodItems = new List<Models.FoodItem>();
                // A "no product available" placeholder is added first when N/A is allowed for a
                // yes/no or temperature question, or for any question of a batch-child workflow
                // checklist. Because it is added before the fetched items, it stays at the head of
                // the list.
                if ((questionModel.AllowNAFoodItemFlag && (questionModel.QuestionType == "ChoiceYesNo" || questionModel.QuestionType == "Temperature" || questionModel.QuestionType == "AutoAdvanceTemperature")) || (batchChild != null && batchChild.IsBatchChildWorkFlowChecklist))
                {
                    questionModel.FoodItems.Add(new Models.FoodItem
                    {
                        Text = AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE"),
                        Id = RalmeMex.Models.FoodItem.DefaultFoodItemIDForPictorial,
                        WorkFlowId = batchChild?.RtmDetailId == null ? batchChild?.WorkFlowId : null,
                        FoodItemTextId = null
                    });
                }

                // Products are fetched for every question but used only for Inventory questions.
                // Products stays null when none are found or the type differs.
                products = Settings.Container.Resolve<IProductsRepository>().FindAll(entity.Id);
                if (entity.QuestionType == "Inventory")
                {
                    List<Models.Products> productItems = new List<Models.Products>();
                    if (products != null && products.Any())
                    {
                        _translationDataService.ApplyProductTranslations(products);
                        foreach (Products dataEntity in products)
                        {
                            var productItem = ProductMapper.MapProductsModel(dataEntity);
                            productItems.Add(productItem);
                        }
                        // After translation and mapping, products are ordered by ProductSort.
                        questionModel.Products = productItems.OrderBy(x => x.ProductSort).ToList();
                    }
                }

                if (foodItems != null && foodItems.Any())
                {
                    _translationDataService.ApplyFoodItemTranslations(foodItems);
                    var items = new List<Models.FoodItem>();

                    foreach (FoodItem dataEntity in foodItems)
                    {
                        var foodItem = FoodItemMapper.Map(dataEntity);
                        items.Add(foodItem);
                    }

                    // Randomized questions are shuffled by ordering on a fresh Guid per item, so
                    // each call yields a new order. Otherwise items are sorted by Text, and those
                    // whose Text equals the translated MISSING_TRANSLATION value are removed; that
                    // removal happens only in the sorted branch.
                    if (questionModel.RandomizeFoodItemsFlag)
                    {
                        items = items.OrderBy(x => Guid.NewGuid().ToString()).ToList();
                    }
                    else
                    {
                        items = items.OrderBy(t => t.Text).ToList();
                        items = items.Where(t => t.Text != AppConfig.Translate.GetValue("MISSING_TRANSLATION")).ToList();
                    }

                    questionModel.FoodItems.AddRange(items);
                }

                // Only the first comment returned for the question Key is mapped into
                // UserComments.
                userComments = Settings.Container.Resolve<IUserCommentsRepository>().FindAllForQuestionKey(entity.Key);
                if (userComments != null)
                {
                    questionModel.UserComments = UserCommentsMapper.Map(userComments.FirstOrDefault(), true);
                }

                responsesOption = Settings.Container.Resolve<IResponseOptionRepository>().FindAll(entity.Key);
                if (responsesOption != null && responsesOption.Any())
                {
                    questionModel.ResponseOptions = new List<Models.QuestionResponseOption>();
                    var resopnse = new List<Models.QuestionResponseOption>();
                    foreach (QuestionResponseOption dataEntity in responsesOption)
                    {
                        // Each option is mapped with the same fetchRelatedTable flag and true as
                        // the third argument, then the list is ordered by Sort.
                        Models.QuestionResponseOption reponseOptions = _responseOptionsMapper.Map(dataEntity, fetchRelatedTable, true);
                        resopnse.Add(reponseOptions);
                    }
                    questionModel.ResponseOptions = resopnse.OrderBy(t => t.Sort).ToList();
                }

                questionResponses = Settings.Container.Resolve<IQuestionResponseRepository>().FindAll(entity.Key);
                if (questionResponses != null && questionResponses.Any())
                {
                    // Only the first response decides IsAnswered. It is false when deviceid is
                    // "Server", or when that response has an empty ResponseValue and its
                    // SelectedFoodItemId is not the placeholder id; otherwise it is true. For
                    // example, an empty ResponseValue with the placeholder selected counts as
                    // answered. With no responses, IsAnswered is not set.
                    if (deviceid == "Server" || (string.IsNullOrEmpty(questionResponses.FirstOrDefault().ResponseValue) && questionResponses.FirstOrDefault().SelectedFoodItemId != RalmeMex.Models.FoodItem.DefaultFoodItemIDForPictorial))
                        questionModel.IsAnswered = false;
                    else
                        questionModel.IsAnswered = true;

                    questionModel.QuestionResponses = new List<Models.QuestionResponse>();
                    foreach (QuestionResponse dataEntity in questionResponses)
                    {
                        // Every response for the question Key is mapped, in repository order.
                        questionModel.QuestionResponses.Add(QuestionResponseMapper.Map(dataEntity, true));
                    }
                }
            }
            return questionModel;
        }

        /// <summary>
        /// A null list returns null. Each entity is mapped with the default arguments, so related
        /// tables are fetched with no batch child and no device id, and null entries are skipped.
        /// </summary>
        public List<Models.ChecklistQuestion> Map(List<ChecklistQuestion> questions)
        {
            var result = new List<Models.ChecklistQuestion>();
            if (questions == null)
                return null;
            foreach (ChecklistQuestion questionEntity in questions)
            {
                Models.ChecklistQuestion questionModel = Map(questionEntity);
                if (questionModel != null)
                {
                    result.Add(questionModel);
                }
            }

            return result;
        }
    }
}
