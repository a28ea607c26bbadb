namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Where a checklist stands in the home lists.
    /// </summary>
    public enum ChecklistSummaryState
    {
        Loading,
        Available,
        Upcoming,
        History,
        Incomplete,
        Unavailable,
        StartedByCorporateUser
    }
}
