/*
 * JSON keys for a location choice in notifications: service location, country, state and city,
 * with identifiers for country and state.
 */
namespace RalmeMex.Common {
    public static class NotificationLocationSelectJSONPropertyMapper {
        public const string ServiceLocationKey = "ServiceLocationKey";

        public const string Country = "Country";

        public const string CountryIdentifier = "CountryIdentifier";

        public const string State = "State";

        public const string StateIdentifier = "StateIdentifier";

        public const string City = "City";
    }
}
