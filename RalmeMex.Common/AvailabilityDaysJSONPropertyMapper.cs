/*
 * Holds availability-day JSON keys; each uses nameof, so the key equals the constant's name and
 * changes if the constant is renamed.
 */
namespace RalmeMex.Common
{
    public static class AvailabilityDaysJSONPropertyMapper
    {
        public const string AvailabilityIdentifier = nameof(AvailabilityIdentifier);
        public const string DayId = nameof(DayId);
        public const string DayName = nameof(DayName);
    }
}
