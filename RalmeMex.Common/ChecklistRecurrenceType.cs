namespace RalmeMex.Common
{
    /// <summary>
    /// The numbers are explicit and stored with checklists. Each master type is odd and its
    /// instance type is the next even value, for example 1 and 2 or 3 and 4. The schedule kinds from
    /// 10 on are not master or instance types. The names after them are other names for the types
    /// above: the mapper names and the interval names that the header codes use.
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
        Adhoc = 9,
        Daily = 10,
        Monthly = 11,
        RecurringMonthly = 12,
        AllDayRecurring = 13,
        RepeatingHourly = 14,
        RepeatingDaily = 15,
        ByDayOfWeek = 16,
        MonthlyByWeekNumberAndDayOfWeek = 17,
        AutoRecurring = AutoRecurringMaster,
        ChecklistRecurrenceTypeAutoRecurringInstance = AutoRecurringInstance,
        ScheduleRecurring = ScheduledRecurringMaster,
        ScheduleRecurringInstance = ScheduledRecurringInstance,
        CompliantAutoRecurring = CompliantAutoRecurringMaster,
        MinimumRequiredRecurring = MinimalRequiredRecurringMaster,
        MinimumRequiredRecurringInstance = MinimalRequiredRecurringInstance,
        ScheduleRecurringtoAdhocChecklist = Adhoc,
        Hourly = AutoRecurringMaster,
        EveryFourHours = ScheduledRecurringMaster,
        EveryTwoHours = CompliantAutoRecurringMaster,
        EveryThreeHours = MinimalRequiredRecurringMaster,
        AlwaysActive = Adhoc
    }
}
