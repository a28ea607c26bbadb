/*
 * JSON keys for a location availability window, including its start and end times and the days it
 * applies. Both LocationId and LocationIdentifier are present, as separate keys.
 */
namespace RalmeMex.Common {
    public static class LocationAvailabilitiesJSONPropertyMapper {
        public const string AvailabilityIdentifier = "AvailabilityIdentifier";
        public const string LocationId = "LocationId";
        public const string AvailabilityNameKey = "AvailabilityNameKey";
        public const string LocationName = "LocationName";
        public const string LocationIdentifier = "LocationIdentifier";
        public const string AvailabilityName = "AvailabilityName";
        public const string StartTime = "StartTime";
        public const string EndTime = "EndTime";
        public const string AvailabilityDays = "AvailabilityDays";
    }
}
