/*
 * Wraps one time zone string that the constructor sets and that stays writable afterwards.
 */
using System;

namespace RalmeMex.Entities
{
    public class Timezone
    {
        public Timezone(string timeZone)
        {
            TimeZone = timeZone;
        }

        public string TimeZone { get; set; }
    }
}
