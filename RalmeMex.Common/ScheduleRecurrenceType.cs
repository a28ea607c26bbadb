/*
 * Recurrence names as exact strings with spaces, hyphens and mixed case, so a match must use these
 * texts. Workflow reads Ad-hoc, paralleling ScheduleRecurrenceTypeEnum.Adhoc; Offline and
 * ReviewAndSignOff have no enum member.
 */
namespace RalmeMex.Common
{
  public static class ScheduleRecurrenceType
  {
    public const string AutoRecurring = "Auto-Recurring";
    public const string CompliantAutoRecurring = "Compliant Auto Recurring";
    public const string ScheduledRecurring = "Scheduled Recurring";
    public const string MinimumRequiredRecurring = "Minimum Required Recurring";
    public const string NoRecurrence = "No Recurrence";
    public const string Hourly = "Hourly";
    public const string Daily = "Daily";
    public const string Weekly = "Weekly";
    public const string Monthly = "Monthly";
    public const string Offline = "Offline";
    public const string ReviewAndSignOff = "Review and Signoff";
    public const string Workflow = "Ad-hoc";

  }
}
