/*
 * Gauge limits are in Celsius: cold band -17.78 to 15.56, hot band 37.77 to 93.33.
 */
namespace RalmeMex.Common
{
    public static class TemperatureRange
    {
        public const double Gauge_Low_Cold_Temperature = -17.78; // -0.0F
        public const double Gauge_High_Cold_Temperature = 15.56; // 60F;
        public const double Gauge_Low_Hot_Temperature = 37.77; // 100F;
        public const double Gauge_High_Hot_Temperature = 93.33; // 200F;
    }
}
