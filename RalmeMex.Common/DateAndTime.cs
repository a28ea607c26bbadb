/*
 * Holds condition strings that pair a comparison operator (=, >, <, >=, <=, <>) with Today,
 * Current Time or Current Date and Time, plus three integer codes for date only, time only and
 * both.
 */
using System;

namespace RalmeMex.Common
{
    public static class DateAndTime
    {
        public const string Today = "=Today";
        public const string GreaterThanToday = ">Today";
        public const string LessThanToday = "<Today";
        public const string GreaterThanOrEqualToday = ">=Today";
        public const string LessThanOrEqualToday = "<=Today";
        public const string NotToday = "<>Today";

        public const string CurrentTime = "=Current Time";
        public const string GreaterThanCurrentTime = ">Current Time";
        /// <summary>
        /// This value has a space after &lt;, unlike the other Current Time strings, so text
        /// matched against it must include that space.
        /// </summary>
        public const string LessthanCurrentTime = "< Current Time";
        public const string GreaterThanOrCurrentTime = ">=Current Time";
        public const string LessThanOrCurrentTime = "<=Current Time";
        public const string NotCurrentTime = "<>Current Time";

        public const string CurrentDateTime = "=Current Date and Time";
        public const string GreaterThanCurrentDateTime = ">Current Date and Time";
        public const string LessThanCurrentDateTime = "<Current Date and Time";
        public const string GreaterThanOrEqualCurrentDateTime = ">=Current Date and Time";
        public const string LessThanOrEqualCurrentDateTime = "<=Current Date and Time";
        public const string NotCurrentDateTime = "<>Current Date and Time";

        /// <summary>
        /// The codes run from 1 to 3, so 0 matches none of them.
        /// </summary>
        public const int DateOnly = 1;
        public const int TimeOnly = 2;
        public const int DateAndtime = 3;

    }
}
