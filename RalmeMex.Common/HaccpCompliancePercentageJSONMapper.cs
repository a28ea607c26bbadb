/*
 * JSON keys for one compliance percentage row: its type, the compliant and total checklist counts,
 * the percentage and the service location.
 */
namespace RalmeMex.Common {
    public static class HaccpCompliancePercentageJSONMapper {
        public const string PercentageType = "PercentageType";
        public const string CompliantChecklistCount = "CompliantChecklistCount";
        public const string TotalCheckListCount = "TotalCheckListCount";
        public const string CompliancePCT = "CompliancePCT";
        public const string ServiceLocationId = "ServiceLocationId";
    }
}
