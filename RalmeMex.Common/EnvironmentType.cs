/*
 * Names the seven deployment environments as upper-case strings, each paired by member name with a
 * configuration file in EnvironmentFilenames.
 */
namespace RalmeMex.Common {
    public static class EnvironmentType {
        public const string INT = "INT";
        public const string DEV = "DEV";
        public const string QA = "QA";
        public const string STAGE = "STAGE";
        public const string DEMO = "DEMO";
        public const string LOADTEST = "LOADTEST";
        public const string PROD = "PROD";
    }
}
