/*
 * Holds the range keys 7Days and 30Days, which begin with digits.
 */
namespace RalmeMex.Common
{
    public static class ChecklistDayTypeJSONPropertyMapper
    {
        public const string Days7 = "7Days";
        public const string Days30 = "30Days";
    }
}
