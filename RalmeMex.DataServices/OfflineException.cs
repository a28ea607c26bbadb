/*
 * Defines an exception carrying a message and, optionally, the exception that caused it.
 */
using System;

namespace RalmeMex.DataServices
{
    public class OfflineException : Exception
    {
        public OfflineException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
