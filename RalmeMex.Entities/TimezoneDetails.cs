/*
 * Stores one time zone as a sqlite-net row keyed by TimezoneId, which callers supply because it
 * does not auto-increment.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class TimezoneDetails
    {
        [PrimaryKey]
        public int TimezoneId { get; set; }

        public string TimezoneName { get; set; }

        public string TimezoneDisplayName { get; set; }

        public int OffSet { get; set; }

        public string TimeZoneFormat { get; set; }
    }
}
