namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// How close a department's or checklist's due time is.
    /// </summary>
    public enum TimeStatus
    {
        None,
        Normal,
        Warning,
        Critical,
        DueToday,
        Overdue,
        Expired
    }
}
