using Bratero.CustomerAuditApplication.Enum;

namespace Bratero.CustomerAuditApplication.Interfaces
{
    /// <summary>
    /// Per-platform settings of the running build: which app and market it is, its environment,
    /// its service keys and the signed-in user and device.
    /// </summary>
    public interface IPlatformSettings
    {
        /// <summary>
        /// Reads the environment again and sets the values that depend on it.
        /// </summary>
        void Initialize();

        MarketTypeEnum MarketType { get; }

        MobileApplicationEnum MobileApplication { get; }

        string Environment { get; }

        string AppCenterId { get; }

        string HockeyAppGuidId { get; }

        string ServiceRequestUrl { get; }

        string HelpFileName { get; }

        string HelpPageTitle { get; }

        string TrainingPageTitle { get; }

        string NotificationHubName { get; }

        string ListenConnectionString { get; }

        string ApplicationId { get; }

        string SenderId { get; }

        string UserName { get; }

        string DeviceId { get; }
    }
}
