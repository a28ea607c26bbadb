/*
 * Payload for TemperatureScaleChanged, carrying the TemperatureMeasurementUnits value from the
 * RalmeMex AppConfig type.
 */
using static RalmeMex.Common.AppConfig;

namespace Bratero.CustomerAuditApplication.ClientServices.EventArguments
{
    public class TemperatureScaleChangedEventArgs
    {
        public TemperatureMeasurementUnits TemperatureScale { get; set; }
    }
}
