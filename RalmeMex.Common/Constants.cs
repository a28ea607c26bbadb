using System.Collections.Generic;

namespace RalmeMex.Common
{
    /// <summary>
    /// Values shared across the app. SVC_CONFIG_FILE names the embedded service configuration that
    /// the start reads; it stays on the INT file unless an environment is selected.
    /// </summary>
    public static class Constants
    {
        public static string SVC_CONFIG_FILE = EnvironmentFilenames.INT;

        /// <summary>
        /// Page type names, compared with Page.GetType().Name.
        /// </summary>
        public const string TemperaturePage = nameof(TemperaturePage);
        public const string OilMonitoringPage = nameof(OilMonitoringPage);

        /// <summary>
        /// List type code value of a batch discard checklist.
        /// </summary>
        public const int BATCH_DISCARD = 4;

        /// <summary>
        /// TMD readings that are mode codes rather than temperatures, as text.
        /// </summary>
        public static readonly List<string> TMDModeConstantList = new List<string>
        {
            TMDModeConstants.ProbeMode,
            TMDModeConstants.IRMode,
            TMDModeConstants.RFIDMode
        };
    }
}
