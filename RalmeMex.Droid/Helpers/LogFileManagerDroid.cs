/*
 * Writes log lines to a text file in Documents/Logs. InitLog must run before Log, because it sets
 * the file path. Each InitLog call names a new file after the current tick count and creates the
 * folder if it is missing.
 */
using RalmeMex.Common.Helpers;
using System;
using System.IO;

namespace RalmeMex.Droid.Helpers
{
    public class LogFileManagerDroid : ILogFileManager
    {
        const string LogFolderName = "Logs";
        const string LogFileName = "MGM365Logs_";
        string _logFilePath;

        public void InitLog()
        {
            var folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            var logFolderPath = System.IO.Path.Combine(folderPath, LogFolderName);
            var logFileName = $"{LogFileName}{DateTime.Now.Ticks}.txt";
            _logFilePath = System.IO.Path.Combine(logFolderPath, logFileName);
            if (!System.IO.Directory.Exists(logFolderPath))
                System.IO.Directory.CreateDirectory(logFolderPath);
        }

        public void Log(string callerFileName, int callerLineNumber, string content)
        {
            // Each entry looks like "file[line]:sortable timestamp:content" and ends with a
            // newline. Null or empty content writes nothing.
            var logContent = $"{callerFileName}[{callerLineNumber}]:{DateTime.Now.ToString("s")}:{content}\n";
            if (content != null && content.Length > 0)
                File.AppendAllText(_logFilePath, logContent);
        }
    }
}
