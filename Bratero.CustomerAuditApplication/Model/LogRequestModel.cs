using System;
using Bratero.CustomerAuditApplication.Enum;

namespace Bratero.CustomerAuditApplication.Model
{
    /// <summary>
    /// One log entry handed to ILoggingService.Log: where it comes from, who and which device, its
    /// level, its text and the exception if there is one.
    /// </summary>
    public class LogRequestModel
    {
        public string ClassName { get; set; }

        public string MethodName { get; set; }

        public string UserId { get; set; }

        public string DeviceId { get; set; }

        public LoggingLevelEnum LoggingLevel { get; set; }

        public string LogValue { get; set; }

        public Exception Exception { get; set; }
    }
}
