// Stands in for Microsoft.AppCenter.Crashes.ErrorReport: one crash of this run.
using System;

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public ErrorReport(Exception exception, DateTimeOffset appStartTime, DateTimeOffset appErrorTime)
        {
            Exception = exception;
            AppStartTime = appStartTime;
            AppErrorTime = appErrorTime;
        }

        public Exception Exception { get; }

        public DateTimeOffset AppStartTime { get; }

        public DateTimeOffset AppErrorTime { get; }

        public Device Device { get; } = new Device();

        /// <summary>
        /// Null: the report does not come from an Android device.
        /// </summary>
        public AndroidErrorDetails AndroidDetails { get; }
    }
}
