/*
 * Plain holder for a time zone's id, name, integer offset and display format.
 */
namespace RalmeMex.Models {
    public class TimezoneInformation {
        public int TimezoneId { get; set; }
        public string TimezoneName { get; set; }
        public int OffSet { get; set; }
        public string TimeZoneFormat { get; set; }
    }
}
