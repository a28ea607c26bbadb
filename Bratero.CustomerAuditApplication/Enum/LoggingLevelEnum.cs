namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Level of a log entry sent through ILoggingService.Log.
    /// </summary>
    public enum LoggingLevelEnum
    {
        Debug,
        INFO,
        ERROR,
        Error
    }
}
