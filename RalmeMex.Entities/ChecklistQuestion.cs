/*
 * SQLite row for one question within a checklist instance, linked to it through
 * ChecklistInstanceId and keyed by an auto-incremented Key. It carries text ids, photo and range
 * rules, active dates at question and location level, training links, product ordering fields and
 * trigger or child links. The product display fields marked JsonIgnore are left out of JSON. They
 * lack the SQLite Ignore attribute, so they are still stored as columns.
 */
using SQLite;
using Newtonsoft.Json;

namespace RalmeMex.Entities
{
    public class ChecklistQuestion
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }

        public string ChecklistInstanceId { get; set; }

        public int Id { get; set; }

        public int QuestionKey { get; set; }

        public string QuestionType { get; set; }

        public bool IsRequired { get; set; }

        public string PhotoLocalPath { get; set; }

        public string Text { get; set; }

        public int QuestionTextId { get; set; }

        public string HelpText { get; set; }

        public int? HelpTextId { get; set; }

        public string PhotoRequirement { get; set; }

        public bool ActiveFlag { get; set; }

        /// <summary>
        /// Nullable, unlike ActiveFlag, so a question can have no location-level setting at all.
        /// The location start and end dates are nullable in the same way.
        /// </summary>
        public bool? LocationActiveFlag { get; set; }

        public System.DateTime? StartDate { get; set; }

        public System.DateTime? EndDate { get; set; }

        public System.DateTime? LocationStartDate { get; set; }

        public System.DateTime? LocationEndDate { get; set; }

        /// <summary>
        /// The range bounds are nullable decimals, and NoMinimum and NoMaximum are separate
        /// nullable flags, so a null bound and a false flag are independent values.
        /// </summary>
        public decimal? RangeLow { get; set; }

        public decimal? RangeHigh { get; set; }

        public bool? NoMinimum { get; set; }

        public bool? NoMaximum { get; set; }

        public bool AllowNAFoodItemFlag { get; set; }

        public bool RandomizeFoodItemsFlag { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime SaveTemperatureQuestionTime { get; set; }

        public bool ExcludeBluetoothMetrics { get; set; }
        public bool IsQuestionNotAvailableServer { get; set; }

        public int? DateAndTimeFormat { get; set; }

        public bool? ResponseScored { get; set; }

        public int? TrainingId { get; set; }

        public string LocalizedQuestionTrainingName { get; set; }

        public string LocalizedQuestionTrainingDescription { get; set; }

        public string LocalizedQuestionTrainingUrl { get; set; }

        public int QuestionTrainingKey { get; set; }

        public string QuestionTrainingType { get; set; }

        public string QuestionTrainingNameTextId { get; set; }

        public string QuestionTrainingDescriptionTextId { get; set; }

        public string QuestionTrainingUrlsId { get; set; }

        public int QuestionSort { get; set; }
        public int? ObservedQuestions { get; set; }
        public int? MinimumPreferred { get; set; }

        public bool AddResponseInTitle { get; set; }

        public bool? IsCompliant { get; set; }

        public bool EnableClearQuestionFlag { get; set; }

        public bool EnableLabelPrintFlag { get; set; }

        public int ProductKey { get; set; }
        /// <summary>
        /// This and the next four properties are skipped in JSON but kept as columns, since they
        /// carry no SQLite Ignore.
        /// </summary>
        [JsonIgnore]
        public int? ProductType { get; set; }

        [JsonIgnore]
        public string SKUTextName { get; set; }

        [JsonIgnore]
        public string UnitofMeasureText { get; set; }

        [JsonIgnore]
        public string RecommendedOnHandText { get; set; }

        [JsonIgnore]
        public string ProductText { get; set; }

        public string RecommendedOrder { get; set; }

        /// <summary>
        /// IsTriggerQuestion and IsChild are independent booleans. TriggerQuestionID is nullable,
        /// and nothing here ties its value to either flag.
        /// </summary>
        public bool IsTriggerQuestion { get; set; }
        public bool IsChild { get; set; }
        public int? TriggerQuestionID { get; set; }
    }
}
