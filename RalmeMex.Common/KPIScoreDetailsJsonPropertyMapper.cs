/*
 * JSON keys for one KPI score detail row: checklist and survey names, submitted and service dates,
 * exception percentage and a color key.
 */
namespace RalmeMex.Common
{
    public static class KPIScoreDetailsJsonPropertyMapper
    {
        public const string ChecklistName = "ChecklistName";

        public const string SubmittedDate = "SubmittedDate";

        public const string ExceptionPercentage = "ExceptionPercentage";

        public const string SurveyName = "SurveyName";

        public const string ServiceDate = "ServiceDate";

        public const string ColorKey = "ColorKey";
    }
}
