/*
 * Declares log setup and an entry writer taking source file and line.
 */
namespace RalmeMex.Common.Helpers
{
    public interface ILogFileManager
    {
        void InitLog();
        void Log(string loggingPlaceFileName, int loggingPlaceLineNumber, string content);
    }
}
