using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using Microsoft.AppCenter.Crashes;
using Prism.Ioc;
using RalmeMex.Common.Core;

namespace Bratero.CustomerAuditApplication
{
    /// <summary>
    /// Reports caught exceptions. Neither method throws, so both are safe inside a catch block.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Writes the exception to the debug output and logs it through the app's ILoggingService
        /// as an error of the given class and method (by default the method that threw it), with
        /// any extra text as its value.
        /// </summary>
        public static void Log(this Exception exception, string className = null, string methodName = null, string additionalInfo = null)
        {
            try
            {
                className = className ?? exception?.TargetSite?.DeclaringType?.FullName;
                methodName = methodName ?? exception?.TargetSite?.Name;
                Debug.WriteLine($"{className}.{methodName}: {exception}");
                var loggingService = PrismHelper.Instance.Container?.Resolve<ILoggingService>();
                loggingService?.Log(new LogRequestModel
                {
                    ClassName = className,
                    MethodName = methodName,
                    LoggingLevel = LoggingLevelEnum.ERROR,
                    LogValue = additionalInfo ?? exception?.Message,
                    Exception = exception,
                    UserId = Settings.UserLogin,
                    DeviceId = Settings.DeviceId
                });
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"{nameof(ExceptionExtensions)}.{nameof(Log)}: {ex.Message}");
            }
        }

        /// <summary>
        /// Sends the exception to the crash reports with the class and method it was caught in.
        /// </summary>
        public static void CrashTrace(this Exception exception, string className, string methodName)
        {
            try
            {
                Debug.WriteLine($"{className}.{methodName}: {exception}");
                Crashes.TrackError(exception, new Dictionary<string, string>
                {
                    { "Class", className },
                    { "Method", methodName }
                });
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"{nameof(ExceptionExtensions)}.{nameof(CrashTrace)}: {ex.Message}");
            }
        }
    }
}
