namespace RalmeMex.Common
{
    /// <summary>
    /// The numbers are explicit and stored with checklists. Each master type is odd and its
    /// instance type is the next even value, for example 1 and 2 or 3 and 4.
    /// </summary>
    public enum ChecklistRecurrenceType
    {
        Regular = 0,
        AutoRecurringMaster = 1,
        AutoRecurringInstance = 2,
        ScheduledRecurringMaster = 3,
        ScheduledRecurringInstance =4,
        CompliantAutoRecurringMaster = 5,
        CompliantAutoRecurringInstance =6,
        MinimalRequiredRecurringMaster = 7,
        MinimalRequiredRecurringInstance = 8,
        Adhoc = 9
    }
}
