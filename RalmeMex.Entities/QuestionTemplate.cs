/*
 * Describes template questions in two shapes with the same fields: QuestionTemplate is keyed by
 * ListQuestionKey and belongs to a list through ListKey, while ChildQuestionTemplate is keyed by
 * TriggerQuestionID. Both keep flags, type codes, text ids, optional ranges and active dates as
 * columns. Photo requirement, question type, training, training type and help text are excluded
 * from SQLite and JSON, so they must be set in memory after loading.
 */
using RalmeMex.Common;
using Newtonsoft.Json;
using SQLite;
using System;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Rows are unique per ListQuestionKey; TriggerQuestionID here is an ordinary nullable column,
    /// so many questions may share the same trigger.
    /// </summary>
    public class QuestionTemplate
    {        
        [PrimaryKey,DetailIdentifier]
        public int ListQuestionKey { get; set; }
        /// <summary>
        /// QuestionSort and ObservedQuestions are bytes, which limits them to 0 to 255.
        /// </summary>
        public byte QuestionSort { get; set; }
        public bool RequiredFlag { get; set; }
        public bool CriticalItemFlag { get; set; }
        public bool AllowNAFoodItemFlag { get; set; }
        public bool RandomizeFoodItemsFlag { get; set; }
        public byte? ObservedQuestions { get; set; }
        public int? MinimumPreferred { get; set; }
        public string QuestionAction { get; set; }
        public bool AddResponseTextToNameFlag { get; set; }
        public int? PhotoRequirementCodeValueId { get; set; }
        public int QuestionTypeCodeValueId { get; set; }
        public string QuestionTypeCodeValue { get; set; }
        public int? TrainingId { get; set; }
        public int? QuestionTrainingTypeCodeValueId { get; set; }

        [DetailIdentifier]
        public int ListKey { get; set; }
        public int QuestionTextId { get; set; }
        public int? QuestionHelpTextId { get; set; }
        public string QuestionText { get; set; }
        /// <summary>
        /// RangeHigh and RangeLow are optional decimals; NoMinimum and NoMaximum are separate
        /// nullable flags stored alongside them.
        /// </summary>
        public decimal? RangeHigh { get; set; }
        public decimal? RangeLow { get; set; }
        public bool? NoMinimum { get; set; }
        public bool? NoMaximum { get; set; }
        public string QuestionTrainingTypeCodeValue { get; set; }
        public bool ExcludeBluetoothMetrics { get; set; }
        public bool EnableClearQuestionFlag { get; set; }
        public bool EnableLabelPrintFlag { get; set; }

        /// <summary>
        /// Ignore keeps these in-memory values out of the SQLite table and JsonIgnore keeps them
        /// out of serialized JSON, so a loaded or deserialized template has them null until they
        /// are set.
        /// </summary>
        [Ignore, JsonIgnore]
        public string PhotoRequirement { get; set; }
        public bool ActiveFlag { get; set; }
        /// <summary>
        /// StartDate and EndDate are optional, so either can be absent independently of ActiveFlag.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        [Ignore, JsonIgnore]
        public string QuestionType { get; set; }

        [Ignore, JsonIgnore]
        public TrainingTranslation Training { get; set; }

        [Ignore, JsonIgnore]
        public string TrainingType { get; set; }

        [Ignore, JsonIgnore]
        public string QuestionHelpText { get; set; }

        public bool IsTriggerQuestion { get; set; }

        public bool IsChild { get; set; }

        public int? TriggerQuestionID { get; set; }

        public int? DateAndTimeFormat { get; set; }

        public bool? ResponseScored { get; set; }
    }

    /// <summary>
    /// Uses the nullable TriggerQuestionID as its primary key, so the table holds at most one child
    /// row per trigger question id, and ListQuestionKey is only a plain column here.
    /// </summary>
    public class ChildQuestionTemplate
    {
        [PrimaryKey]
        public int? TriggerQuestionID { get; set; }

        public int ListQuestionKey { get; set; }
        public byte QuestionSort { get; set; }
        public bool RequiredFlag { get; set; }
        public bool CriticalItemFlag { get; set; }
        public bool AllowNAFoodItemFlag { get; set; }
        public bool RandomizeFoodItemsFlag { get; set; }
        public byte? ObservedQuestions { get; set; }
        public int? MinimumPreferred { get; set; }
        public string QuestionAction { get; set; }
        public bool AddResponseTextToNameFlag { get; set; }
        public int? PhotoRequirementCodeValueId { get; set; }
        public bool EnableLabelPrintFlag { get; set; }
        public int QuestionTypeCodeValueId { get; set; }
        public string QuestionTypeCodeValue { get; set; }
        public int? TrainingId { get; set; }
        public int? QuestionTrainingTypeCodeValueId { get; set; }

        /// <summary>
        /// ListKey carries no DetailIdentifier here, unlike in QuestionTemplate.
        /// </summary>
        public int ListKey { get; set; }
        public int QuestionTextId { get; set; }
        public int? QuestionHelpTextId { get; set; }
        public string QuestionText { get; set; }
        public decimal? RangeHigh { get; set; }
        public decimal? RangeLow { get; set; }
        public bool? NoMinimum { get; set; }
        public bool? NoMaximum { get; set; }
        public string QuestionTrainingTypeCodeValue { get; set; }
        public bool ExcludeBluetoothMetrics { get; set; }
        public bool EnableClearQuestionFlag { get; set; }

        /// <summary>
        /// The same five in-memory members as in QuestionTemplate are excluded from SQLite and
        /// JSON.
        /// </summary>
        [Ignore, JsonIgnore]
        public string PhotoRequirement { get; set; }
        public bool ActiveFlag { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        [Ignore, JsonIgnore]
        public string QuestionType { get; set; }

        [Ignore, JsonIgnore]
        public TrainingTranslation Training { get; set; }

        [Ignore, JsonIgnore]
        public string TrainingType { get; set; }

        [Ignore, JsonIgnore]
        public string QuestionHelpText { get; set; }

        public bool IsTriggerQuestion { get; set; }

        public bool IsChild { get; set; }

        public int? DateAndTimeFormat { get; set; }
        public bool? ResponseScored { get; set; }
    }
}
