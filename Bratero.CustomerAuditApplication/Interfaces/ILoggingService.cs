using Bratero.CustomerAuditApplication.Model;

namespace Bratero.CustomerAuditApplication.Interfaces
{
    /// <summary>
    /// Sends telemetry events and log entries.
    /// </summary>
    public interface ILoggingService
    {
        void SendEvent(string eventName, string eventData, string appVersion, string userRole, string storeName);

        /// <summary>
        /// Like SendEvent, for data too long for one event property.
        /// </summary>
        void SendEventWithSplitData(string eventName, string eventData, string appVersion = "", string userRole = "", string storeName = "");

        void Log(LogRequestModel logRequest);
    }
}
