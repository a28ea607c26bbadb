/*
 * Stores one device alarm as a sqlite-net row, with nullable thresholds, temperature, alarm time
 * and sensor type.
 */
using System;
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public class RtmDetails
    {
        /// <summary>
        /// Id is a primary key without AutoIncrement, so callers must set a unique value before
        /// inserting.
        /// </summary>
        [DetailIdentifier, PrimaryKey]
        public int Id { get; set; }

        public string DeviceId { get; set; }

        public string DeviceName { get; set; }

        public string AlarmId { get; set; }

        public double? ThresholdMinimum { get; set; }

        public double? ThresholdMaximum { get; set; }

        public double? Temperature { get; set; }

        public int AlarmType { get; set; }

        public int RtmType { get; set; }

        public int MessageTextId { get; set; }

        public DateTime? AlarmDateUtc { get; set; }

        public int? SensorType { get; set; }
    }
}
