/*
 * Holds a checklist schedule's start date and optional end date.
 */
using System;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    public class Schedules
    {
        public DateTime StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Drops the time of day and marks each date Local without shifting it: day 5 at 23:30 UTC
        /// becomes day 5 at 00:00 Local, not the local clock time. A null EndDate stays null.
        /// </summary>
        public void ConvertDatesToLocal()
        {
            StartDate = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, 0, 0, 0, DateTimeKind.Local);
            if (EndDate.HasValue)
            {
                EndDate = new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day, 0, 0, 0, DateTimeKind.Local);
            }
        }
    }
}
