/*
 * Holds low and high temperature bounds for four stages: cooking, hot holding, cooling and cold
 * holding. Nothing here enforces units or requires each low to be below its high.
 */
namespace RalmeMex.Models
{
    public class CustomTempGaugeSettings
    {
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
