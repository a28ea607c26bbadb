/*
 * Holds display titles for the report's sections. These are spaced phrases rather than JSON keys;
 * OutOfComplianceLists shows as "OOC Checklists" and OverallCompletion as "Checklist Completion".
 */
namespace RalmeMex.Common {
    public static class HaccpReportItems {
        public const string MissedChecklists = "Missed Checklists";
        public const string OutOfComplianceLists = "OOC Checklists";
        public const string OverallCompletion = "Checklist Completion";
        public const string ColdHoldingCompliance = "Cold Holding Compliance";
        public const string HotHoldingCompliance = "Hot Holding Compliance";
    }
}
