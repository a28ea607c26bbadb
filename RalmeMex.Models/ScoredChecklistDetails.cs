/*
 * Plain data holder that links a submitted checklist id to instance identifiers, two scoring flags
 * and a nullable expiration time.
 */
using System;
namespace RalmeMex.Models {
    public class ScoredChecklistDetails {
        public int SubmittedListId { get; set; }
        public string InstanceIdentifier { get; set; }
        public bool Elected { get; set; }
        public bool MustBeScored { get; set; }
        public string AutoListInstanceIdentifier { get; set; }
        public DateTime? HolidayExceptionChklstExpiration { get; set; }
    }
}
