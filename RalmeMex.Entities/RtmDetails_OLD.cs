/*
 * Holds the same device alarm fields as RtmDetails except alarm date and sensor type. Here AlarmId
 * is a nullable integer instead of a string.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class RtmDetails_OLD
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string DeviceId { get; set; }

        public string DeviceName { get; set; }

        public int? AlarmId { get; set; }

        public double? ThresholdMinimum { get; set; }

        public double? ThresholdMaximum { get; set; }

        public double? Temperature { get; set; }

        public int AlarmType { get; set; }

        public int RtmType { get; set; }

        public int MessageTextId { get; set; }
    }
}
