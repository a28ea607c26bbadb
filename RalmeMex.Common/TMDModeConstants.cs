/*
 * Mode values are strings, so matching is textual, not numeric.
 */
namespace RalmeMex.Common
{
    public static class TMDModeConstants
    {
        public const string ProbeMode = "2304";
        public const string IRMode = "2329.7";
        public const string RFIDMode = "2253";
    }
}
