/*
 * Groups report category names as string constants whose values are display text with spaces, not
 * the member names.
 */
namespace RalmeMex.Common
{
    public static class ReportDetailType
    {
        /// <summary>
        /// The value is the all-uppercase acronym, unlike the member name's casing.
        /// </summary>
        public const string Haccp = "HACCP";

        public const string DailyFoodSafetyChecklist = "Daily Food Safety Checklist";

        public const string FoodSafetyAudit = "Food Safety Audit";

        public const string HealthInspections = "Health Inspections";

        public const string PestElimination = "Pest Elimination";

        public const string SanitationCompliance = "Sanitation Compliance";

        public const string Spark = "Spark";
    }
}
