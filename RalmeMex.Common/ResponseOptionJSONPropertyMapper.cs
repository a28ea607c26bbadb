/*
 * Key strings for a response option; most values equal their member names, but Text reads
 * ResponseText and Sort reads ResponseSort.
 */
namespace RalmeMex.Common
{
    public static class ResponseOptionJSONPropertyMapper
    {
        public const string ResponseKey = "ResponseKey";
        public const string Text = "ResponseText";
        public const string Sort = "ResponseSort";
        /// <summary>
        /// The only camelCase key here; the others start with a capital letter.
        /// </summary>
        public const string CorrectiveActions = "correctiveActions";
        public const string ResponseCompliant = "ResponseCompliant";
        public const string ResponseType = "ResponseType";
        public const string PhotoRequirement = "PhotoRequirement";
        public const string RangeLow = "RangeLow";
        public const string RangeHigh = "RangeHigh";
        public const string RecommendedOrder = "RecommendedOrder";
        public const string IsChild = "IsChild";
        public const string ResponseOptionText = "ResponseOptionText";
        /// <summary>
        /// Same key text as TriggerQuestionJSONPropertyMapper.TriggerQuestionKey.
        /// </summary>
        public const string TriggerQuestionID = "TriggerQuestionID";
    }
}
