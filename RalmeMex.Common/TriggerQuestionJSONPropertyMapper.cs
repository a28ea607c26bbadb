/*
 * TriggerQuestionKey reads TriggerQuestionID, matching ResponseOptionJSONPropertyMapper;
 * ResponseKey reads ParentResponseKey instead.
 */
namespace RalmeMex.Common
{
    public static class TriggerQuestionJSONPropertyMapper
    {
        public const string TriggerQuestionKey = "TriggerQuestionID";
        public const string ResponseKey = "ParentResponseKey";
        public const string ChildQuestionKey = "ChildQuestionKey";
        public const string Sort = "Sort";
    }
}
