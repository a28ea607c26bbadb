/*
 * Names one configuration JSON file per deployment environment, all following the pattern
 * "RalmeMex.Data.SvcConfig.<environment>.json".
 */
namespace RalmeMex.Common {
    /// <summary>
    /// The seven members match EnvironmentType's members one for one by name, so code that has an
    /// environment name can pick the same-named file constant.
    /// </summary>
    public static class EnvironmentFilenames {
        public const string INT = "RalmeMex.Data.SvcConfig.int.json";
        public const string DEV = "RalmeMex.Data.SvcConfig.dev.json";
        public const string QA = "RalmeMex.Data.SvcConfig.qa.json";
        public const string STAGE = "RalmeMex.Data.SvcConfig.stage.json";
        public const string DEMO = "RalmeMex.Data.SvcConfig.demo.json";
        public const string PROD = "RalmeMex.Data.SvcConfig.prod.json";
        public const string LOADTEST = "RalmeMex.Data.SvcConfig.loadtest.json";
    }
}
