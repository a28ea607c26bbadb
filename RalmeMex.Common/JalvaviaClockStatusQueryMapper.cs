/*
 * Holds a single key constant, query, for the clock-status query.
 */
namespace RalmeMex.Common
{
    public static class JalvaviaClockStatusQueryMapper
    {
        public const string Query = "query";
    }
}
