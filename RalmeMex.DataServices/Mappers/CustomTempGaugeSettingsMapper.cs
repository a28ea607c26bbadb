/*
 * Copies eight temperature bounds between the temperature gauge settings model and entity, in both
 * directions. The bounds are a low and a high value for each of four stages: cooking, hot holding,
 * cooling and cold holding. A null input returns null. The values are copied as-is, with no check
 * that a low bound is below its high bound.
 */
namespace RalmeMex.DataServices.Mappers
{
    public static class CustomTempGaugeSettingsMapper
    {
        /// <summary>
        /// Each low/high pair is copied to the same-named property on the entity, so a model with
        /// CookingLowTemperature 60 and CookingHighTemperature 75 gives an entity with the same two
        /// values.
        /// </summary>
        public static Entities.CustomTempGaugeSettings Map(Models.CustomTempGaugeSettings model)
        {
            if (model == null)
            {
                return null;
            }

            return new Entities.CustomTempGaugeSettings
            {
                CookingLowTemperature = model.CookingLowTemperature,
                CookingHighTemperature = model.CookingHighTemperature,
                HotHoldingLowTemperature = model.HotHoldingLowTemperature,
                HotHoldingHighTemperature = model.HotHoldingHighTemperature,
                CoolingLowTemperature = model.CoolingLowTemperature,
                CoolingHighTemperature = model.CoolingHighTemperature,
                ColdHoldingLowTemperature = model.ColdHoldingLowTemperature,
                ColdHoldingHighTemperature = model.ColdHoldingHighTemperature
            };
        }

        /// <summary>
        /// This is the exact reverse of the model-to-entity overload over the same eight
        /// properties, so mapping a model to an entity and back reproduces every bound.
        /// </summary>
        public static Models.CustomTempGaugeSettings Map(Entities.CustomTempGaugeSettings entity)
        {
            if (entity == null)
            {
                return null;
            }
            return new Models.CustomTempGaugeSettings
            {
                CookingLowTemperature = entity.CookingLowTemperature,
                CookingHighTemperature = entity.CookingHighTemperature,
                HotHoldingLowTemperature = entity.HotHoldingLowTemperature,
                HotHoldingHighTemperature = entity.HotHoldingHighTemperature,
                CoolingLowTemperature = entity.CoolingLowTemperature,
                CoolingHighTemperature = entity.CoolingHighTemperature,
                ColdHoldingLowTemperature = entity.ColdHoldingLowTemperature,
                ColdHoldingHighTemperature = entity.ColdHoldingHighTemperature
            };
        }
    }
}
