/*
 * Pairs a list of report items with a flag for whether a report exists; the constructor creates an
 * empty list, so callers can add to it or enumerate it without a null check.
 */
using System.Collections.Generic;
namespace RalmeMex.Models {
    public sealed class ReportDetailsBase {
        public ReportDetailsBase() {
            ReportDetails = new List<ReportItems>();
        }
        public List<ReportItems> ReportDetails { get; set; }
        public bool IsReportAvailable { get; set; }
    }
}
