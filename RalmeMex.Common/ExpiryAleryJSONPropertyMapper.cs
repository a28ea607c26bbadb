/*
 * JSON keys for an expiry alert's ordinal and its lead time.
 */
namespace RalmeMex.Common {
    public static class ExpiryAleryJSONPropertyMapper {
        public const string ExpiryAlertOrdinal = "ExpiryAlertOrdinal";
        public const string ExpiryAlertLeadTime = "ExpiryAlertLeadTime";
    }
}
