/*
 * Holds per-device low and high temperature bounds for four stages: cooking, hot holding, cooling
 * and cold holding. Rows get an auto-incremented key and DeviceId is a plain column, so nothing
 * here stops two rows for the same device.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class CustomTempGaugeSettings
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public string DeviceId { get; set; }
       
        public double CookingLowTemperature { get; set; }
        public double CookingHighTemperature { get; set; }
        public double HotHoldingLowTemperature { get; set; }
        public double HotHoldingHighTemperature { get; set; }
        public double CoolingLowTemperature { get; set; }
        public double CoolingHighTemperature { get; set; }
        public double ColdHoldingLowTemperature { get; set; }
        public double ColdHoldingHighTemperature { get; set; }
    }
}
