/*
 * JSON keys for the three report periods; the values drop the Haccp prefix that the member names
 * carry.
 */
namespace RalmeMex.Common {
    public static class HaccpReportJSONMapper {
        public const string HaccpYesterdayReport = "YesterdayReport";

        public const string HaccpSevenDayReport = "SevenDayReport";

        public const string HaccpThirtyDayReport = "ThirtyDayReport";
    }
}
