namespace Bratero.CustomerAuditApplication
{
    /// <summary>
    /// How a checklist recurs, as the code a checklist header carries. The values are the
    /// instance codes of RalmeMex.Common.ChecklistRecurrenceType that the header code is cast back
    /// to: hourly lists are auto-recurring instances (2), the scheduled kinds are
    /// scheduled-recurring instances (4).
    /// </summary>
    public enum ChecklistRecurrenceType
    {
        Hourly = 2,
        Daily = 4,
        DayOfWeek = 4,
        MonthlyByWeekNumberAndDay = 4
    }
}
