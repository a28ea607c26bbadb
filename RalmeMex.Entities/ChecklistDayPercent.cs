/*
 * SQLite row holding 7-day and 30-day completion, goal and goal-delta figures, all as strings,
 * plus a nullable last-modified time. Key auto-increments.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
   public class ChecklistDayPercent
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }

        public string Days7PercentComplete { get; set; }

        public string Days7GoalDelta { get; set; }

        public string Days7Goal { get; set; }

        public string Days30PercentComplete { get; set; }

        public string Days30GoalDelta { get; set; }

        public string Days30Goal { get; set; }

        public DateTime? LastModified { get; set; }
    }
}
