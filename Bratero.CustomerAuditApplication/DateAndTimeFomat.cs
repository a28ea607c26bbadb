namespace Bratero.CustomerAuditApplication
{
    /// <summary>
    /// What a date-and-time question asks for, as stored in its DateAndTimeFormat column.
    /// </summary>
    public enum DateAndTimeFomat
    {
        DATEANDTIME = 1,
        DATEONLY = 2,
        TIMEONLY = 3
    }
}
