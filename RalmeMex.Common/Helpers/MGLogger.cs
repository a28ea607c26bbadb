using System.Runtime.CompilerServices;

namespace RalmeMex.Common.Helpers
{
    /// <summary>
    /// This class contains methods for MG Logging
    /// </summary>
    public  class MGLogger
    {
        public static ILogFileManager _logManager;

        /// <summary>
        /// Caller file and line are filled in by the compiler; the body does nothing with them.
        /// </summary>
        public static void Log(string logText, [CallerFilePath] string callerFile = "<unknown>", [CallerLineNumber] int callerLine=0)
        {
          
        }
    }
}
