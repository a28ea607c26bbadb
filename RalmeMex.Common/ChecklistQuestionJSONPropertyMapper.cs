/*
 * Holds the JSON property names for a checklist question: identity, type, text, food items,
 * response options, training links, display flags, product inventory and trigger links. Most come
 * from nameof; the literal ones noted below differ from their constant names.
 */
namespace RalmeMex.Common
{
    public static class ChecklistQuestionJSONPropertyMapper
    {
        /// <summary>
        /// Id maps to ListQuestionKey, which is a different key from QuestionKey on the next line.
        /// </summary>
        public const string Id = "ListQuestionKey";
        public const string QuestionKey = nameof(QuestionKey);
        public const string QuestionType = nameof(QuestionType);
        /// <summary>
        /// IsRequired and Text map to RequiredFlag and QuestionText.
        /// </summary>
        public const string IsRequired = "RequiredFlag";
        public const string Text = "QuestionText";
        public const string FoodItems = nameof(FoodItems);
        /// <summary>
        /// ResponseOptions reads the plural Responses, while QuestionResponses reads the singular
        /// QuestionResponse.
        /// </summary>
        public const string ResponseOptions = "Responses";
        public const string QuestionResponses = "QuestionResponse";
        public const string UserComments = nameof(UserComments);
        /// <summary>
        /// HelpText maps to QuestionHelpText.
        /// </summary>
        public const string HelpText = "QuestionHelpText";
        public const string ImageFileName = nameof(ImageFileName);
        public const string PhotoRequirement = nameof(PhotoRequirement);
        public const string AllowNAFoodItemFlag = nameof(AllowNAFoodItemFlag);
        public const string QuestionTrainingKey = nameof(QuestionTrainingKey);
        public const string QuestionTrainingType = nameof(QuestionTrainingType);
        public const string QuestionTrainingNameText = nameof(QuestionTrainingNameText);
        public const string QuestionTrainingDescriptionText = nameof(QuestionTrainingDescriptionText);
        public const string QuestionTrainingUrls = nameof(QuestionTrainingUrls);

        public const string QuestionSort = nameof(QuestionSort);
        public const string ObservedQuestions = nameof(ObservedQuestions);
        public const string MinimumPreferred = nameof(MinimumPreferred);
        /// <summary>
        /// AddResponseInTitle maps to AddResponseTextToNameFlag.
        /// </summary>
        public const string AddResponseInTitle = "AddResponseTextToNameFlag";
        public const string RandomizeFoodItemsFlag = nameof(RandomizeFoodItemsFlag); 

        public const string ExcludeBluetoothMetrics = nameof(ExcludeBluetoothMetrics);
        public const string EnableClearQuestionFlag = nameof(EnableClearQuestionFlag);
        public const string EnableLabelPrintFlag = nameof(EnableLabelPrintFlag);

        public const string Products = nameof(Products); 
        /// <summary>
        /// SKU is a literal equal to its name, so the value stays SKU even if the constant is
        /// renamed.
        /// </summary>
        public const string SKU = "SKU"; 
        public const string QuantityOnHand = nameof(QuantityOnHand);

        public const string IsChild = nameof(IsChild);
        public const string IsTriggerQuestion = nameof(IsTriggerQuestion);
        public const string TriggerQuestionID = nameof(TriggerQuestionID);
        public const string DateAndTimeFormat = nameof(DateAndTimeFormat);
        public const string ResponseScored = nameof(ResponseScored);
        public const string Tags = nameof(Tags);
    }
}
