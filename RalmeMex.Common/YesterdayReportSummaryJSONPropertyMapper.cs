/*
 * Key strings for a yesterday report summary. Lists and questions each get a matching Count, Total
 * and Percentage key, so the six keys form two parallel triples, with CompliantSubmittedLists as a
 * separate key.
 */
namespace RalmeMex.Common
{
    public static class YesterdayReportSummaryJSONPropertyMapper
    {
        public const string CompliantListCount = "CompliantListCount";
        public const string CompliantListTotal = "CompliantListTotal";
        public const string CompliantListPercentage = "CompliantListPercentage";
        public const string CompliantQuestionsCount = "CompliantQuestionsCount";
        public const string CompliantQuestionsTotal = "CompliantQuestionsTotal";
        public const string CompliantQuestionsPercentage = "CompliantQuestionsPercentage";
        public const string CompliantSubmittedLists = "CompliantSubmittedLists";
    }
}
