/*
 * Numbers recurrence types 0 to 9; NoRecurrence is 0, so a default value means no recurrence.
 */
namespace RalmeMex.Common
{
    public enum ScheduleRecurrenceTypeEnum
    {
        NoRecurrence = 0,
        Hourly = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        AutoRecurring = 5,
        ScheduledRecurring = 6,
        CompliantAutoRecurring = 7,
        MinimumRequiredRecurring = 8,
        Adhoc = 9,
    }
}
