/*
 * Defines an exception that carries a message and the exception that caused it.
 */
using System;

namespace RalmeMex.DataServices
{
    public class SecureStorageFailureException : Exception
    {
        public SecureStorageFailureException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
