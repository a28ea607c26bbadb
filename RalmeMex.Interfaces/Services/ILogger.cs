/*
 * Logging contract with Info and Error levels. Each level takes a plain message or a format string
 * with arguments, and each of these forms can also be paired with an exception.
 */
using System;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Logger Interface
    /// </summary>
    public interface ILogger
    {
        void Info(string message);

        void Info(string format, params object[] args);

        void Info(Exception ex, string message);

        void Info(Exception ex, string format, params object[] args);

        void Error(string message);

        void Error(string format, params object[] args);

        void Error(Exception ex, string message);

        void Error(Exception ex, string format, params object[] args);
    }
}
